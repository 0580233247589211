/*
 * Shows the classifier tree tab and keeps the shared GHLPProcModel's current node in step with the
 * tree's selection. Any change of node, or a successful data reload, sets IsNeedReloadGoods so the
 * goods tab can tell that its list is out of date. SetModel must be called before the handlers
 * run, since they use the model and the classifier model it creates.
 */
using DraneRex.Controls;
using DraneRex.Dialogs;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.GHLP
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GHLPProcPageClassif : ContentPage
    {
        private GHLPProcModel _model;
        private SelectClassifierModel _classModel;

        public SelectClassifierModel ClassModel { get { return _classModel; } }

        /// <summary>
        /// The cast works only once this page is a child of a GHLPProcDlg and throws otherwise.
        /// </summary>
        public GHLPProcDlg ParentDlg { get { return (GHLPProcDlg)Parent; } }

        public GHLPProcPageClassif()
        {
            InitializeComponent();
            BodyStack.BackgroundColor = BaseControl.BtDisableColor;
        }

        public void SetModel(GHLPProcModel model)
        {
            _model = model;
            _classModel = new SelectClassifierModel(model.MainModel, false);
            _classModel.FillTree(ClassifTree);
        }

        private void OnReload(object sender, System.EventArgs e)
        {
            GHLPModelCreate model = new GHLPModelCreate(_model.GHLPModel);
            model.ReloadData(ParentDlg, (sndr, ev) =>
            {
                if (ev)
                {
                    // The flag is set only when the reload callback reports true.
                    _model.IsNeedReloadGoods = true;
                }
            });
        }

        private void OnSelectNode(object sender, EventArgs e)
        {
            ClassifTreeNode node = null;
            // An empty or missing selection gives a null node, so clearing the selection also
            // counts as a change.
            if (ClassifTree.SelectedNodes != null && ClassifTree.SelectedNodes.Count > 0)
            {
                node = ClassifTree.SelectedNodes[0];
            }
            // Reselecting the same node leaves the flag untouched.
            if (node != _model.CurrentNode)
            {
                _model.CurrentNode = node;
                _model.IsNeedReloadGoods = true;
            }
        }

        public void SelectClassif(string article)
        {
            string sql = _model.MainModel.GetArticleClassifTree(article);
            ClassifTree.SelectTree(sql);
        }
    }
}
