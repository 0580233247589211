/*
 * Two Xamarin.Forms pages for the OCPI screens. OCPIFilterDlg edits the caller's filter in place
 * and keeps a copy to detect changes when the user goes back. The date and client sub-controls
 * push edits into the filter through their events, while the name and goods text are copied in
 * only by InvalidateFilter. Every outcome goes to the caller through one handler with a null
 * sender. OCPILoadDlg reads a day count and starts loading through its parent page, reporting the
 * user's choice as a bool.
 */
using System;
using System.ComponentModel;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Android.Views;

using DraneRex.Core;
using DraneRex.Dialogs;
using DraneRex.Droid;
using DraneRex.Objects;
using DraneRex.Controls;

namespace DraneRex.OCPI
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OCPIFilterDlg : ContentPage
    {
        /// <summary>
        /// Receives _filter on apply, reset or scan, or null when the user declines the change
        /// prompt on back.
        /// </summary>
        EventHandler<Smt_OCPIFilter> _onSelectHandler;

        Smt_OCPIFilter _filter;
        Smt_OCPIFilter _prevFilter;
        MainModel _mainModel;

        FilterDate _filterDate;
        OCPIFilterOC _filterOC;

        BaseControl BaseControl { get => MainActivity.BaseControl; }

        public OCPIFilterDlg(MainModel mainModel, Smt_OCPIFilter filter, EventHandler<Smt_OCPIFilter> onSelectHandler)
        {
            _mainModel = mainModel;
            // The copy is taken before any edit so OnBackButtonPressed can compare; _filter itself
            // is the caller's object and is mutated directly.
            _prevFilter = filter.Copy();
            _filter = filter;
            _onSelectHandler = onSelectHandler;

            InitializeComponent();

            TextGood.Text = _filter.TextGood;
            NameEB.Text = _filter.DocName;

            // Events from this control write into _filter at once, unlike the text fields.
            _filterDate = new FilterDate(_filter.DateDoc, _filter.DateDocFrom, _filter.DateDocTo);
            _filterDate.DateChanged += OnChangeDate;
            _filterDate.DateFromChanged += OnChangeDateFrom;
            _filterDate.DateToChanged += OnChangeDateTo;
            expDate.AddContain(_filterDate);

            SetDateFilterTxt();

            // The rights check result is passed to the client filter control.
            _filterOC = new OCPIFilterOC(_filter.ClientName, mainModel.IsRight(SmtRights.OCPI, "OCPI"));
            _filterOC.FilterChanged += OnChangeFilterOC;
            expOC.AddContain(_filterOC);

            SetOCFilterTxt();
        }

        public void SetDateFilterTxt()
        {
            expDate.Text = "Дата документа\n" + _filterDate.HeaderDateStr;
        }

        public void SetOCFilterTxt()
        {
            expOC.Text = "Заказ от клиента\n" + _filterOC.HeaderStr;
        }

        void InvalidateFilter()
        {
            _filter.DocName = NameEB.Text.Trim();

            _filter.DateDoc = _filterDate.Date;
            _filter.DateDocFrom = _filterDate.DateFrom;
            _filter.DateDocTo = _filterDate.DateTo;

            _filter.ClientName = _filterOC.Client;
            _filter.TextGood = TextGood.Text.Trim();
        }

        void OnApply(object sender, EventArgs e)
        {
            InvalidateFilter();
            // Handler receives the same filter instance the caller passed in, now updated.
            _onSelectHandler.Invoke(null, _filter);
        }

        /// <summary>
        /// Parameterless overload used by the hardware Enter key in OnKeyDown.
        /// </summary>
        void OnApply()
        {
            InvalidateFilter();
            _onSelectHandler.Invoke(null, _filter);
        }

        void OnReset(object sender, EventArgs e)
        {
            // Only the reset filter is sent back; the text fields are not read here.
            _filter.Reset();
            _onSelectHandler.Invoke(null, _filter);
        }

        protected override bool OnBackButtonPressed()
        {
            // The date and client handlers write into _filter as soon as they fire. Name and goods
            // text reach _filter only through InvalidateFilter, so it runs first and this comparison
            // sees all edits.
            InvalidateFilter();
            if (!_filter.IsEqual(_prevFilter))
            {
                // Yes hands back the edited filter, No hands back null so the caller can tell the
                // edits were declined.
                MessageBox.Show("Настройки Фильтра были изменены. Применить фильтр?", "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Question, (sndr, ev) =>
                {
                    if (ev == DialogResult.No)
                        _onSelectHandler.Invoke(null, null);
                    else
                        _onSelectHandler.Invoke(null, _filter);
                });
            }
            else
            {
                InvalidateFilter();
                _onSelectHandler.Invoke(null, _filter);
            }

            // Returning true cancels the default back navigation, so closing is left to whoever
            // handles _onSelectHandler.
            return true;
        }

        void OnChangeDate(object sender, PropertyChangedEventArgs e)
        {
            // Acts only when this date is checked and differs from the filter. After the Set call,
            // UpdateDate writes the filter's dates back into the control so both agree; if that
            // raises the change events again, the inequality test ends the cycle because the
            // values then match.
            if (_filterDate.IsCheckedDate && _filterDate.Date != _filter.DateDoc)
            {
                _filter.SetDateDoc(_filterDate.Date);
                UpdateDate();

            }
            SetDateFilterTxt();
        }

        void OnChangeDateFrom(object sender, PropertyChangedEventArgs e)
        {
            if (_filterDate.IsCheckedDateFrom && _filterDate.DateFrom != _filter.DateDocFrom)
            {
                _filter.SetDateFrom(_filterDate.DateFrom);
                UpdateDate();
            }
            SetDateFilterTxt();
        }

        void OnChangeDateTo(object sender, PropertyChangedEventArgs e)
        {
            if (_filterDate.IsCheckedDateTo && _filterDate.DateTo != _filter.DateDocTo)
            {
                _filter.SetDateTo(_filterDate.DateTo);
                UpdateDate();

            }
            SetDateFilterTxt();
        }

        void OnChangeFilterOC(object sender, EventArgs e)
        {
            // The client choice is copied on every change, with no equality check.
            _filter.SetClientName(_filterOC.Client);
            SetOCFilterTxt();
        }

        void UpdateDate()
        {
            _filterDate.Date = _filter.DateDoc;
            _filterDate.DateFrom = _filter.DateDocFrom;
            _filterDate.DateTo = _filter.DateDocTo;

            SetDateFilterTxt();
            SetOCFilterTxt();
        }

        /// <summary>
        /// Case-insensitive prefix routing. "oc|42" resets the filter, stores the full code and
        /// applies at once. "AB|7" gets a warning and changes nothing. "12345" or a two-character
        /// code just fills the goods text.
        /// </summary>
        public void SetBarcode(string barcode)
        {
            if (!string.IsNullOrEmpty(barcode))
            {
                if (!string.IsNullOrEmpty(barcode) && barcode.Length >= 3)
                {
                    string strPrefix = barcode.Substring(0, 3);

                    if (strPrefix.ToUpper() == "OC|" || strPrefix.ToUpper() == "SO|")
                    {
                        _filter.Reset();
                        _filter.ScannedFullDoc = barcode;
                        _onSelectHandler.Invoke(null, _filter);
                    }
                    else
                    {
                        // Any other three-character prefix ending in '|' is taken as a barcode of
                        // another kind and rejected.
                        if (strPrefix[2] == '|')
                        {
                            MessageBox.Show(string.Format("Штрихкод {0} не является штрихкодом заказа от клиента, складского требования или товара!", barcode), "Внимание!",
                            MessageBoxButtons.OK, MessageBoxIcon.Hand);

                            return;
                        }

                        TextGood.Text = barcode;
                    }
                }
                else
                    TextGood.Text = barcode;
            }
        }

		protected override void OnAppearing()
		{
			base.OnAppearing();

            // With hardware keys the load button gets focus.
            if (MainActivity.Instance.IsHardwareKeys)
                btLoad.Focus();

            // Subscribed on appearing and removed on disappearing, so Enter reaches only the
            // visible page.
            MainActivity.Instance._KeyDownHandler += OnKeyDown;

        }

		protected override void OnDisappearing()
		{
			base.OnDisappearing();

            MainActivity.Instance._KeyDownHandler -= OnKeyDown;

        }

        public void OnKeyDown(object sender, Keycode keyCode)
        {
            if (keyCode == Keycode.Enter && MainActivity.Instance.IsHardwareKeys)
            {
                OnApply();
            }
        }
    }

	[XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OCPILoadDlg : ContentPage
    {
        OCPINewDlg _parentDlg;

        EventHandler<bool> _onResultHandler;

        /// <summary>
        /// Read through the parent on each access, so it follows the parent's current model.
        /// </summary>
        public OCPIModel OCPIModel { get => _parentDlg.OCPIModel; }

        public OCPILoadDlg(OCPINewDlg parent, EventHandler<bool> onResultHandler)
        {
            _parentDlg = parent;
            _onResultHandler = onResultHandler;
            InitializeComponent();
            
            SizeChanged += OnSizeChanged;
            
            // A negative stored value leaves the field at its layout default.
            int nDay = UserSettings.GetDeltaDays("OCPI");
            
            if (nDay >= 0)
            {
                ebDays.Text = nDay.ToString();
            }

        }

   
        void OnAddDoc(object sender, EventArgs e)
        {
            // True means the user chose to add a document; every other path reports false.
            _onResultHandler.Invoke(null, true);
        }

        void OnLoad(object sender, EventArgs e)
        {
            int nDeltaDays = 0;
            // Text that is not an integer stops the load here with a warning.
            if (!ServiceFunc.TryParseInt(ebDays.Text, out nDeltaDays))
            {
                MessageBox.Show("Количество дней должно быть целым числом >= 0", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // The order matters. With rows already read, the user is asked first. Otherwise, with
            // jobs present, the parent's own deletion path runs. With neither, loading starts
            // directly.
            if (_parentDlg.DocRows != null && _parentDlg.DocRows.Count > 0)
                IsDelDocsAndLoad(nDeltaDays);
            else if (OCPIModel.Jobs != null && OCPIModel.Jobs.Count > 0)
                _parentDlg.IsDelOCPIsAndLoad(nDeltaDays);
            else
                _parentDlg.GetDocs(nDeltaDays);
            // False is reported whichever branch ran above.
            _onResultHandler.Invoke(null, false);
        }

        void IsDelDocsAndLoad(int deltaDays)
        {
            MessageBox.Show("Считанные ранее документы будут удалены. Продолжать?", "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Question, (sndr, ev) =>
            {
                // Answering No leaves the documents and jobs untouched.
                if (ev == DialogResult.Yes)
                {
                    if (OCPIModel.Jobs != null && OCPIModel.Jobs.Count > 0)
                    {
                        _parentDlg.IsDelOCPIsAndLoad(deltaDays);
                    }
                    else
                        _parentDlg.GetDocs(deltaDays);
                }
            });
        }

        void OnSizeChanged(object sender, EventArgs e)
        {
            // Sizes follow the stack width, for example 400 gives buttons of 200, a row of 400 and
            // a day field of 120.
            btStartByDoc.WidthRequest = 0.5 * MainStack.Width;
            btLoadDoc.WidthRequest = 0.5 * MainStack.Width;
            LoadDocLayout.WidthRequest = MainStack.Width;
            ebDays.WidthRequest = 0.3 * MainStack.Width;
        }

        void OnBack(object sender, EventArgs e)
        {
            _onResultHandler.Invoke(null, false);
        }

        protected override bool OnBackButtonPressed()
        {
            // Consumes the back press and leaves closing to the result handler.
            _onResultHandler.Invoke(null, false);
            return true;
        }
    }
}
