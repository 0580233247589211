/*
 * Dialog that starts receiving by a single order or by a group of orders. The model's
 * SelectedIndex 1 selects group mode, which shows the order list and the add button. Added orders
 * come from ORCV_IWFRAddDlg; a duplicate ID is refused, and the rest are read from the server
 * through a private ORCVModel and appended. OK hands the order IDs to the parent's StartOR, and
 * Back hands it null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraneRex.Dialogs;
using DraneRex.Objects;
using DraneRex.ORCV;

namespace DraneRex.ORCV_IWFR
{
    /// <summary>
    /// Приём по одному заказу или по группе заказов: первый заказ выбран в списке документов, заказы группы
    /// добавляются поиском по номеру (ORCV_IWFRAddDlg). "Принять" начинает приём выбранных заказов.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ORCV_IWFRAddMultiORDlg : ContentPage
    {
        private readonly ORCV_IWFRNewDlg _parent;
        private readonly ORCV_IWFRMultiORModel _model;
        private readonly ORCVModel _orcvModel;

        private MainModel MainModel => _parent.MainModel;

        public ORCV_IWFRAddMultiORDlg(ORCV_IWFRNewDlg parent, Smt_OR dataOR)
        {
            _parent = parent;
            // This model is used only to read orders from the server, with this page as its
            // parent.
            _orcvModel = new ORCVModel(parent.MainModel, this);
            InitializeComponent();
            _model = new ORCV_IWFRMultiORModel(dataOR);
            BindingContext = _model;
            // The group list starts with the order chosen in the document list.
            ORList.SetDocList(new List<Smt_OR> { dataOR });
            // Any change on the model re-evaluates which controls are shown.
            _model.PropertyChanged += (sndr, ev) => EnableDisable();
            EnableDisable();
        }

        private bool IsGroup => _model.SelectedIndex == 1;

        private void EnableDisable()
        {
            btAdd.IsVisible = IsGroup;
            ORList.IsVisible = IsGroup;
        }

        private void OnAdd(object sender, EventArgs e)
        {
            Navigation.PushModalAsync(new ORCV_IWFRAddDlg(this, MainModel, (sndr, doc) =>
            {
                Navigation.PopModalAsync();
                // The search dialog is closed first; then only results of type "OR" are added, and
                // null or other types are ignored.
                if (doc != null && doc.Item2 == "OR")
                    AddOrder(doc.Item1);
            }));
        }

        /// <summary>An order is in the group once; its data is read from the server.</summary>
        private void AddOrder(string id)
        {
            if (ORList.DocRows.Any(o => o.ID == id))
            {
                MessageBox.Show(string.Format("Заказ {0} уже входит в группу заказов", id), "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            _orcvModel.GetORSRV(new[] { id }, (sndr, res) =>
            {
                if (res != null)
                    ORList.DocRows.Add(ORCVModel.GetOrders(res)[0]);
            });
        }

        private void OnOK(object sender, EventArgs e)
        {
            // In single mode only the chosen order is started, even if orders were added to the
            // group list earlier.
            _parent.StartOR(IsGroup ? ORList.DocRows.Select(o => o.ID).ToArray() : new[] { _model.DataOR.ID });
        }

        protected override bool OnBackButtonPressed()
        {
            // Null tells the parent that no receipt is started.
            _parent.StartOR(null);
            return true;
        }

        public void FindAndGetDoc(string idPart, bool isExact, EventHandler<string[]> onFound)
        {
            // A null server reply counts as no matches, and IsFound filters the IDs by the typed
            // part and the exact flag.
            MainModel.FindDocsSRV(idPart, "OR", "ORCV", (sndr, ids) =>
                onFound(this, (ids ?? new string[0]).Where(id => ORCV_IWFRNewDlg.IsFound(id, idPart, isExact)).ToArray()));
        }

        public void FindAndGetDocEx(string idPart, bool isExact, EventHandler<SmtDocEx[]> onFound)
        {
            MainModel.FindDocsExSRV(idPart, "OR", "ORCV", (sndr, docs) =>
                onFound(this, (docs ?? new SmtDocEx[0]).Where(d => ORCV_IWFRNewDlg.IsFound(d.ID, idPart, isExact)).ToArray()));
        }
    }
}
