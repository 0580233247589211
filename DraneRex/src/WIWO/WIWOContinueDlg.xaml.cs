using System;
using System.Linq;
using DraneRex.Controls;
using DraneRex.Dialogs;
using DraneRex.Objects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.WIWO
{
    /// <summary>
    /// Asks whether to start (or go on with) the free count and shows its header. Before the count
    /// starts, a sale takes its price type and a sale or return its client here; the count can be
    /// deleted here as well.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WIWOContinueDlg : PROCContinueDlg
    {
        WIWOContinueModel _model;
        Page _selectDlg;

        WIWOModel WIWOModel { get { return _model.WIWOModel; } }
        Smt_WIWOJob ProcData { get { return WIWOModel.ProcData; } }

        public WIWOContinueDlg(WIWOModel model)
        {
            InitializeComponent();
            _model = new WIWOContinueModel(model);
            InitDlg(_model, "Приступить к подсчёту?", model.CloseContinueDlg);
            FocusView = btYes;
            ShowSaleExt();
        }

        /// <summary>Price type and client are chosen only before the count starts.</summary>
        private void ShowSaleExt()
        {
            bool isSaleExt = !ProcData.IsStarted && WIWOModel.IsSaleExt;
            btPriceType.IsVisible = isSaleExt && ProcData.IsSaleOp;
            btClient.IsVisible = isSaleExt && (ProcData.IsSaleOp || Smt_WIWOJob.IsIncomeReturnOper(ProcData.Operation));
            SaleExtStack.IsVisible = btPriceType.IsVisible || btClient.IsVisible;
        }

        protected override void OpenProcDlg()
        {
            // The zones are read before the count opens: the completion page shows the zone, and the reading's
            // progress window must not close the count's window opened over it.
            if (!IsProcDlgOpen && WIWOModel.IsProdZones && !WIWOModel.IsProdZonesLoaded)
            {
                WIWOModel.MainModel.GetProdZonesSRV(WIWOModel.BO, (sndr, zones) =>
                {
                    WIWOModel.SetProdZonesData(zones);
                    if (zones != null)
                        OpenProcDlg();
                });
                return;
            }
            base.OpenProcDlg();
        }

        protected override Page CreateProcDlg()
        {
            WIWOModel.StartJob();
            return new WIWOProcDlg(this, WIWOModel);
        }

        /// <summary>The header may have changed on the completion page: every binding is read anew.</summary>
        public override void Refresh()
        {
            base.Refresh();
            BindingContext = null;
            BindingContext = _model;
            ShowSaleExt();
        }

        void OnPriceType(object sender, EventArgs e)
        {
            if (_selectDlg != null)
                return;
            var items = WIWOModel.GetPriceTypes().Select(p => new ListItem(p, p.Name)).ToList();
            _selectDlg = new ListBoxSelectDlg("Выбор вида цены", items, (sndr, item) =>
            {
                if (item?.Value is Smt_PriceType priceType)
                {
                    ProcData.PriceTypeID = priceType.ID;
                    ProcData.PriceTypeName = priceType.Name;
                    WIWOModel.UpdateHeader();
                }
                CloseSelectDlg();
            });
            Navigation.PushModalAsync(_selectDlg);
        }

        void OnClient(object sender, EventArgs e)
        {
            if (_selectDlg != null)
                return;
            _selectDlg = new SelectClientDlg(WIWOModel.MainModel, (sndr, client) =>
            {
                if (client != null)
                {
                    ProcData.ClientID = client.ID;
                    ProcData.ClientName = client.Name;
                    WIWOModel.UpdateHeader();
                }
                CloseSelectDlg();
            });
            Navigation.PushModalAsync(_selectDlg);
        }

        private void CloseSelectDlg()
        {
            Navigation.PopModalAsync();
            _selectDlg = null;
            Refresh();
        }

        void OnDelete(object sender, EventArgs e)
        {
            string msg = ProcData.IsEnded && !ProcData.IsSended
                ? "Подсчёт завершён, но не передан. Удалить его?"
                : "Вы действительно хотите удалить текущий подсчёт?";
            AskDelete(msg, () =>
            {
                WIWOModel.DeleteProcDB(ProcData.GUID);
                WIWOModel.CloseContinueDlg();
            });
        }
    }
}
