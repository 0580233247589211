/*
 * Hosts the tabbed screen that processes one GHLP document: classifier, goods, info and, for
 * PG-based data only, zones pages. All the tab pages share one GHLPProcModel created here, so
 * state set on one tab is visible to the others. Scanner input arrives through the Scan event and
 * is passed to the goods page as a cleaned barcode. Switching tabs reloads the page being shown,
 * and the back button releases the scanner before handing closing over to the parent GHLPModel.
 */
using System;
using DraneRex.Controls;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.GHLP
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GHLPProcDlg : TabbedPage
    {
        public event EventHandler<string> Scan;

        private GHLPProcModel _model;
        private Scanner.IScanner _scanner;

        public MainModel MainModel { get { return _model.GHLPModel.MainModel; } }
        public GHLPProcPageClassif ClassifPage { get { return PageClassif; } }
        public GHLPProcPageGoods GoodsPage { get { return PageGoods; } }
        public GHLPProcPageInfo InfoPage { get { return PageInfo; } }
        public GHLPProcPagePGZones ZonesPage { get { return PageZones; } }

        public GHLPProcDlg(GHLPModel model)
        {
            _model = new GHLPProcModel(model);

            InitializeComponent();

            BarBackgroundColor = BaseControl.BackGroundColor;

            // OnScan must be subscribed before GetScanner is called, because the event's current
            // delegate value is what is passed to it.
            Scan += OnScan;
            CurrentPageChanged += OnCurrentPageChanged;

            // инициализация сканера
            _scanner = MainModel.GetScanner(Scan);
            if (_scanner != null)
            {
                _scanner.Open();
            }

            PageClassif.SetModel(_model);
            PageGoods.SetModel(_model);
            PageInfo.SetModel(_model);
            ZonesPage.SetModel(_model);
            // Every page gets the model first; the zones tab is removed only afterwards when the
            // data is not PG-based.
            if (!model.ProcData.IsByPG)
            {
                Children.Remove(ZonesPage);
            }
        }

        public void OnScan(object sender, string e)
        {
            // The scanner is deactivated while one barcode is handled and reactivated at the end,
            // with a 500 ms pause in between.
            if (_scanner != null)
            {
                _scanner.Activate(false);
            }
            System.Threading.Thread.Sleep(500);

            string barcode = Core.SafeString.AvoidNull(e).Trim(new char[] { '\n', ' ', '\0' });

            decimal? price;
            int? weight;
            // The returned string replaces the barcode; a null or empty result means nothing is
            // searched on the goods page.
            barcode = Scanner.BarcodeRecognizer.IsBarcodeWithPrice(barcode, out price, out weight);
            if (!string.IsNullOrEmpty(barcode))
            {
                string text = string.Format("Найти товар со штрихкодом {0}", barcode);
                PageGoods.OnScan(barcode);
            }

            if (_scanner != null)
            {
                _scanner.Activate(true);
            }
        }

        protected override bool OnBackButtonPressed()
        {
            if (_scanner != null)
            {
                _scanner.Close();

                Scan -= OnScan;

                _scanner = null;
            }
            // Returning true cancels the default back navigation, so closing is left to
            // CloseProcDlg.
            _model.GHLPModel.CloseProcDlg();

            return true;
        }

        private void OnCurrentPageChanged(object sender, EventArgs e)
        {
            // Only the page that has just been shown is reloaded; the classifier tab needs no
            // reload.
            if (CurrentPage == PageGoods)
            {
                PageGoods.ReloadGoods();
            }
            else if (CurrentPage == PageInfo)
            {
                PageInfo.ReloadInfo();
            }
            else if (CurrentPage == PageZones)
            {
                PageZones.ReloadZones();
            }
        }
    }
}
