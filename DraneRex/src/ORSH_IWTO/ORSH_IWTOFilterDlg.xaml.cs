/*
 * Edits a document filter and hands the result back through the supplied handler. The constructor
 * keeps a snapshot of the incoming filter, fills the text boxes, and builds four sub-filter views:
 * one for dates and one each for the OC, SO and OR groups. Each view goes into its expander and is
 * wired to a change handler. Those handlers write the view's values straight into the shared
 * filter object and refresh the expander captions, while InvalidateFilter copies the text boxes
 * and remaining values just before the filter is passed on. Apply, reset, back, the hardware Enter
 * key and a scanned document barcode each end by invoking the handler.
 */
using System;
using Android.Content.Res;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Plugin.Settings;
using DraneRex.Controls;
using DraneRex.Core;
using DraneRex.Dialogs;
using DraneRex.Droid;
using DraneRex.ORSH;
using Xamarin.Forms;
using DraneRex.IWTO;
using DraneRex.Objects;


namespace DraneRex.ORSH_IWTO
{
    public partial class ORSH_IWTOFilterDlg : ContentPage
    {

        /// <summary>
        /// Every call here passes a null sender; the filter argument is null only when the user
        /// answers No on leaving with Back.
        /// </summary>
        private EventHandler<Smt_ORSH_IWTOFilter> _onSelectHandler;
        /// <summary>
        /// This is the caller's own object, edited in place, so changes made by the change handlers
        /// are visible to the caller even if the page is left with No.
        /// </summary>
        private Smt_ORSH_IWTOFilter _filter;
        /// <summary>
        /// Holds what Copy() returned at construction and is read only by OnBackButtonPressed to
        /// detect changes.
        /// </summary>
        private Smt_ORSH_IWTOFilter _prevFilter;
        private MainModel _mainModel;
        private FilterDate _filterDate;
        private ORSHFilterOC _filterOC;
        private IWTOFilterSO _filterSO;
        private ORSHFilterOR _filterOR;
        private BaseControl BaseControl => MainActivity.BaseControl;

        public ORSH_IWTOFilterDlg(MainModel mainModel, Smt_ORSH_IWTOFilter filter, EventHandler<Smt_ORSH_IWTOFilter> onSelectHandler)
        {
            _mainModel = mainModel;
            // Taken before any sub-filter is created or wired, so it reflects the filter exactly
            // as the caller passed it.
            _prevFilter = filter.Copy();
            _filter = filter;
            _onSelectHandler = onSelectHandler;

            InitializeComponent();

            TextGood.Text = _filter.TextGood;
            NameEB.Text = _filter.DocName;

            // The handlers are attached only after construction, so values set while building the
            // view cannot reach them.
            _filterDate = new FilterDate(_filter.DateDoc, _filter.DateDocFrom, _filter.DateDocTo);;
            _filterDate.DateChanged += OnChangeDate;
            _filterDate.DateFromChanged += OnChangeDateFrom;
            _filterDate.DateToChanged += OnChangeDateTo;
            expDate.AddContain(_filterDate);
            SetDateFilterTxt();


            // Besides the stored client name, toggle and state, the view receives the user's ORSH
            // right and the result of a version check.
            _filterOC = new ORSHFilterOC(_filter.ClientName, _filter.IsByOC, mainModel.IsRight(SmtRights.ORSH, "ORSH"), mainModel.IsValidZentemexVersion("1.48"), _filter.StateOC);
            _filterOC.FilterChanged += OnChangeFilterOC;
            expOC.AddContain(_filterOC);
            SetOCFilterTxt();

            _filterSO = new IWTOFilterSO(_filter.LocToName, _filter.IsBySO, mainModel.IsRight(SmtRights.IWTO, "IWTO"));
            _filterSO.FilterChanged +=OnChangeFilterSO;
            expSO.AddContain(_filterSO);
            SetSOFilterTxt();


            // Only the expander is hidden when the check fails; the OR view is still built, wired
            // and captioned.
            expOR.IsVisible = _mainModel.IsValidZentemexVersion("1.45");
            _filterOR = new ORSHFilterOR(_filter.IsByOR, mainModel.IsRight(SmtRights.ORSH, "ORSH"));
            _filterOR.FilterChanged +=OnChangeFilterOR;
            expOR.AddContain(_filterOR);
            SetORFilterTxt();

        }

