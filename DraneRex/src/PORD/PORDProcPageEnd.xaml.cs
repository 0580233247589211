/*
 * The page is the last step of order processing. SetModel binds a PORDProcModel and fills the info
 * rows from ProcData. EnableDisable then shows controls according to the IsEnded and IsSended
 * flags. Finishing checks the order time and positions, then closes the process. After that, Send
 * pushes the data to the server and offers a retry on failure, and once sent, Yes deletes the
 * local data and exits. SetModel must run before any handler, because every ProcData access goes
 * through PORDProcModel, which stays null until then.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraneRex.Core;
using DraneRex.Controls;

using DraneRex.Dialogs;


namespace DraneRex.PORD
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class PORDProcPageEnd : ContentPage
	{
        /// <summary>
        /// Kept while the info dialog is open so repeated taps reuse one instance; the dialog's
        /// callback clears it.
        /// </summary>
        PORDInfoDlg _infoDlg = null;
        PORDSetOrderTimeDlg _orderTimeDlg = null;

        // PORDModel
        public PORDModel PORDModel
        {
            // Throws NullReferenceException if SetModel has not yet assigned PORDProcModel.
            get { return PORDProcModel.PORDModel; }
        }
        public PORDProcDlg ParentDlg
        {
            // Assumes the page's Parent is a PORDProcDlg; any other host makes this cast throw
            // InvalidCastException.
            get { return (PORDProcDlg)Parent; }
        }

        Smt_PORDJob ProcData
        {
            get { return PORDModel.ProcData; }
        }

        // Форма обработки
        public PORDProcModel PORDProcModel { get; private set; }


        public PORDProcPageEnd()
		{
			InitializeComponent();

            InfoLayout.SetHeight3Lines();
        }

        public void SetModel(PORDProcModel model)
        {
            BodyStack.BackgroundColor = BaseControl.BtDisableColor;
            BodyStackEx.BackgroundColor = BaseControl.BtDisableColor;

            PORDProcModel = model;

            ciBD.CommentText = ProcData.DataBaseAndUser;
            ciStore.CommentText = ProcData.LocNameOut;
            ciProcTime.CommentText = ProcData.ProcTime;

            btOrderTime.CommentText = ProcData.OrderTimeStr;
            btOrderTime.CommentColor = ProcData.OrderTimeColor;

            ciOption1.CommentText = ProcData.OptionStr;

            // Визуализациия состояния
            EnableDisable();
        }
        private void OnFinish(object sender, EventArgs e)
        {

            // An ended process can only be sent to the server; SendProc_Completed inspects
            // IsSended to decide the outcome.
            if (ProcData.IsEnded)
            {
                // завершен и можно отправлять только на сервер
                PORDModel.SendProcessDataSRV(ProcData, false, new EventHandler(SendProc_Completed));
            }
            else
            {
                // DateTime.MinValue marks an unset order time, which blocks finishing.
                if (ProcData.OrderTime == DateTime.MinValue)
                {
                    // не заданы дата и время исполнения
                    MessageBox.Show("Не заданы дата и время исполнения заказа!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // GetOrderPos returns a string, and "0" means the order has no positions, so
                // closing needs the user's confirmation.
                if (PORDProcModel.GetOrderPos() == "0")
                {
                    MessageBox.Show("Отсутствуют записи в заказе.\n Завершить заказ?", "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Question, (sndr, ev) =>
                    {
                        if (ev == Dialogs.DialogResult.Yes)
                            CloseProc();
                    });
                }
                else
                    CloseProc();

            }
        }
        private void SendProc_Completed(object sender, EventArgs e)
        {
            // On failure the retry passes this same handler again, so retries repeat until the
            // send succeeds or the user declines; EnableDisable is skipped so the screen stays in
            // its unsent state.
            if (!ProcData.IsSended)
            {
                // Ошибка передачи

                MessageBox.Show("Ошибка передачи данных.\n Повторить передачу данных на сервер?", "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Question, (sndr, ev) =>
                {
                    if (ev == Dialogs.DialogResult.Yes)
                            PORDModel.SendProcessDataSRV(ProcData, false, new EventHandler(SendProc_Completed));
                });
                return;
            }

            EnableDisable();
        }

        private void CloseProc()
        {
            // CloseProc returns the end time. Both this page and the parent are refreshed because
            // IsEnded now changes which buttons they show.
            ProcData.EndTime = PORDProcModel.CloseProc();   
            EnableDisable();
            ParentDlg.EnableDisable();
        }

        private void OnExit(object sender, EventArgs e)
        {
            ParentDlg.Exit();
        }

        // Включить/отключить кнопки
        public void EnableDisable()
        {
            ciProcTime.CommentText = ProcData.ProcTime;

            // Кнопки снизу
            bool IsVisibleInfoLayout = (ProcData.IsSended || !ProcData.IsEnded);

            InfoLayout.IsVisible = IsVisibleInfoLayout;                 // Информация
            InfoLayout.IsSendedProc = ProcData.IsSended;                // Обновление передача

            BottomStack.IsVisible = !ProcData.IsSended;                 // Прогресс
            // After a successful send the yes/no pair replaces the progress stack, and its Yes
            // handler deletes the local data.
            BottomStackYesNo.IsVisible = ProcData.IsSended;             // Да - Нет

            btFinish.IsVisible = !ProcData.IsEnded;
            btSend.IsVisible = ProcData.IsEnded;

            // Ended processes lock the order time and options, matching the early returns in
            // OnOrderTime and OnSetOption.
            btOrderTime.TypeView = ProcData.IsEnded ? TypeViewCtrlInf.Disable : TypeViewCtrlInf.Edit;
            ciOption1.TypeView = ProcData.IsEnded ? TypeViewCtrlInf.Disable : TypeViewCtrlInf.Edit;
        }

        private void OnYes(object sender, EventArgs e)
        {
            // Удалить
            try
            {
                ModalWorker.Run("Удаление данных", null, (sndr, ev1) =>
                {
                    PORDProcModel.PORDModel.DeleteProcDB();
                    // Exit(true) runs only after DeleteProcDB returns inside the worker lambda.
                    ParentDlg.Exit(true);

                }, (sndr, ev) =>
                { });
            }
            catch (Exception ex)
            {
                ErrorHandler.Report(new Exception("Ошибка удаления данных", ex));
            }
        }

        private void OnOrder(object sender, EventArgs e)
        {
            // Информация
            if (_infoDlg == null)
            {
                _infoDlg = new PORDInfoDlg(this, (sndr, res) =>
                {
                    Navigation.PopModalAsync();
                    _infoDlg = null;

                });
            }

            Navigation.PushModalAsync(_infoDlg);
        }

        private void OnOrderTime(object sender, EventArgs e)
        {
            // время исполнения заказа
            if (ProcData.IsEnded)
                return;

            _orderTimeDlg = new PORDSetOrderTimeDlg(ProcData.OrderTime, (sndr, res) =>
            {
                Navigation.PopModalAsync();
                _orderTimeDlg = null;

                // The model and button text are updated only when the picked time differs from the
                // current one.
                if (res != ProcData.OrderTime)
                {
                    PORDModel.SetOrderTime(res);
                    ProcData.OrderTime = res;
                    btOrderTime.CommentText = ProcData.OrderTimeStr;
                }

            });
            Navigation.PushModalAsync(_orderTimeDlg);
        }

        private void OnSetOption(object sender, EventArgs e)
        {
            if (ProcData.IsEnded)
                return;

            PORDSettings dlg = null;
            dlg = new PORDSettings(PORDModel.ProcData, (sndr, res) =>
            {
                Navigation.PopModalAsync();
                dlg = null;
                // Index 0 of res holds the forwarding flag and index 1 the remain flag; the same
                // array is passed on to SetOrderSettings.
                ProcData.IsOrderForwarding = res[0];
                ProcData.IsRemain = res[1];
                ciOption1.CommentText = ProcData.OptionStr;
                PORDModel.SetOrderSettings(res);
            });
            Navigation.PushModalAsync(dlg);
        }
    }
}
