/*
 * Shows one scan log row and, when allowed, lets the user change its read quantity. The
 * constructor decides whether editing is allowed and fills the labels from the row, the job and
 * the model. On OK, the new integer quantity is written to the model by barcode and scan time. The
 * row in the parent log is then updated in place, and the parent dialog is flagged to reload its
 * spec. Errors keep the page open; success, an unchanged value and the back button all close it
 * through the parent's CloseLogRowDlg.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using DraneRex.Dialogs;
using DraneRex.Objects;
using DraneRex.Controls;
using DraneRex.Droid;
using System.Collections.ObjectModel;

using System.Globalization;

namespace DraneRex.IWTO
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class IWTOLogRowDlg : ContentPage
    {
        IWTOProcPageLog _parent;
        IWTOProcModel _model;
        IWTOLogRow _current;
        decimal _qtyScanned;

        public String OrderLBText
        {
            // Uses the invariant culture, so a fractional value is always written with a dot, for
            // example 2.5 as "2.5".
            get { return Convert.ToString(_current.QuantityDoc, CultureInfo.InvariantCulture); }
        }

        #region object lifecycle

        public IWTOLogRowDlg(IWTOProcModel model, IWTOLogRow current)
        {
            _model = model;
            _parent = model.LogPage;
            _current = current;
            Smt_IWTOJob job = _model.IWTOModel.ProcData;

            InitializeComponent();

            bool IsWeight = _model.IWTOModel.MainModel.IsWeight(_current.Barcode, true);

            string scanTxt;
            // Rows scanned by PK show the DocPKBC code instead of the barcode.
            if (!_current.IsByPK)
                scanTxt = _current.Barcode;
            else
                scanTxt = _current.DocPKBC;

            // Editing requires all four conditions. For example, a plain barcode row in an open
            // job with quantity changes allowed is editable, but the same row with a weight
            // barcode is not.
            bool isEdit = (!_current.IsByPK && !job.IsEnded && _model.IWTOModel.IsCanChangeQuantity && !IsWeight);

            // A marked row that carries a non-empty mark is always read-only, even if every other
            // condition allows editing.
            if (_current.IsMarked && !string.IsNullOrEmpty(_current.Mark))
            {
                isEdit = false;
            }

            // The comparison ignores case, so barcode "ab12" with article "AB12" gets the article
            // caption.
            string bcText = ( _current.Barcode.ToUpper() == _current.Article.ToUpper() ) ? "Артикул:" : "Штриховой код:";

            ScanControl.SetDataLog(scanTxt,
                _current.QuantityBarcode, _current.QuantityReading, isEdit, bcText);

            ArticleLB.FormattedText = PROCProcModel.CreateLogArticleInfoText(_current, true);
            ArticleLB.BackgroundColor = BaseControl.BtDisableColor;

            DateTimeLB.Text = _current.DateTimeOutStr;
            SOLB.Text = OrderLBText;

            // The total scanned for this barcode, article and sub-article is shown next to the
            // single row's quantity.
            _qtyScanned = _model.GetQtyScanned(_current.Barcode, _current.Article, _current.SubArticle);
            SumQtyLB.Text = Convert.ToString(_qtyScanned);
        }
        #endregion

        #region event processing

        void OnOK(object sender, EventArgs e)
        {
            OnOK();
        }
        void OnOK()
        {
            try
            {
                bool IsCanChange = false;
                decimal newQty = _current.QuantityReading;
                int val = -1;
                // False means the entry was not accepted, so the method returns and the page stays
                // open.
                if (!ScanControl.GetQtyScanLog(out val))
                {
                    return;
                }

                // The value is an int, so this path only ever stores whole quantities.
                newQty = val;
                // If the value is unchanged, nothing is written, but the page still closes.
                IsCanChange = (newQty != _current.QuantityReading);


                if (IsCanChange)
                {
                    // The model is updated first. The in-memory row is changed only if it is still
                    // in the parent's collection.
                    _model.UpdateIWTOLogRow(_current.Barcode, _current.TimeScan, newQty);
                    ObservableCollection<IWTOLogRow> rows = _parent.LogRows;

                    int idx = rows.IndexOf(_current);

                    if (idx >= 0)
                    {
                        _current.QuantityReading = newQty;
                        _current.Title = "";
                        _current.QuantityReadingStr = "";
                        // Flags the parent dialog to reload its spec data so that the changed
                        // quantity is picked up there.
                        _parent.ParentDlg.IsNeedReloadSpec = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // The return skips the close, so the user can correct the value and try again.
                DisplayAlert("Ошибка", ex.Message, "OK");
                return;
            }

            _parent.CloseLogRowDlg();
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true stops the default pop; the parent closes the page without saving
            // changes.
            _parent.CloseLogRowDlg();
            return true;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            if (MainActivity.Instance.IsHardwareKeys)
            {
                btOK.Focus();
            }
            MainActivity.Instance._KeyDownHandler += OnKeyDown;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            MainActivity.Instance._KeyDownHandler -= OnKeyDown;
        }


        public void OnKeyDown(object sender, Android.Views.Keycode keyCode)
        {
            if (keyCode == Android.Views.Keycode.Enter)
            {
                if (MainActivity.Instance.IsHardwareKeys)
                    OnOK();
            }
        }
        #endregion
    }
}
