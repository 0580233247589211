using DraneRex.Objects;

namespace DraneRex.WIWO
{
    /// <summary>
    /// Операция произвольного подсчёта: системная операция (ID, Title) и, если выбрана,
    /// пользовательская операция сервера на её основе (UserOp).
    /// </summary>
    public class Smt_Operation
    {
        public int ID { get; set; }
        public string Title { get; set; } = string.Empty;
        public Smt_UserOp UserOp { get; set; }

        public int UserOpID { get { return UserOp == null ? -1 : UserOp.ID; } }
        public string UserOpName { get { return UserOp == null ? string.Empty : UserOp.Title; } }

        /// <summary>"Продажа . Розница" для пользовательской операции, иначе "Продажа"</summary>
        public string FullTitle { get { return UserOp == null ? Title : Title + " . " + UserOp.Title; } }
    }
}
