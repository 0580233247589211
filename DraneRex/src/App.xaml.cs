/*
 * Starts the app by initializing the notification manager obtained through DependencyService and
 * then showing a ModePage as the main page. If either step throws, the exception message appears
 * in a message box. Dismissing it opens a second box, and only when that one is dismissed is the
 * exception wrapped in a BaseException and logged.
 */
using DraneRex.Core;
using DraneRex.Dialogs;
using DraneRex.Messinger;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex
{
	public partial class App : Application
	{
        public App()
		{
			InitializeComponent();
            try
            {
                // Initialize runs before ModePage is built, so if it fails, MainPage is never
                // assigned and control goes straight to the catch.
                DependencyService.Get<INotificationManager>().Initialize();
                MainPage = new ModePage();
            }
            catch (Exception ex)
            {
                MessageBox.Show($"{ex.Message}", "Фатальная ошибка",
                    MessageBoxButtons.OK, MessageBoxIcon.Hand, delegate (object sndr, DialogResult ev)
                {
                    MessageBox.Show("Восстановление нормальной работы после данной ошибки невозможно.\nПрограмма будет закрыта", "Фатальная ошибка",
                        MessageBoxButtons.OK, MessageBoxIcon.Hand, delegate (object sndr1, DialogResult ev1) {
                            ErrorHandler.LogException(new BaseException(ex, "Аварийное завершение программы"));
                    });
                });
            }
        }

		protected override void OnStart()
		{
		}

		protected override void OnSleep()
		{
        }

		protected override void OnResume()
		{
		}
	}
}
