/*
 * Keeps terminal messages in the local database and exchanges them with the server's MessageBO. An
 * outgoing message is stored first and then sent in a modal background task. Incoming messages are
 * fetched from a saved number onward, inserted as unread, and the number moves past the highest ID
 * received. Local rows are keyed by the employee's name, while the send passes the employee's ID.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using DraneRex.Core;
using DraneRex.Dialogs;
using DraneRex.Server;

namespace DraneRex.Messinger
{
    /// <summary>
    /// Сообщения терминала: переписка в БД терминала (STMessagesIn, STMessagesOut) и обмен с
    /// сервером приложений (MessageBO). Сотрудник в переписке задан именем.
    /// </summary>
    public class MessingerModel
    {
        const string BO = "MessageBO";

        MainModel _model;

        public MessingerModel(MainModel model)
        {
            _model = model;
        }

        /// <summary>
        /// Сохранение отправленного сообщения и его отправка на сервер
        /// </summary>
        public void AddMessageOUTDB(Smt_Message mess, Smt_Staff staff)
        {
            using (SQLiteConn conn = new SQLiteConn(_model.DB.DBPath))
            {
                // The local row is written before the send, so it stays in the conversation even
                // when the server call fails.
                conn.Execute("INSERT INTO STMessagesOut (Employee, MessageTime, Message) VALUES (?, ?, ?)", staff.Name, mess.Time, mess.Text);
            }
            ModalWorker.Run<object, object[]>("Отправка сообщения", null, (sndr, ev) =>
            {
                ev.Result = TerminalNetConnector.ExecuteBO(BO, "SendMessage", new Type[] { typeof(bool) },
                    staff.ID, staff.IsOffice, mess.Text, mess.Time);
            },
            (sndr, ev) =>
            {
                // A failed send is only reported; the stored message is kept.
                if (ev.Error != null)
                    ErrorHandler.Report(new Exception("Ошибка отправки сообщения", ev.Error));
            });
        }

        public List<Smt_MessageOut> GetMessagesOUTDB(Smt_Staff staff)
        {
            using (SQLiteConn conn = new SQLiteConn(_model.DB.DBPath))
            {
                // All outgoing messages to this employee, oldest first.
                return conn.Query<Smt_MessageOut>("SELECT Employee, MessageTime, Message FROM STMessagesOut WHERE Employee = ? ORDER BY MessageTime", staff.Name);
            }
        }

        /// <summary>
        /// Входящие сообщения сотрудника, полученные после строки lastId
        /// </summary>
        public List<Smt_MessageIn> GetMessagesINDB(Smt_Staff staff, long lastId)
        {
            // No employee gives an empty list without opening the database.
            if (staff == null)
                return new List<Smt_MessageIn>();
            using (SQLiteConn conn = new SQLiteConn(_model.DB.DBPath))
            {
                // The rowid serves as the ID, so a caller passes the last ID it has to get only
                // newer rows: lastId 0 reads all, lastId 7 reads rows after 7.
                return conn.Query<Smt_MessageIn>("SELECT rowid AS ID, Employee, MessageTime, IsReaded, Message FROM STMessagesIn " +
                                                 "WHERE Employee = ? AND rowid > ? ORDER BY rowid", staff.Name, lastId);
            }
        }

        public void SetMessageReaded(Smt_Staff staff)
        {
            if (staff == null)
                return;
            using (SQLiteConn conn = new SQLiteConn(_model.DB.DBPath))
            {
                // Marks every incoming message of the employee as read, stored as the text 'TRUE'.
                conn.Execute("UPDATE STMessagesIn SET IsReaded = 'TRUE' WHERE Employee = ?", staff.Name);
            }
        }

        /// <summary>
        /// Новые сообщения с сервера: сохраняются непрочитанными, следующий запрос начинается
        /// с номера после последнего полученного
        /// </summary>
        public List<SmtMessageIn> ReceiveMessagesSRV()
        {
            // Asks only for messages numbered from the saved minimum onward.
            object[] res = TerminalNetConnector.ExecuteBO(BO, "GetMessages", false, new Type[] { typeof(SmtMessageIn[]) },
                UserSettings.Messinger.GetMinNumMessageIn());
            // A null result or a value that is not a message array becomes an empty list.
            var messages = new List<SmtMessageIn>(res?[0] as SmtMessageIn[] ?? new SmtMessageIn[0]);
            // With nothing received the database and the saved number stay as they were.
            if (messages.Count == 0)
                return messages;
            using (SQLiteConn conn = new SQLiteConn(_model.DB.DBPath))
            {
                foreach (var mess in messages)
                    conn.Execute("INSERT INTO STMessagesIn (Employee, MessageTime, IsReaded, Message) VALUES (?, ?, 'FALSE', ?)",
                                 mess.Employee, mess.MessageTime, mess.Message);
            }
            // Received IDs 41 and 45 make the next request start at 46. Stored rows get their own
            // local rowid, not the server's ID.
            UserSettings.Messinger.SetMinNumMessageIn(messages.Max(x => x.ID) + 1);
            return messages;
        }
    }
}