        public void SetDateFilterTxt()
        {
            expDate.Text = "Дата документа\n" + _filterDate.HeaderDateStr;
        }


        public void SetOCFilterTxt()
        {
            expOC.Text = "Заказ от клиента\n" + _filterOC.HeaderStr;
        }

        public void SetSOFilterTxt()
        {
            expSO.Text = "Складское требование\n" + _filterSO.HeaderStr;           
        }

        public void SetORFilterTxt()
        {
            expOR.Text = "Заказ поставщику с собств. контрагентом\n" + _filterOR.HeaderStr;
        }


        /// <summary>
        /// Trim keeps leading and trailing blanks out of the name and goods text. IsByOR and the OC
        /// state are not copied here, because OnChangeFilterOR and OnChangeFilterOC keep them
        /// current.
        /// </summary>
        private void InvalidateFilter()
        {
            _filter.DocName = NameEB.Text.Trim();

            _filter.DateDoc = _filterDate.Date;
            _filter.DateDocFrom = _filterDate.DateFrom;
            _filter.DateDocTo = _filterDate.DateTo;

            _filter.ClientName = _filterOC.Client;
            _filter.LocToName = _filterSO.LocTo;
            _filter.IsByOC = _filterOC.IsOn;
            _filter.IsBySO = _filterSO.IsOn;
            _filter.TextGood = TextGood.Text.Trim();
        }

        void OnApply(object sender, EventArgs e)
        {
            InvalidateFilter();
            _onSelectHandler.Invoke(null, _filter);
        }

        /// <summary>
        /// The parameterless overload is used by OnKeyDown for the hardware Enter key. It does the
        /// same as the button handler.
        /// </summary>
        void OnApply()
        {
            InvalidateFilter();
            _onSelectHandler.Invoke(null, _filter);
        }

        /// <summary>
        /// After _filter.Reset(), the OC and SO toggles are forced off when the user lacks the
        /// matching right. The controls are not refreshed, and the filter goes straight to the
        /// handler.
        /// </summary>
        void OnReset(object sender, EventArgs e)
        {
            _filter.Reset();
           if (!_mainModel.IsRight(SmtRights.ORSH, "ORSH"))
           {
               _filter.IsByOC = false;
           }
           if (!_mainModel.IsRight(SmtRights.IWTO, "IWTO"))
           {
               _filter.IsBySO = false;
           }
            _onSelectHandler.Invoke(null, _filter);
        }

        protected override bool OnBackButtonPressed()
        {
            // This compares against the snapshot without calling InvalidateFilter first. Edits
            // that were typed but not committed are therefore not detected here; they are copied
            // into the filter on Yes.
            if (!_filter.IsEqual(_prevFilter))
            {
                MessageBox.Show("Настройки Фильтра были изменены. Применить фильтр?", "Внимание!",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                    (sndr1, ev1) =>
                    {
                        // No discards the choice by passing a null filter, but changes already
                        // written into _filter stay on the caller's object.
                        if (ev1 == DialogResult.No)
                        {
                            _onSelectHandler.Invoke(null, null);
                            return;
                        }

                        InvalidateFilter();
                        _onSelectHandler.Invoke(null, _filter);
                        return;
                    }
                );
            }
            else
            {
                InvalidateFilter();
                _onSelectHandler.Invoke(null, _filter);
            }

            // Returning true tells Xamarin.Forms the press was handled, so its default back
            // navigation does not run.
            return true;
        }

