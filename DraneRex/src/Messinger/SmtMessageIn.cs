using System;

namespace DraneRex.Messinger
{
    /// <summary>
    /// Входящее сообщение с сервера приложений (порядок параметров конструктора - порядок полей
    /// ответа MessageBO.GetMessages)
    /// </summary>
    public class SmtMessageIn
    {
        /// <summary>Номер сообщения на сервере</summary>
        public int ID { get; }
        /// <summary>Отправитель (сотрудник или должность)</summary>
        public string Employee { get; }
        public DateTime MessageTime { get; }
        public string Message { get; }

        public SmtMessageIn(int id, string employee, DateTime messageTime, string message)
        {
            ID = id;
            Employee = employee;
            MessageTime = messageTime;
            Message = message;
        }
    }

    /// <summary>
    /// Входящее сообщение в БД терминала (STMessagesIn); ID - номер строки
    /// </summary>
    public class Smt_MessageIn
    {
        public long ID { get; set; }
        public string Employee { get; set; }
        public DateTime MessageTime { get; set; }
        public string IsReaded { get; set; }
        public string Message { get; set; }
    }

    /// <summary>
    /// Отправленное сообщение в БД терминала (STMessagesOut)
    /// </summary>
    public class Smt_MessageOut
    {
        public string Employee { get; set; }
        public DateTime MessageTime { get; set; }
        public string Message { get; set; }
    }
}
