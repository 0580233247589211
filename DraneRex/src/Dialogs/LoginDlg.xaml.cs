/*
 * Collects the login and password for the application server, offering earlier users as choices.
 * OK writes both straight into the model's UserData before reporting; the dialog stays open until
 * the caller closes it.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.Dialogs
{
    /// <summary>
    /// Вход пользователя на сервер приложений: пользователь (из ранее входивших или новый) и
    /// пароль. OK - данные заданы (окно закрывает вызывающий после соединения), Retry - смена
    /// сервера, Cancel - отказ.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoginDlg : ContentPage
    {
        MainModel _model;
        EventHandler<DialogResult> _onResultHandler;

        public LoginDlg(MainModel model, EventHandler<DialogResult> onResultHandler)
        {
            _model = model;
            _onResultHandler = onResultHandler;
            InitializeComponent();

            ServerInfo.Text = $"{model.UserData.Host}, {model.UserData.Database}\n{model.UserData.LocName}";
            LoginEB.SetVariants(model.UsersList, "Выбор пользователя");
            LoginEB.Text = model.UserData.Login;
        }

        void OnOK(object sender, EventArgs e)
        {
            // Whitespace around the chosen or typed login is dropped; the password is stored
            // exactly as typed.
            string login = LoginEB.Text.Trim();
            if (string.IsNullOrEmpty(login))
            {
                MessageBox.Show("Не задан пользователь", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            _model.UserData.Login = login;
            _model.UserData.Password = PasswordEB.Text;
            _onResultHandler(this, DialogResult.OK);
        }

        void OnServer(object sender, EventArgs e)
        {
            // Retry and Cancel leave UserData as it was; only OK writes the login and password.
            _onResultHandler(this, DialogResult.Retry);
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true keeps the system from popping the page, so closing it is left to the
            // handler.
            _onResultHandler(this, DialogResult.Cancel);
            return true;
        }
    }
}
