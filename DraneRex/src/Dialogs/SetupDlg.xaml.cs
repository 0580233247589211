/*
 * Shows the terminal's current settings as rows with comment texts and opens a modal dialog for
 * each one that can be changed. Each such dialog is popped by its own handler, after which the
 * row's text is refreshed. Choosing the server opens no dialog here: it ends the page with true,
 * while Back ends it with false, both through Exit.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using DraneRex.Controls;
using DraneRex.Core;
using DraneRex.Droid;

namespace DraneRex.Dialogs
{
    /// <summary>
    /// Настройки терминала: сервер приложений и место хранения, УТМ ЕГАИС, префикс терминала,
    /// журнал событий, сведения о лицензии и версии. Обработчик выхода получает true, если
    /// выбрана смена сервера (её выполняет вызывающий).
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SetupDlg : ContentPage
    {
        MainModel _model;
        EventHandler<bool> _onExitHandler;

        public SetupDlg(MainModel model, EventHandler<bool> onExitHandler)
        {
            _model = model;
            _onExitHandler = onExitHandler;
            InitializeComponent();

            BodyStack.BackgroundColor = BaseControl.BackGroundColor;
            // Сервер не нужен в режиме работы с файлами, файлы обмена - только в нём
            ciServer.IsVisible = !MainActivity.Instance.IsFileWork;
            // The files row is the opposite of the server row, so exactly one of the two is shown.
            ciFiles.IsVisible = MainActivity.Instance.IsFileWork;
            ciServer.CommentText = $"{model.UserData.Host}: {model.UserData.Database}, {model.UserData.LocName}";
            ShowUTM();
            ciPrefix.CommentText = UserSettings.GetPrefix();
            ciLic.CommentText = model.Lic.LicInfoFull;
            ciVersion.CommentText = model.GetVersionTxt();
        }

        void ShowUTM()
        {
            string ip, port;
            UserSettings.GetUTM(out ip, out port);
            // With no IP stored the row stays empty; otherwise it reads as the IP, a colon, then
            // the port.
            ciUTM.CommentText = string.IsNullOrEmpty(ip) ? string.Empty : ip + ":" + port;
        }

        void OnServer(object sender, EventArgs e)
        {
            Exit(true);
        }

        void OnUTM(object sender, EventArgs e)
        {
            // The result is not used: after the dialog is popped, ShowUTM rebuilds the row from
            // the stored settings.
            Navigation.PushModalAsync(new SelectUTMDlg(string.Empty, (sndr, result) =>
            {
                Navigation.PopModalAsync();
                ShowUTM();
            }));
        }

        void OnPrefix(object sender, EventArgs e)
        {
            Navigation.PushModalAsync(new SelectPrefixDlg((sndr, prefix) =>
            {
                Navigation.PopModalAsync();
                // The row shows the prefix the dialog hands back, not one reread from the
                // settings.
                ciPrefix.CommentText = prefix;
            }));
        }

        void OnFiles(object sender, EventArgs e)
        {
            Navigation.PushModalAsync(new FileSettingsDlg((sndr, ev) => Navigation.PopModalAsync()));
        }

        void OnLog(object sender, EventArgs e)
        {
            Navigation.PushModalAsync(new ShowLogDlg(this, (sndr, ev) => Navigation.PopModalAsync()));
        }

        void OnBack(object sender, EventArgs e)
        {
            Exit(false);
        }

        protected override bool OnBackButtonPressed()
        {
            Exit(false);
            return true;
        }

        void Exit(bool isServer)
        {
            if (_onExitHandler != null)
            {
                // The handler runs first and is cleared afterwards, so once it has returned,
                // further calls of Exit do nothing.
                _onExitHandler(this, isServer);
                _onExitHandler = null;
            }
        }
    }
}