        /// <summary>
        /// Acts only when the single-date option is checked and the value differs. If UpdateDate's
        /// write-back raises this event again, the values are then equal and nothing repeats. The
        /// caption is refreshed either way.
        /// </summary>
        void OnChangeDate(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (_filterDate.IsCheckedDate && _filterDate.Date != _filter.DateDoc)
            {
                _filter.SetDateDoc(_filterDate.Date);
                // Pushes all three dates from _filter back into the picker, so the picker shows
                // whatever SetDateDoc stored.
                UpdateDate();
            }

            SetDateFilterTxt();
        }

        void OnChangeDateFrom(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (_filterDate.IsCheckedDateFrom && _filterDate.DateFrom != _filter.DateDocFrom)
            {
                _filter.SetDateFrom(_filterDate.DateFrom);
                UpdateDate();
            }

            SetDateFilterTxt();
        }

        void OnChangeDateTo(object sender, System.ComponentModel.PropertyChangedEventArgs e)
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
            // The client, its selection flag and the selected state are written together, so they
            // cannot drift apart.
            _filter.SetClientNameAndState(_filterOC.Client, _filterOC.IsSelectState, _filterOC.SelectedState);
            _filter.IsByOC = _filterOC.IsOn;
                
            // All three group captions are refreshed, not only this group's.
            SetFilterText();
        }

        void OnChangeFilterSO(object sender, EventArgs e)
        {
            _filter.SetLocFromName(_filterSO.LocTo);
            _filter.IsBySO = _filterSO.IsOn;
                
            SetFilterText();
        }

        void OnChangeFilterOR(object sender, EventArgs e)
        {
            _filter.IsByOR = _filterOR.IsOn;
            
            SetFilterText();
        }

        /// <summary>
        /// The date caption is not included; UpdateDate refreshes it separately.
        /// </summary>
        private void SetFilterText()
        {
            SetSOFilterTxt();
            SetOCFilterTxt();
            SetORFilterTxt();            
        }


        void UpdateDate()
        {
            _filterDate.Date = _filter.DateDoc;
            _filterDate.DateFrom = _filter.DateDocFrom;
            _filterDate.DateTo = _filter.DateDocTo;

            SetDateFilterTxt();
            SetFilterText();
        }


        /// <summary>
        /// Example traces: "so|123" starts with SO| regardless of case, so the filter is reset,
        /// ScannedFullDoc is set and the filter is handed on at once. "AB|9" has '|' third and is
        /// rejected with a message. "4601234" and anything shorter than three characters become the
        /// goods text. Empty or null input is ignored.
        /// </summary>
        public void SetBarcode(string barcode)
        {
            if (!string.IsNullOrEmpty(barcode))
            {
                if (!string.IsNullOrEmpty(barcode) && barcode.Length >=3)
                {
                    string val = barcode.Substring(0, 3);
                    if (val.ToUpper() == "OC|"||val.ToUpper() == "SO|")
                    {
                        _filter.Reset();
                        _filter.ScannedFullDoc = barcode;
                        _onSelectHandler.Invoke(null, _filter);
                        return;
                    }
                    else if (val[2] == '|')
                    {
                        MessageBox.Show($"Штрихкод {barcode} не является штрихкодом заказа от клиента, складского требования или товара!",
                            "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }
                }

                TextGood.Text = barcode;
            }
        }



        /// <summary>
        /// On hardware-key devices, focus goes to the load button. The key handler is attached here
        /// and detached in OnDisappearing, so the page stops receiving keys once it is no longer
        /// shown.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();

            if (MainActivity.Instance.IsHardwareKeys)
            {
                btLoad.Focus();
            }

            MainActivity.Instance._KeyDownHandler += OnKeyDown;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            MainActivity.Instance._KeyDownHandler -= OnKeyDown;
        }

        public void OnKeyDown(object sender, Keycode keyCode)
        {
            // Enter applies the filter only on devices flagged as having hardware keys; other keys
            // are ignored.
            if (keyCode == Keycode.Enter && MainActivity.Instance.IsHardwareKeys)
            {
                OnApply();
            }
        }


    }
}
