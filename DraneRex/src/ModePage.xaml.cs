/*
 * Main menu page. The constructor sets the tile images and creates MainModel and then
 * MessingerModel, which depends on it. The first OnAppearing starts a 30-second message poll,
 * then, unless the app is in file mode, asks for a server or logs in. A successful login goes
 * through an optional update step to OnConnected. While a dialog, sub page or process start is
 * running, the tiles are switched off by SetTilesEnabled(false); completion callbacks restore them
 * through EnableDisable, which applies server rights, the license and connection state.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using DraneRex.Controls;
using DraneRex.Core;
using DraneRex.Dialogs;
using DraneRex.Droid;
using DraneRex.Messinger;
using DraneRex.Objects;
using DraneRex.Server;

namespace DraneRex
{
    /// <summary>
    /// Главное меню: режимы работы, доступные пользователю (права сервера и лицензия), подменю
    /// режимов, сообщения, настройки и выход. Перед работой - выбор сервера и вход пользователя.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ModePage : ContentPage
    {
        /// <summary>
        /// Период опроса новых сообщений, секунд
        /// </summary>
        const int MESSAGE_PERIOD = 30;

        /// <summary>
        /// Открытое подменю режимов
        /// </summary>
        ContentPage _subPage;
        /// <summary>
        /// OnAppearing can run again whenever the page shows; this flag limits the timer and the
        /// login flow to the first time, while ShowInfo still refreshes every time.
        /// </summary>
        bool _isStarted;
        /// <summary>
        /// Set on the UI thread and cleared by the worker task, so at most one server poll is in
        /// flight.
        /// </summary>
        bool _isReceiving;
        MessingerModel _messinger;

        public MainModel MainModel { get; private set; }

        public ModePage()
        {
            InitializeComponent();

            BodyStack.BackgroundColor = BaseControl.BackGroundColor;
            BottomStack.BackgroundColor = BaseControl.BtDisableColor;

            // Each tile gets a pair of image names; the messenger tile uses the same image for
            // both entries.
            ciInventory.PathImage = new[] { "INVT.png", "INVT_D.png" };
            ciINVTF.PathImage = new[] { "INVT.png", "INVT_D.png" };
            ciReceive.PathImage = new[] { "ORCV.png", "ORCV_D.png" };
            ciShipping.PathImage = new[] { "ORSH.png", "ORSH_D.png" };
            ciCounting.PathImage = new[] { "WIWO.png", "WIWO_D.png" };
            ciPicking.PathImage = new[] { "OCPI.png", "OCPI_D.png" };
            ciControl.PathImage = new[] { "PCTR.png", "PCTR_D.png" };
            ciRALLEMEX.PathImage = new[] { "RALLEMEX.png", "RALLEMEX_D.png" };
            ciGHLP.PathImage = new[] { "GHLP.png", "GHLP_D.png" };
            ciDISC.PathImage = new[] { "DISC.png", "DISC_D.png" };
            ciORDZ.PathImage = new[] { "ORDZ.png", "ORDZ_D.png" };
            ciPORD.PathImage = new[] { "PORD.png", "PORD_D.png" };
            ciMessinger.PathImage = new[] { "Message.png", "Message.png" };

            MainModel = new MainModel(this);
            _messinger = new MessingerModel(MainModel);
            // Run before any login, so session-based tiles start disabled.
            EnableDisable();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            ShowInfo();
            if (_isStarted)
                return;
            _isStarted = true;
            // Returning true keeps the timer repeating; ReceiveMessages itself skips ticks while
            // there is no connection.
            Device.StartTimer(TimeSpan.FromSeconds(MESSAGE_PERIOD), () =>
            {
                ReceiveMessages();
                return true;
            });
            // В режиме работы с файлами сервер не нужен
            if (MainActivity.Instance.IsFileWork)
                return;
            // При первом запуске сначала задаётся сервер приложений и место хранения
            if (string.IsNullOrEmpty(MainModel.UserData.Host) || string.IsNullOrEmpty(MainModel.UserData.Database))
                SelectServer();
            else
                Login();
        }

        #region Сессия
        /// <summary>
        /// Выбор сервера приложений, базы данных и места хранения, затем вход пользователя
        /// </summary>
        void SelectServer()
        {
            SelectServerDlg dlg = null;
            // The dialog edits the value returned by UserData.Copy(); the fields are written back
            // to the current data only when a non-null result comes back, and null means the
            // dialog was cancelled.
            dlg = new SelectServerDlg(MainModel.UserData.Copy(), (sndr, userData) =>
            {
                Navigation.PopModalAsync();
                dlg = null;
                if (userData == null)
                    return;
                RegisterUserData cur = MainModel.UserData;
                // Другой сервер, база или место хранения - сессия начинается заново
                if (cur.Host != userData.Host || cur.Port != userData.Port || cur.Database != userData.Database || cur.LocationId != userData.LocationId)
                {
                    MainModel.IsConnected = false;
                    TerminalNetConnector.CloseHost();
                }
                cur.Host = userData.Host;
                cur.Port = userData.Port;
                cur.Database = userData.Database;
                cur.LocationId = userData.LocationId;
                cur.LocName = userData.LocName;
                ShowInfo();
                // Login follows even when nothing changed, so confirming the same server still
                // re-enters the user.
                Login();
            });
            Navigation.PushModalAsync(dlg);
        }

        /// <summary>
        /// Вход пользователя: соединение с сервером приложений, регистрация, проверка обновления
        /// </summary>
        void Login()
        {
            LoginDlg dlg = null;
            dlg = new LoginDlg(MainModel, (sndr, result) =>
            {
                // Retry leads back to server selection; any result other than OK closes the dialog
                // and leaves the user logged out.
                if (result == DialogResult.Retry)
                {
                    Navigation.PopModalAsync();
                    SelectServer();
                    return;
                }
                if (result != DialogResult.OK)
                {
                    Navigation.PopModalAsync();
                    return;
                }
                MainModel.ConnectLoginServer(false, true, (sndr1, ev) =>
                {
                    // Item1 carries an error text. On error the login dialog is not popped, so the
                    // user can try again.
                    if (!string.IsNullOrEmpty(ev.Item1))
                    {
                        // Окно входа остаётся для повторной попытки
                        MainModel.IsConnected = false;
                        MessageBox.Show(ev.Item1, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }
                    Navigation.PopModalAsync();
                    dlg = null;
                    if (ev.Item2)
                    {
                        // Найдено обновление: после его проверки (установки) соединение завершается
                        MainModel.GetLastVersionSRV((sndr2, ev2) =>
                        {
                            MainModel.ConnectLoginServer(true, false, (sndr3, ev3) =>
                            {
                                if (!string.IsNullOrEmpty(ev3.Item1))
                                    MessageBox.Show(ev3.Item1, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                OnConnected();
                            });
                        });
                    }
                    else
                        OnConnected();
                });
            });
            Navigation.PushModalAsync(dlg);
        }

        /// <summary>
        /// После входа: незавершённые данные процессов предлагается продолжить
        /// </summary>
        void OnConnected()
        {
            ShowInfo();
            EnableDisable();
            // Tiles stay off until TryStartProcess reports back; empty codes are passed because no
            // particular process was chosen.
            SetTilesEnabled(false);
            MainModel.TryStartProcess(string.Empty, string.Empty, (sndr, ev) => EnableDisable());
        }

        void ShowInfo()
        {
            SMVersion.Text = MainModel.GetVersionTxt();
            // File mode shows no location; otherwise the store name is shown, with the database
            // and user appended only once a login is set.
            LocInfo.Text = MainActivity.Instance.IsFileWork ? string.Empty
                : MainModel.NameStore + (string.IsNullOrEmpty(MainModel.UserData.Login) ? string.Empty : "; " + MainModel.BDAndUser);
            ShowMessInfo();
        }
        #endregion

        #region Режимы
        /// <summary>
        /// Доступность режимов по правам пользователя и лицензии
        /// </summary>
        public void EnableDisable()
        {
            // In file mode isServer is false, so among the tiles only ciINVTF can be enabled; each
            // server tile needs any one of its listed rights.
            bool isServer = !MainActivity.Instance.IsFileWork;
            MainModel mm = MainModel;
            ciInventory.IsEnabled = isServer && (mm.IsRight(SmtRights.INVT, "INVT") || mm.IsRight(SmtRights.OINV, "OINV"));
            // Always enabled in file mode; in server mode it needs the INVT right.
            ciINVTF.IsEnabled = mm.IsRight(SmtRights.INVT, "INVT") || !isServer;
            ciReceive.IsEnabled = isServer && (mm.IsRight(SmtRights.ORCV, "ORCV") || mm.IsRight(SmtRights.IWFR, "IWFR"));
            ciShipping.IsEnabled = isServer && (mm.IsRight(SmtRights.ORSH, "ORSH") || mm.IsRight(SmtRights.IWTO, "IWTO"));
            ciCounting.IsEnabled = isServer && (mm.IsRight(SmtRights.WIWO, "WIWO") || mm.IsRight(SmtRights.ALCC, "ALCC")
                                                || mm.IsRight(SmtRights.MARK, "MARK"));
            ciPicking.IsEnabled = isServer && (mm.IsRight(SmtRights.OCPI, "OCPI") || mm.IsRight(SmtRights.SWPI, "SWPI"));
            ciControl.IsEnabled = isServer && mm.IsRight(SmtRights.PCTR, "PCTR");
            // У этих режимов нет своего права на сервере: их разрешает лицензия
            bool isSession = isServer && !string.IsNullOrEmpty(mm.UserData.Login);
            ciRALLEMEX.IsEnabled = isSession && mm.Lic.IsNotForbiddenProc("RALLEMEX");
            ciGHLP.IsEnabled = isSession && mm.Lic.IsNotForbiddenProc("GHLP");
            ciDISC.IsEnabled = isSession && mm.Lic.IsNotForbiddenProc("DISC");
            ciORDZ.IsEnabled = isSession && mm.Lic.IsNotForbiddenProc("ORDZ");
            ciPORD.IsEnabled = isSession && mm.Lic.IsNotForbiddenProc("PORD");
            // The messenger also needs a live connection, because MainModel.IsConnected is cleared
            // on a server change or a failed login.
            ciMessinger.IsEnabled = isServer && mm.IsConnected;
            btSetup.IsEnabled = true;
            btQuit.IsEnabled = true;
        }

        void SetTilesEnabled(bool isEnabled)
        {
            // Only CtrlInf tiles in BodyStack and the two buttons are switched. The shown callers
            // restore them through EnableDisable, not with true, so rights apply again.
            foreach (var ci in BodyStack.Children.OfType<CtrlInf>())
                ci.IsEnabled = isEnabled;
            btSetup.IsEnabled = isEnabled;
            btQuit.IsEnabled = isEnabled;
        }

        public void SelectProcess(ProcessTypes procType)
        {
            SelectProcess(procType, string.Empty);
        }

        /// <summary>
        /// Запуск процесса: сначала предлагается продолжить или удалить данные другого процесса
        /// </summary>
        public void SelectProcess(ProcessTypes procType, string barcode)
        {
            SetTilesEnabled(false);
            EventHandler onSelect = (sndr, ev) => EnableDisable();
            // INVTF starts through StartINVTF, and the barcode is not used for it.
            if (procType == ProcessTypes.INVTF)
            {
                MainModel.StartINVTF(true, false, onSelect);
                return;
            }
            string code = procType.ToString();
            // Paired modes share one process code: IWFR gives "ORCV_IWFR" and IWTO gives
            // "ORSH_IWTO". Other modes use the enum name, e.g. GHLP gives "GHLP".
            if (procType == ProcessTypes.ORCV || procType == ProcessTypes.IWFR)
                code = "ORCV_IWFR";
            else if (procType == ProcessTypes.ORSH || procType == ProcessTypes.IWTO)
                code = "ORSH_IWTO";
            MainModel.TryStartProcess(code, barcode, onSelect);
        }

        void OpenSubPage(ContentPage page)
        {
            SetTilesEnabled(false);
            // Remembered so CloseSubPage pops only while a sub page is open; a second close call
            // does nothing.
            _subPage = page;
            Navigation.PushModalAsync(page);
        }

        void CloseSubPage()
        {
            if (_subPage == null)
                return;
            _subPage = null;
            Navigation.PopModalAsync();
            EnableDisable();
        }

        /// <summary>
        /// Every sub page closes the same way, whichever page calls it.
        /// </summary>
        public void CloseInventoryPage() { CloseSubPage(); }
        public void CloseReceivingPage() { CloseSubPage(); }
        public void CloseCountingPage() { CloseSubPage(); }
        public void ClosePickingPage() { CloseSubPage(); }
        public void CloseControlPage() { CloseSubPage(); }

        void OnInventory(object sender, EventArgs e) { OpenSubPage(new MainInventoryPage(this)); }
        void OnReceive(object sender, EventArgs e) { OpenSubPage(new MainReceivePage(this)); }
        void OnCounting(object sender, EventArgs e) { OpenSubPage(new MainCountingPage(this)); }
        void OnPicking(object sender, EventArgs e) { OpenSubPage(new MainPickingPage(this)); }
        void OnControl(object sender, EventArgs e) { OpenSubPage(new MainControlPage(this)); }

        void OnINVTF(object sender, EventArgs e) { SelectProcess(ProcessTypes.INVTF); }
        /// <summary>
        /// Only ORSH is passed here; IWTO is reached through the shared "ORSH_IWTO" code.
        /// </summary>
        void OnShipping(object sender, EventArgs e) { SelectProcess(ProcessTypes.ORSH); }
        void OnRALLEMEX(object sender, EventArgs e) { SelectProcess(ProcessTypes.RALLEMEX); }
        void OnGHLP(object sender, EventArgs e) { SelectProcess(ProcessTypes.GHLP); }
        void OnDISC(object sender, EventArgs e) { SelectProcess(ProcessTypes.DISC); }
        void OnORDZ(object sender, EventArgs e) { SelectProcess(ProcessTypes.ORDZ); }
        void OnPORD(object sender, EventArgs e) { SelectProcess(ProcessTypes.PORD); }
        #endregion

        #region Сообщения
        void OnMessinger(object sender, EventArgs e)
        {
            MessingerDlg dlg = null;
            // Opened with an empty string; on close the unread counter on the tile is refreshed.
            dlg = new MessingerDlg(MainModel, string.Empty, (sndr, ev) =>
            {
                Navigation.PopModalAsync();
                dlg = null;
                ShowMessInfo();
            });
            Navigation.PushModalAsync(dlg);
        }

        /// <summary>
        /// Опрос сервера о новых сообщениях: они сохраняются и передаются открытому окну сообщений
        /// </summary>
        void ReceiveMessages()
        {
            // Skips the tick while a previous poll is still running or there is no connection.
            if (_isReceiving || !MainModel.IsConnected)
                return;
            _isReceiving = true;
            Task.Run(() =>
            {
                try
                {
                    // The server call runs off the UI thread; saving messages and updating the
                    // tile are queued back to the main thread.
                    var messages = _messinger.ReceiveMessagesSRV();
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        foreach (var mess in messages)
                            MainModel.ReadMessage(mess);
                        ShowMessInfo();
                    });
                }
                catch (Exception ex)
                {
                    // Failures are only logged; the next timer tick tries again.
                    ErrorHandler.LogException(new BaseException(ex, "Ошибка получения сообщений"));
                }
                finally
                {
                    // Runs once the main-thread work has been queued, not once it has finished, so
                    // the flag can clear before the received messages are processed.
                    _isReceiving = false;
                }
            });
        }

        void ShowMessInfo()
        {
            // Sums unread counts over the staff list; for example, 2 and 3 show "Непрочитанных:
            // 5", and zero clears the caption.
            int count = MainModel.GetStaffNotSendedMess().Sum(x => x.CountUnreaded);
            ciMessinger.CommentText = count > 0 ? $"Непрочитанных: {count}" : string.Empty;
        }
        #endregion

        #region Настройки и выход
        void OnSetup(object sender, EventArgs e)
        {
            SetupDlg dlg = null;
            dlg = new SetupDlg(MainModel, (sndr, isServer) =>
            {
                Navigation.PopModalAsync();
                dlg = null;
                // A true result from the setup dialog means the server or location is to be
                // changed.
                if (isServer)
                    ChangeLocation();
            });
            Navigation.PushModalAsync(dlg);
        }

        /// <summary>
        /// Кнопка "Назад" главного меню - как "Выход"
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            // Returning true keeps the system from closing the page itself; QuitDlg decides what
            // happens.
            OnQuit(this, EventArgs.Empty);
            return true;
        }

        void OnQuit(object sender, EventArgs e)
        {
            QuitDlg dlg = null;
            dlg = new QuitDlg(MainModel, (sndr, result) =>
            {
                Navigation.PopModalAsync();
                dlg = null;
                // OK closes the host connection and finishes the activity; Retry changes location;
                // any other result just returns to the menu.
                if (result == DialogResult.OK)
                {
                    TerminalNetConnector.CloseHost();
                    MainActivity.Instance.Finish();
                }
                else if (result == DialogResult.Retry)
                    ChangeLocation();
            });
            Navigation.PushModalAsync(dlg);
        }

        /// <summary>
        /// Смена сервера или места хранения: данные процессов прежнего места хранения удаляются
        /// </summary>
        void ChangeLocation()
        {
            string procName;
            // Without leftover process data, server selection opens directly; otherwise the user
            // must confirm first.
            if (!MainModel.IsPersistOldProcData(out procName))
            {
                SelectServer();
                return;
            }
            MessageBox.Show($"На терминале есть данные процесса \"{procName}\". При смене места хранения данные всех процессов будут удалены. Продолжить?",
                "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Question, (sndr, ev) =>
                {
                    if (ev != DialogResult.Yes)
                        return;
                    // Data is deleted before the server dialog opens, so cancelling that dialog
                    // afterwards does not bring it back.
                    MainModel.DeleteAllOldProcData();
                    SelectServer();
                });
        }
        #endregion
    }
}
