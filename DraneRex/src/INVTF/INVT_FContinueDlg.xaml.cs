/*
 * Shows the dialog that comes before a file-based inventory count. It wraps INVT_FModel in an
 * INVTFContinueModel and opens INVT_FProcDlg when the count proceeds. After a confirmed delete, it
 * removes the job with its log and closes itself through the model.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraneRex.Objects;

namespace DraneRex.INVTF
{
    /// <summary>
    /// Сессия инвентаризации по файлам: продолжить подсчёт (INVT_FProcDlg) или удалить сессию с её журналом.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class INVT_FContinueDlg : PROCContinueDlg
    {
        INVTFContinueModel _model;

        public INVT_FContinueDlg(INVT_FModel model, bool isNew)
        {
            InitializeComponent();
            _model = new INVTFContinueModel(model, isNew);
            InitDlg(_model, "Приступить к инвентаризации?", model.CloseContinueDlg);
        }

        protected override Page CreateProcDlg()
        {
            return new INVT_FProcDlg(this, _model.INVTFModel);
        }

        void OnDelete(object sender, EventArgs e)
        {
            AskDelete("Удалить инвентаризацию и её журнал?", () =>
            {
                // DeleteProcDB removes the log rows and packing lists before the STJobINVTF row.
                _model.INVTFModel.DeleteProcDB(_model.INVTFModel.ProcData.JobID);
                _model.INVTFModel.CloseContinueDlg();
            });
        }
    }
}
