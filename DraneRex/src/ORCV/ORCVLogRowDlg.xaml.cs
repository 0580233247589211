/*
 * Shows one receiving-journal row for viewing and quantity correction. The constructor fills the
 * labels and the scan control from the row and the model, and decides whether the quantity may be
 * edited. OK, from the button or a hardware Enter, reads the new count and runs it through
 * CheckData against document and supplier limits. Only on approval does it write the change
 * through the model and patch the row. The page hooks the activity's key handler while visible and
 * unhooks it when hidden.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using DraneRex.Controls;
using DraneRex.Dialogs;
using DraneRex.Droid;
using DraneRex.Objects;

namespace DraneRex.ORCV
    {
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ORCVLogRowDlg : ContentPage
        {
        private ORCVProcPageLog _parent;
        private ORCVProcModel _model;
        private ORCVLogRow _current;
        /// <summary>
        /// Total already scanned for this barcode/article/subarticle, captured once in the
        /// constructor so CheckData can project the new total without querying again.
        /// </summary>
        private decimal _qtyScanned;

        public string MaxPrice
            {
            get
                {
                // A zero MaxPrice means no limit, so the label stays empty instead of showing a
                // formatted zero.
                if (_current.MaxPrice != decimal.Zero)
                    {
                    return _model.MainModel.ToPriceStr(_current.MaxPrice);
                    }
                return string.Empty;
                }
            }

        public string OrderLBText
            {
                // Formats as document quantity over received quantity, e.g. "30/5", with invariant
                // culture so the decimal separator does not depend on device locale.
                get { return Convert.ToString(_current.QuantityDoc, System.Globalization.CultureInfo.InvariantCulture) + "/" + Convert.ToString(_current.QuantityReceived, System.Globalization.CultureInfo.InvariantCulture); }
            }
        public ORCVLogRowDlg(ORCVProcModel model, ORCVLogRow current)
            {
            _model = model;
            _parent = model.LogPage;
            _current = current;

            var job = _model.ORCVModel.ProcData;
            InitializeComponent();

            bool isWeight = _model.ORCVModel.MainModel.IsWeight(_current.Barcode, true);
            var bcText = _current.IsByPK ? _current.DocPKBC : _current.Barcode;

            // Quantity is editable only for rows not scanned by package code, while the job is
            // open, when the model permits changes, and for non-weight barcodes.
            bool isEditQty = (!_current.IsByPK && !job.IsEnded && _model.ORCVModel.IsCanChangeQuantity && !isWeight);
            // A marked row that already carries a mark is locked to its scanned quantity.
            if (_current.IsMarked && !string.IsNullOrEmpty(_current.Mark))
                {
                isEditQty = false;
                }
            // The header switches to the article label when the barcode equals the article,
            // ignoring case.
            var aTextHead = _current.Barcode.ToUpper() == _current.Article.ToUpper() ? "Артикул:" : "Штриховой код:";

            ScanControl.SetDataLog(bcText, _current.QuantityBarcode, _current.QuantityReading, isEditQty, aTextHead);

            ArticleLB.FormattedText = PROCProcModel.CreateLogArticleInfoText(_current, true);
            if(_current.IsPacking)
                {
                ArticleLB.BackgroundColor = Color.Gainsboro;
                }
            else
                {
                ArticleLB.BackgroundColor = BaseControl.BtDisableColor;
                }
            DateTimeLB.Text = _current.DateTimeOutStr;
            MaxPriceHeaderLB.Text = _current.MaxPriceHeader;
            MaxPriceLB.Text = MaxPrice;
            MaxPriceLB.TextColor = _current.MaxPriceColor;

            // DateTime.MinValue is treated as "no fitness date", which leaves the date checkbox
            // cleared.
            if (_current.TimeFitness != DateTime.MinValue)
                {
                ValidDate.Date = _current.TimeFitness;
                ValidDate.Checked = true;
                }
            else
                {
                ValidDate.Checked = false;
                }

            OrderLB.Text = OrderLBText;


            DateTime lastScan;
            _qtyScanned = _model.GetQtyScanned(_current.Barcode, _current.Article, _current.SubArticle, out lastScan);
            SumQtyLB.Text = Convert.ToString(_qtyScanned);

            // The supplier-quantity block is shown only when the job references a supplier
            // document, matching the check in CheckData.
            WELayout.IsVisible = !string.IsNullOrEmpty(job.DocWEUIID);
            WELB.Text = Convert.ToString(_current.QuantityWE, System.Globalization.CultureInfo.InvariantCulture);
            }

        private void OnOK(Object sender, EventArgs e)
            {
            OnOK();
            }

        private void OnOK()
            {
            try
                {
                bool isNeedUpdate = false;
                decimal newScanQty = _current.QuantityReading;
                int scanValue = -1;
                // If the control cannot yield a valid quantity, the dialog stays open without
                // saving.
                if (!ScanControl.GetQtyScanLog(out scanValue))
                    {
                    return;
                    }
                newScanQty = (decimal)scanValue;
                if (_current.QuantityReading != newScanQty)
                    {
                    isNeedUpdate = true;
                    }
                // Unchanged quantity skips validation and saving, but the dialog still closes
                // below.
                if (isNeedUpdate)
                    {
                    CheckData(newScanQty, (sndr1, ev1) =>
                        {
                            if (!ev1)
                                {
                                return;
                                }
                            _model.UpdateORCVLogRow(_current.Barcode, _current.TimeScan, newScanQty, ValidDate.Date);
                            // The in-memory row is patched and a spec reload requested only if the
                            // row is still in the parent's list.
                            if (_parent.LogRows.IndexOf(_current) >= 0)
                                {
                                _current.QuantityReading = newScanQty;
                                _current.Title = "";
                                _current.QuantityReadingStr = "";
                                _parent.ParentDlg.IsNeedReloadSpec = true;
                                }

                        });
                    }
                }
            catch (Exception ex)
                {
                DisplayAlert("Ошибка", ex.Message, "OK");
                return;
                }
            // Reached after a successful pass or when nothing changed; the exception path returns
            // first and keeps the dialog open.
            _parent.CloseLogRowDlg();
            }

        private void CheckData(decimal quantity, EventHandler<bool> result)
            {
           // Packing rows bypass all quantity limits.
           if (_current.IsPacking)
                {
                result(this, true);
                return;
                }

            // Converts the change in read count to units: with _qtyScanned 10, QuantityReading 2,
            // new quantity 5 and QuantityBarcode 6, the projected total is 10 + 3*6 = 28.
            decimal qtyScanned = _qtyScanned + (quantity - _current.QuantityReading) * _current.QuantityBarcode;

            // Remaining allowance: QuantityDoc 30 + deviation 2 − received 5 = 27, so 28 would
            // exceed it and be rejected unless the job disables the check.
            decimal qtyDoc = _current.QuantityDoc + _current.QuantityDeviation - _current.QuantityReceived;
            if(qtyDoc<qtyScanned && !_model.ProcData.IsNotCheckORQty)
                {
                ORCVProcModel.QuantityExceedsMsg(_current.Article, _current.ShortName, qtyDoc);
                result(this, false);
                return;
                }
            // Exceeding the supplier document quantity is only a warning. The callback reports
            // true when the user answers Yes.
            if(!string.IsNullOrEmpty(_model.ProcData.DocWEUIID) && _current.QuantityWE< qtyScanned)
                {
                MessageBox.Show("Количество принимаемого товара " + _current.Article + " " + _current.ShortName +
                    " больше количества в документе поставщика (" + _current.QuantityWE.ToString() + ").\n Добавить товар в журнал?", "Предупреждение"
                    , MessageBoxButtons.YesNo, MessageBoxIcon.Question
                    , (sndr1, ev1) =>
                        {
                           result(this, ev1 == Dialogs.DialogResult.Yes);
                        }
                        );
                }
            else
                {
                result(this, true);
                }
            }

        /// <summary>
        /// Closing goes through the parent. Returning true marks the back press as handled.
        /// </summary>
        protected override bool OnBackButtonPressed()
            {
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
            // Subscribing here and unsubscribing in OnDisappearing keeps key presses from reaching
            // this page after it leaves the screen.
            MainActivity.Instance._KeyDownHandler += OnKeyDown;
            }

        protected override void OnDisappearing()
            {
            base.OnDisappearing();
            MainActivity.Instance._KeyDownHandler -= OnKeyDown;
            }

        public void OnKeyDown(Object sender, global::Android.Views.Keycode keyCode)
            {
            // Enter confirms like the OK button, only on devices with hardware keys.
            if (keyCode == global::Android.Views.Keycode.Enter &&  MainActivity.Instance.IsHardwareKeys )
                {
                OnOK();
                }
            }
        }
    }
