using System;
using DraneRex.Objects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.ALCC
{
    /// <summary>
    /// Asks whether to start (or go on with) the alcohol count; the job can be deleted here and a new one
    /// created in its place.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ALCCContinueDlg : PROCContinueDlg
    {
        ALCCModel _alccModel;

        public ALCCContinueDlg(ALCCModel model)
        {
            InitializeComponent();
            _alccModel = model;
            InitDlg(new ALCCContinueModel(model), null, model.CloseContinueDlg);
            FocusView = btYes;
        }

        protected override Page CreateProcDlg()
        {
            _alccModel.StartJob();
            return new ALCCProcDlg(this, _alccModel);
        }

        /// <summary>Deleting the job drops its data and starts the creation of a new one.</summary>
        void OnDelete(object sender, EventArgs e)
        {
            AskDelete("Удалить текущий подсчёт алкоголя и создать новый?", () =>
            {
                _alccModel.DeleteProcDB();
                _alccModel.CloseContinueDlg();
                _alccModel.Start();
            }, "Подсчёт алкоголя завершён, но не передан. Удалить его и создать новый?");
        }
    }
}
