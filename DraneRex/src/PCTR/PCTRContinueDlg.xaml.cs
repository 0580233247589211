using System;
using DraneRex.Objects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.PCTR
{
    /// <summary>
    /// Asks whether to start (or go on with) the price check; the check can be deleted here and a new one created
    /// in its place.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PCTRContinueDlg : PROCContinueDlg
    {
        PCTRModel _pctrModel;

        public PCTRContinueDlg(PCTRModel model)
        {
            InitializeComponent();
            _pctrModel = model;
            InitDlg(new PCTRContinueModel(model), "Приступить к контролю цен?", model.CloseContinueDlg);
            FocusView = btYes;
        }

        protected override Page CreateProcDlg()
        {
            return new PCTRProcDlg(this, _pctrModel);
        }

        void OnDelete(object sender, EventArgs e)
        {
            AskDelete("Удалить текущий контроль цен и создать новый?", () =>
            {
                _pctrModel.DeleteProcDB(_pctrModel.ProcData.JobID);
                _pctrModel.CloseContinueDlg();
                _pctrModel.NewJob();
            }, "Контроль цен завершён, но не передан. Удалить его и создать новый?");
        }
    }
}
