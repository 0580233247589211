using System;
using DraneRex.Objects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.OINV
{
    /// <summary>
    /// Asks whether to start (or go on with) the stock control job; the job can be deleted here
    /// and a new one created in its place.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OINVContinueDlg : PROCContinueDlg
    {
        OINVModel _oinvModel;

        public OINVContinueDlg(OINVModel model)
        {
            InitializeComponent();
            _oinvModel = model;
            InitDlg(new OINVContinueModel(model), "Приступить к контролю остатков?", model.CloseContinueDlg);
            ciBase.AddListValue(model.ProcData.GetBasesList());
            FocusView = btYes;
        }

        protected override Page CreateProcDlg()
        {
            _oinvModel.StartJob();
            return new OINVProcDlg(this, _oinvModel);
        }

        void OnDelete(object sender, EventArgs e)
        {
            AskDelete("Удалить текущий контроль остатков и создать новый?", () => _oinvModel.NewJob(),
                "Контроль остатков завершён, но не передан. Удалить его и создать новый?");
        }
    }
}
