/*
 * Continue dialog for the client pre-order, built on the shared continue dialog. It adds a header
 * panel, the forwarding options and deletion. The options can be changed only while the model
 * reports that no job is kept. They stay in the continue model until opening the work creates the
 * job from them, refreshes this view and then passes on to the base opening.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraneRex.Controls;
using DraneRex.Objects;

namespace DraneRex.PORD
{
    /// <summary>
    /// Предзаказ от клиента: начать новый (с выбранным перенаправлением поставщику), продолжить или удалить начатый.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PORDContinueDlg : PROCContinueDlg
    {
        PORDContinueModel _model;

        public PORDContinueDlg(PORDModel model)
        {
            InitializeComponent();
            _model = new PORDContinueModel(model);
            InitDlg(_model, null, model.CloseContinueDlg);
            ShowHeader();
        }

        private void ShowHeader()
        {
            InfoLayout.SetData(_model.HeaderText, BaseControl.BackGroundColor, "QuestionGreen.png");
        }

        /// <summary>A pre-order not yet started is started with the options shown; then its work opens</summary>
        protected override void OpenProcDlg()
        {
            if (_model.IsNotPersistData)
            {
                // The job is written with the options chosen in this dialog, so changes made
                // through OnOption take effect here.
                _model.CreateJobDB(_model.IsOrderForwarding, _model.IsRemain);
                // A job now exists, so the option control's view and the header are read again.
                Refresh();
            }
            base.OpenProcDlg();
        }

        protected override Page CreateProcDlg()
        {
            return new PORDProcDlg(this, _model.PORDModel);
        }

        /// <summary>The forwarding of a pre-order not yet started</summary>
        void OnOption(object sender, EventArgs e)
        {
            if (_model.IsPersistData)
                return;
            PORDSettings dlg = new PORDSettings(new Smt_PORDJob { IsOrderForwarding = _model.IsOrderForwarding, IsRemain = _model.IsRemain }, (sndr, res) =>
            {
                Navigation.PopModalAsync();
                // res holds the two choices in a fixed order: forwarding first, remain second, the
                // same order PORDModel.SetOrderSettings reads.
                _model.IsOrderForwarding = res[0];
                _model.IsRemain = res[1];
                // Only the option text is raised here, because nothing is written to the database
                // until the work opens.
                _model.OnPropertyChanged(nameof(PORDContinueModel.OptionStr));
            });
            Navigation.PushModalAsync(dlg);
        }

        public override void Refresh()
        {
            base.Refresh();
            _model.OnPropertyChanged(nameof(PORDContinueModel.TypeViewCtrOpt));
            ShowHeader();
        }

        void OnDelete(object sender, EventArgs e)
        {
            AskDelete("Удалить предзаказ от клиента?", () =>
            {
                _model.DeleteJobDB();
                _model.PORDModel.CloseContinueDlg();
            });
        }
    }
}
