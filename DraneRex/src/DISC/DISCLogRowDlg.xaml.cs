/*
 * Shows one log row in a page. The constructor copies the row's barcode, quantity, time, printed
 * count, reason, titles and prices into controls, and loads the reason choices from the model.
 * Leaving the page through the back button or OnOK1 runs the supplied callback once, with false.
 * Size changes split the row width between the barcode and quantity fields.
 */
using DraneRex.Objects;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.DISC
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class DISCLogRowDlg : ContentPage
    {
        private DISCProcPageLog _parent = null;
        private DISCProcModel _model = null;
        private DISCLogRow _current = null;
        private EventHandler<bool> _onOkHandler;
        
        #region Инициализация
        public DISCLogRowDlg(DISCProcPageLog parent, DISCProcModel model, DISCLogRow current, EventHandler<bool> onOkHandler)
		{
            _model = model;
            _parent = parent;
            _current = current;
            _onOkHandler = onOkHandler;
            var job = _model.DISCModel.ProcData;

            InitializeComponent ();
            ScanningEB.EntryCtrl.Keyboard = Keyboard.Numeric;
            BarCodeEB.Text = _current.Barcode;
            BarCodeEB.IsEnabled = false;

            ScanningEB.Text = _current.QuantityBarcode.ToString();
            ScanningEB.IsEnabled = false;
            var isWeightBarcode = _model.DISCModel.MainModel.IsWeight(_current.Barcode, true);
            // Quantity is editable only while the job is not ended, the model allows quantity
            // changes, and the barcode is not a weight barcode.
            ScanningEB.IsEnabled = !job.IsEnded && _model.DISCModel.IsCanChangeQuantity && !isWeightBarcode;

            DateTimeLB.Text = _current.DateTimeOutStr;
            PrintedLB.Text = _current.PrintedQuantity.ToString();

            FillDiscReasons();
            ReasonsCB.Text = _current.Reason;

            ArticleLB.Text = current.Title;
            ArticleLB.BackgroundColor = Controls.BaseControl.BtDisableColor;
            PriceLB.Text = Core.ServiceFunc.ToPriceStr(Convert.ToDecimal(current.Price));

            DiscArticleLB.Text = current.DiscTitle;
            DiscArticleLB.BackgroundColor = Controls.BaseControl.BtDisableColor;
            PriceDiscLB.Text = Core.ServiceFunc.ToPriceStr(Convert.ToDecimal(current.DiscPrice));


            this.SizeChanged += OnSizeChanged;
        }

        private void FillDiscReasons()
        {
            var items = _model.GetDiscReasons();
            // With a null or empty list no variants are set, so the combo keeps only the reason
            // text assigned after this call.
            if(items != null && items.Count > 0)
            {
                ListItem[] variants = new ListItem[items.Count];
                for(int i = 0; i < items.Count; i++)
                {
                    variants[i] = new ListItem(items[i].Id, items[i].Reason);
                }
                ReasonsCB.SetVariants(variants, "Выбор причины уценки");
                // A lone reason is preselected so the user need not open the chooser.
                if (items.Count == 1)
                    ReasonsCB.Value = variants[0];
            }
        }

        private void OnSizeChanged(object sender, EventArgs e)
        {
            // Width stays non-positive until layout runs, so sizing waits for a real width.
            // Example: width 400 gives quantity 120 and barcode 290.
            if (MainStack.Width > 0)
            {
                ScanningEB.WidthRequest = MainStack.Width * 0.3;
                BarCodeEB.WidthRequest = MainStack.Width - ScanningEB.WidthRequest + 10;
            }
        }

        private void OnOK()
        {
            if (_onOkHandler != null)
            {
                _onOkHandler(null, false);
                // Clearing the handler makes repeated presses do nothing.
                _onOkHandler = null;
            }
        }


        protected override bool OnBackButtonPressed()
        {
            OnOK();

            // Returning true stops the default back navigation.
            return true;
        }

        private void OnOK1(object sender, EventArgs e)
        {
            OnOK();
        }
        #endregion //Инициализация
    }
}
