/*
 * Shows the dialog that comes before an inventory count. It wraps the INVTModel in an
 * INVTContinueModel and adds the job's basis list to ciBase. It opens INVTProcDlg when the count
 * proceeds, and after a confirmed delete it removes the job with its log and closes itself through
 * the model.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraneRex.Objects;

namespace DraneRex.INVT
{
    /// <summary>
    /// Сессия инвентаризации: продолжить подсчёт (INVTProcDlg) или удалить сессию с её журналом.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class INVTContinueDlg : PROCContinueDlg
    {
        INVTContinueModel _model;

        public INVTContinueDlg(INVTModel model, bool isNew)
        {
            InitializeComponent();
            _model = new INVTContinueModel(model, isNew);
            InitDlg(_model, "Приступить к инвентаризации?", model.CloseContinueDlg);
            ciBase.AddListValue(model.ProcData.GetBasesList());
        }

        protected override Page CreateProcDlg()
        {
            return new INVTProcDlg(this, _model.INVTModel);
        }

        void OnDelete(object sender, EventArgs e)
        {
            AskDelete("Удалить инвентаризацию и её журнал?", () =>
            {
                // The lambda passed to AskDelete reads the job ID from ProcData. DeleteProcDB
                // clears the log rows and packing lists before the STJobINVT row.
                _model.INVTModel.DeleteProcDB(_model.INVTModel.ProcData.JobID);
                _model.INVTModel.CloseContinueDlg();
            });
        }
    }
}
