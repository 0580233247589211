/*
 * Asks whether to start on a stored order; the base dialog gets the ORDZProcDlg it opens from
 * CreateProcDlg, and OnDelete removes the order.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraneRex.Objects;

namespace DraneRex.ORDZ
{
    /// <summary>
    /// Заказ: продолжить (ORDZProcDlg) или удалить заказ с его строками.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ORDZContinueDlg : PROCContinueDlg
    {
        ORDZContinueModel _model;

        public ORDZContinueDlg(ORDZModel model, bool isNew)
        {
            InitializeComponent();
            _model = new ORDZContinueModel(model, isNew);
            InitDlg(_model, "Приступить к заказу?", model.CloseContinueDlg);
            // The base choice lists the bases that ORDZContinueModel provides.
            ciBase.AddListValue(_model.BasesList);
        }

        protected override Page CreateProcDlg()
        {
            return new ORDZProcDlg(this, _model.ORDZModel);
        }

        public override void Refresh()
        {
            _model.Refresh();
        }

        void OnDelete(object sender, EventArgs e)
        {
            AskDelete("Удалить заказ?", () =>
            {
                // The job is deleted only after the user confirms, and then the dialog is closed
                // through the model.
                _model.ORDZModel.DeleteProcDB(_model.ORDZModel.ProcData.JobID);
                _model.ORDZModel.CloseContinueDlg();
            });
        }
    }
}
