/*
 * Builds the list of correspondents for the messenger from the local SQLite database. For each
 * given staff entry it counts unread incoming messages and finds the latest incoming or outgoing
 * message time. It then shows the rows and reports the pick once through the handler.
 */
using System;
using System.Collections.Generic;
using DraneRex.Core;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.Messinger
{
    /// <summary>
    /// Выбор сотрудника (должности) для переписки: with unread messages marked and the time of
    /// the last message; isOnlyNotReaded lists only those who wrote and were not read yet. The
    /// handler gets the chosen staff, or null when the list is left.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelectStaffDlg : ContentPage
    {
        private EventHandler<Smt_Staff> _onSelectHandler;

        public SelectStaffDlg(MainModel model, SmtStaff[] staffs, bool isOffice, bool isOnlyNotReaded, EventHandler<Smt_Staff> onSelectHandler)
        {
            _onSelectHandler = onSelectHandler;
            InitializeComponent();
            Header.Text = isOnlyNotReaded ? "Непрочитанные сообщения" : (isOffice ? "Выберите должность" : "Выберите сотрудника");
            var rows = new List<Smt_Staff>();
            using (var conn = new SQLiteConn(model.DB.DBPath))
            {
                foreach (var staff in staffs)
                {
                    bool isNotReaded = conn.ExecuteScalar<int>("SELECT COUNT(*) FROM STMessagesIn WHERE Employee = ? AND IsReaded <> 'TRUE'", staff.Name) > 0;
                    // In unread-only mode, staff with nothing unread are dropped, so the list may
                    // end up empty and EmptyLB is shown.
                    if (isOnlyNotReaded && !isNotReaded)
                        continue;
                    var lastIn = conn.ExecuteScalar<DateTime?>("SELECT MAX(MessageTime) FROM STMessagesIn WHERE Employee = ?", staff.Name);
                    var lastOut = conn.ExecuteScalar<DateTime?>("SELECT MAX(MessageTime) FROM STMessagesOut WHERE Employee = ?", staff.Name);
                    // Takes the newer of the two maxima; for example, in 10:00 and out 10:05 gives
                    // 10:05. With no messages at all both are null and the result is
                    // DateTime.MinValue.
                    var last = new DateTime(Math.Max((lastIn ?? DateTime.MinValue).Ticks, (lastOut ?? DateTime.MinValue).Ticks));
                    rows.Add(new Smt_Staff(staff, isOffice, isNotReaded, last));
                }
            }
            StaffView.ItemsSource = rows;
            EmptyLB.IsVisible = rows.Count == 0;
        }

        private void OnSelectItem(object sender, SelectedItemChangedEventArgs e)
        {
            var staff = e.SelectedItem as Smt_Staff;
            if (staff != null)
                Close(staff);
        }

        protected override bool OnBackButtonPressed()
        {
            Close(null);
            return true;
        }

        private void Close(Smt_Staff staff)
        {
            // The handler is cleared before it is called, so a later selection or Back press does
            // nothing and the handler fires only once.
            if (_onSelectHandler != null)
            {
                var handler = _onSelectHandler;
                _onSelectHandler = null;
                handler(this, staff);
            }
        }
    }
}
