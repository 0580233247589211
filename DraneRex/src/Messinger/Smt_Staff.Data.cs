using System;

namespace DraneRex.Messinger
{
    /// <summary>
    /// Данные строки сотрудника (должности) в списке адресатов
    /// </summary>
    public partial class Smt_Staff
    {
        SmtStaff _staff;
        bool _selected;

        /// <summary>Должность (сообщения в офис), а не сотрудник</summary>
        public bool IsOffice { get; private set; }
        /// <summary>Есть непрочитанные сообщения от сотрудника</summary>
        public bool IsNotReaded { get; private set; }
        /// <summary>Время последнего сообщения</summary>
        public DateTime LastMessDate { get; private set; }
    }
}
