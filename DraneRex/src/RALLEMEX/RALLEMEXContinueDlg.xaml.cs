using System;
using DraneRex.Objects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.RALLEMEX
{
    /// <summary>
    /// Asks whether to start (or go on with) the sales-floor control; the job can be deleted here and a new one created
    /// in its place.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RALLEMEXContinueDlg : PROCContinueDlg
    {
        RALLEMEXModel _hallModel;

        public RALLEMEXContinueDlg(RALLEMEXModel model)
        {
            InitializeComponent();
            _hallModel = model;
            InitDlg(new RALLEMEXContinueModel(model), "Приступить к контролю зала?", model.CloseContinueDlg);
            FocusView = btYes;
        }

        protected override Page CreateProcDlg()
        {
            return new RALLEMEXProcDlg(this, _hallModel);
        }

        void OnDelete(object sender, EventArgs e)
        {
            AskDelete("Удалить текущий контроль зала и создать новый?", () =>
            {
                _hallModel.DeleteProcDB(_hallModel.ProcData.JobID);
                _hallModel.CloseContinueDlg();
                _hallModel.NewJob();
            }, "Контроль зала завершён, но не передан. Удалить его и создать новый?");
        }
    }
}
