/*
 * Runs the final step of an order-processing flow. It shows the client, database, store and
 * processing time, and lets the user agree, cancel, finish, send to the server or delete the
 * order. The finish, agree and cancel paths end in CloseProc, while finishing an ended order goes
 * to a server send, and EnableDisable then works out which buttons are visible from the ProcData
 * flags IsEnded and IsSended. SetModel must run before any handler or property, because they read
 * ProcData through OCPIProcModel.
 */
using DraneRex.Controls;
using DraneRex.Core;
using DraneRex.Dialogs;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.OCPI
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OCPIProcPageEnd : ContentPage
    {
        /// <summary>
        /// A non-null value stops OnHeader from pushing a second info dialog; CloseInfoDlg pops it
        /// and resets it to null.
        /// </summary>
        OCPIInfoDlg _infoDlg;
        OCPIAgreeDlg _agreeDlg;
        public OCPIModel OCPIModel { get { return OCPIProcModel.OCPIModel; } }
        /// <summary>
        /// The cast assumes the page's parent is an OCPIProcDlg; any other parent throws
        /// InvalidCastException.
        /// </summary>
        public OCPIProcDlg ParentDlg { get { return (OCPIProcDlg)Parent; } }

        Smt_OCPIJob ProcData { get { return OCPIModel.ProcData; } }
        public OCPIProcModel OCPIProcModel { get; private set; }

        public string EndTimeStr
        {
            get
            {
                // This check comes first, so an order with no end time reads as unfinished even if
                // IsCanceled is set.
                if (ProcData.EndTime == DateTime.MinValue)
                    return "Не завершен";
                if (ProcData.IsCanceled)
                    return "Заказ OТМЕНЁН";
                return ServiceFunc.DateTimeToStr(ProcData.EndTime);
            }
        }

        public OCPIProcPageEnd()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Fills the captions from the model's ProcData and paints the three stacks with the
        /// disabled button colour.
        /// </summary>
        public void SetModel(OCPIProcModel model)
        {
            OCPIProcModel = model;
            ciClientName.CommentText = ProcData.ClientName;
            ciBD.CommentText = ProcData.DataBaseAndUser;
            ciStore.CommentText = ProcData.LocNameOut;
            ciProcTime.CommentText = ProcData.ProcTime;
            TopStack.BackgroundColor = BaseControl.BtDisableColor;
            BodyStack.BackgroundColor = BaseControl.BtDisableColor;
            BodyStackEx.BackgroundColor = BaseControl.BtDisableColor;
            btSetup.CommentText = ProcData.DocID;
        }


        /// <summary>
        /// An ended order is sent to the server with SendProc_Completed as the callback; otherwise
        /// the order is closed with neither agreement nor cancellation.
        /// </summary>
        void OnFinish(object sender, EventArgs e)
        {
            if (ProcData.IsEnded)
                OCPIModel.SendProcessDataSRV(ProcData, false, SendProc_Completed);
            else
                CloseProc(false, false);
        }
        /// <summary>
        /// On a failed send the user is asked to retry, and a Yes resends with this same callback,
        /// so retries repeat until a send succeeds or the user answers No.
        /// </summary>
        void SendProc_Completed(object sender, EventArgs e)
        {
            if (!ProcData.IsSended)
            {
                MessageBox.Show("Ошибка передачи данных.\n Повторить передачу данных на сервер?", "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Question, (sndr, ev) =>
                {
                    if (ev == DialogResult.Yes)
                        OCPIModel.SendProcessDataSRV(ProcData, false, SendProc_Completed);
                });
            }
            else
            {
                EnableDisable();
            }
        }
        /// <summary>
        /// withAgree wins over withCancel; with both false the order is only closed. The end time
        /// comes from the model, then this page and the parent dialog refresh.
        /// </summary>
        void CloseProc(bool withAgree, bool withCancel)
        {
            if (withAgree)
            {
                OCPIProcModel.AgreeProc();
                ProcData.IsAgree = true;
            }
            else if (withCancel)
            {
                OCPIProcModel.CancelProc();
                ProcData.IsCanceled = true;
            }
            ProcData.EndTime = OCPIProcModel.CloseProc();
            EnableDisable();
            ParentDlg.EnableDisable();
        }
        void OnExit(object sender, EventArgs e)
        {
            ParentDlg.Exit();
        }

        /// <summary>
        /// For example, an ended but unsent order shows btSend and BottomStack and hides the Yes/No
        /// stack; once sent, BottomStack hides and the Yes/No stack shows.
        /// </summary>
        public void EnableDisable()
        {
            ciProcTime.CommentText = ProcData.ProcTime;
            InfoLayout.IsSendedProc = ProcData.IsSended;
            BottomStackYesNo.IsVisible = ProcData.IsSended;
            btSend.IsVisible = ProcData.IsEnded;
            btFail.IsVisible = !ProcData.IsEnded;
            BottomStack.IsVisible = !ProcData.IsSended;
            btAgree.IsVisible = !ProcData.IsEnded && OCPIProcModel.IsNeedAgree();
            btFinish.IsVisible = !ProcData.IsEnded && !btAgree.IsVisible;
            ParentDlg.DeliveryPage.EnableDisable(false);
        }
        /// <summary>
        /// Removes the process by GUID from the model, then exits the parent dialog with true.
        /// </summary>
        void OnYes(object sender, EventArgs e)
        {
            OCPIProcModel.OCPIModel.DeleteProc(ProcData.GUID);
            ParentDlg.Exit(true);
        }

        void OnHeader(object sender, EventArgs e)
        {
            if (ProcData.IsCanceled)
                MessageBox.Show("Заказ отменен!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            else if (_infoDlg == null)
            {
                _infoDlg = new OCPIInfoDlg(this);
                Navigation.PushModalAsync(_infoDlg);
            }
        }
        /// <summary>
        /// Repeats the agree and finish visibility rules from EnableDisable.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            btAgree.IsVisible = !ProcData.IsEnded && OCPIProcModel.IsNeedAgree();
            btFinish.IsVisible = !ProcData.IsEnded && !btAgree.IsVisible;
        }

        public void CloseInfoDlg()
        {
            if (_infoDlg != null)
            {
                Navigation.PopModalAsync();
                _infoDlg = null;
            }
        }
        /// <summary>
        /// Only checks IsBusy and never sets it, so an open cancel question from OnFail blocks this
        /// handler.
        /// </summary>
        void OnAgree(object sender, EventArgs e)
        {
            if (IsBusy)
                return;
            if (!OCPIProcModel.IsCanAgree())
            {
                MessageBox.Show("Согласование запрещено. В заказе не собрано ни одной позиции. Отменить заказ?",
                    "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Question, (sndr1, ev1) =>
                 {
                     if (ev1 == DialogResult.Yes)
                         CloseProc(false, true);
                 });
            }
            else if (_agreeDlg == null)
            {
                // The callback closes the order with agreement only when ev1 is true, pops the
                // dialog either way, and clears the field so it can open again.
                _agreeDlg = new OCPIAgreeDlg(ParentDlg.SpecPage, (sndr1, ev1) =>
                {
                    if (ev1)
                        CloseProc(true, false);
                    Navigation.PopModalAsync();
                    _agreeDlg = null;
                });
                Navigation.PushModalAsync(_agreeDlg);
            }
        }
        void OnFail(object sender, EventArgs e)
        {
            if (IsBusy)
                return;
            // IsBusy stays set until the question is answered, so taps on fail or agree while it
            // is open are ignored.
            IsBusy = true;
            MessageBox.Show(
                $"Вы действительно хотите отменить заказ? Заказ от клиента \"{ProcData.DocID}\" будет заблокирован.",
                "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Question, (sndr1, ev1) =>
                {
                    if (ev1 == DialogResult.Yes)
                        CloseProc(false, true);
                    IsBusy = false;
                });
        }
    }
}
