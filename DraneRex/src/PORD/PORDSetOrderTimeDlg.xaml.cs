/*
 * Shows a date picker and a time picker and returns the chosen value through the exit handler. The
 * pickers start from the given value, or from the current moment when that value is
 * DateTime.MinValue. OK builds a new value from the pickers. Cancel and the back button return the
 * value held at construction. The handler always gets a null sender, and the page does not
 * navigate away itself.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.PORD
{
    /// <summary>
    /// Диалог установки даты и времени предзаказа
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PORDSetOrderTimeDlg : ContentPage
    {
        /// <summary>
        /// Действие при выходе из диалога
        /// </summary>
        private EventHandler<DateTime> _onExitHandler;

        /// <summary>
        /// Выбранные дата и время
        /// </summary>
        private DateTime _dateTime;

        public PORDSetOrderTimeDlg(DateTime dateTime, EventHandler<DateTime> onExitHandler)
        {
            _dateTime = dateTime;
            _onExitHandler = onExitHandler;
            // The pickers dpDate and dpTime are created from the XAML here, so this call must come
            // before they are set below.
            InitializeComponent();

            if (_dateTime != DateTime.MinValue)
            {
                dpDate.Date = _dateTime;
                // Seconds are dropped, so 14:35:50 shows as 14:35.
                dpTime.Time = new TimeSpan(_dateTime.Hour, _dateTime.Minute, 0);
                return;
            }

            // Если дата не задана - подставляем текущую
            DateTime now = DateTime.Now;
            dpDate.Date = now;
            dpTime.Time = new TimeSpan(now.Hour, now.Minute, 0);
        }

        private void OnOK(object sender, EventArgs e)
        {
            DateTime date = dpDate.Date;
            TimeSpan time = dpTime.Time;
            // The day from dpDate and the hours and minutes from dpTime are joined with zero
            // seconds, so a picked day with time 09:05 gives that day at 09:05:00.
            _dateTime = new DateTime(date.Year, date.Month, date.Day, time.Hours, time.Minutes, 0);
            _onExitHandler.Invoke(null, _dateTime);
        }

        private void OnSelectDate(object sender, EventArgs e)
        {
        }

        private void OnSelectTime(object sender, EventArgs e)
        {
        }

        private void OnCancel(object sender, EventArgs e)
        {
            // The pickers are ignored, so an unset value (DateTime.MinValue) comes back unset even
            // though the pickers showed the current time.
            _onExitHandler.Invoke(null, _dateTime);
        }

        protected override bool OnBackButtonPressed()
        {
            _onExitHandler.Invoke(null, _dateTime);
            // Returning true marks the back press as handled, so Xamarin.Forms does not pop the
            // page by itself.
            return true;
        }
    }
}
