/*
 * Asks whether to start counting marks of a stored session: the base dialog shows the question and
 * opens MARKProcDlg through CreateProcDlg, while delete asks first and then wipes the data.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraneRex.Objects;

namespace DraneRex.MARK
{
    /// <summary>
    /// Сессия подсчёта кодов КИЗ: продолжить подсчёт (MARKProcDlg) или удалить сессию с её журналом.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MARKContinueDlg : PROCContinueDlg
    {
        MARKContinueModel _model;

        public MARKContinueDlg(MARKModel model)
        {
            InitializeComponent();
            _model = new MARKContinueModel(model);
            InitDlg(_model, "Приступить к подсчёту кодов КИЗ?", model.CloseContinueDlg);
        }

        protected override Page CreateProcDlg()
        {
            return new MARKProcDlg(this, _model.MARKModel);
        }

        void OnDelete(object sender, EventArgs e)
        {
            AskDelete("Удалить подсчёт кодов КИЗ и его журнал?", () =>
            {
                // Deletes every session, log and document of mark counting, not only this session,
                // and resets ProcData before the dialog closes.
                _model.MARKModel.DeleteOldMARKData();
                _model.MARKModel.CloseContinueDlg();
            });
        }
    }
}
