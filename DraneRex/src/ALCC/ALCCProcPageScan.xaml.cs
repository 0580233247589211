using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraneRex.Controls;
using DraneRex.Dialogs;

namespace DraneRex.ALCC
{
    /// <summary>
    /// Scan tab of the alcohol count: the EAN of the goods, its excise mark and (when the job asks for it) the
    /// DataMatrix of the stamp, as ALCCBCData collects them; the item goes to the log when the next goods are
    /// scanned or on "В журнал".
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ALCCProcPageScan : ContentPage
    {
        ALCCProcModel _model;

        public ALCCProcDlg ParentDlg => (ALCCProcDlg)Parent;

        Smt_ALCCJob ProcData => _model.ProcData;

        /// <summary>A mark is scanned and not yet in the log.</summary>
        public bool IsPending => _model != null && !String.IsNullOrEmpty(_model.BCData.Data.CodePDF417);

        public ALCCProcPageScan()
        {
            InitializeComponent();
        }

        public void SetModel(ALCCProcModel model)
        {
            _model = model;
            BodyStack.BackgroundColor = BaseControl.BtDisableColor;
            EANStack.IsVisible = !ProcData.IsNotInputEAN;
            DMStack.IsVisible = ProcData.IsInputQr;
            HintLB.Text = new ALCCContinueModel(model.ALCCModel).LabelText;
            ShowData();
        }

        /// <summary>Hands a code to ALCCBCData with the codes collected so far, then shows the item.</summary>
        public void OnScan(string barcode, bool isManual)
        {
            OnScan(barcode, isManual, null);
        }

        void OnScan(string barcode, bool isManual, EventHandler<bool> onDone)
        {
            var data = _model.BCData.Data;
            string[] lastBCs = { data.Barcode, data.CodePDF417, data.QRCode };
            _model.BCData.OnScan(barcode, _model.ClassifyBarcode(barcode), isManual, lastBCs, (sndr, ok) =>
            {
                ParentDlg.IsNeedReloadSpec = true;
                ParentDlg.IsNeedReloadSpecOR = true;
                ShowData();
                onDone?.Invoke(this, ok);
            });
        }

        /// <summary>Logs the item collected: the same code again commits what ALCCBCData holds.</summary>
        public void TryInput(EventHandler<bool> onDone)
        {
            var data = _model.BCData.Data;
            string code = ProcData.IsNotInputEAN ? data.CodePDF417 : data.Barcode;
            if (String.IsNullOrEmpty(code))
            {
                onDone?.Invoke(this, false);
                return;
            }
            OnScan(code, false, onDone);
        }

        public void ShowData()
        {
            var data = _model.BCData.Data;
            BarcodeEANEB.Text = data.Barcode;
            BarcodeALCEB.Text = data.CodePDF417;
            BarcodeDMEB.Text = data.QRCode;
            ArticleLB.Text = String.IsNullOrEmpty(data.Article) ? String.Empty : $"{data.Article}   {data.ShortName}";
            AlcoLB.Text = data.AlcCodeStr;
            UTMLB.Text = data.UTMResult;
        }

        void OnManual(object sender, EventArgs e)
        {
            var code = ManualEB.Text?.Trim();
            if (String.IsNullOrEmpty(code))
                return;
            ManualEB.Text = String.Empty;
            OnScan(code, true);
        }

        void OnAdd(object sender, EventArgs e)
        {
            if (!IsPending)
            {
                MessageBox.Show("Просканируйте код алкогольной марки товара.", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            TryInput(null);
        }

        void OnClear(object sender, EventArgs e)
        {
            _model.BCData.Empty();
            ShowData();
        }
    }
}
