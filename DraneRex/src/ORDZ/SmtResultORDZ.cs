using System;
using System.Data.Common;

namespace DraneRex.ORDZ
{
    /// <summary>
    /// Result package for one job session: the store, session timing, the user, the job basis, and
    /// the scanned log and specification lines. Serializable so it can be stored or sent as a
    /// whole.
    /// </summary>
    [Serializable]
    public class SmtResultORDZ
    {
        private int _locID;
        private string _guid;
        private DateTime _startTime;
        private DateTime _endTime;
        private string _userLogin;
        private int _jobBase;
        private int[] _jobBaseIDs;
        private string _planogrammaID;
        private SmtLogORDZ[] _log;
        private SmtSpecORDZ[] _spec;
        private string _commentary;
        private string[] _docsCQ;
        /// <summary>
        /// Arrays are stored by reference, not copied. Changing them after construction changes
        /// what this result exposes.
        /// </summary>
        public SmtResultORDZ(int locID, string guid, DateTime startTime, DateTime endTime, string userLogin, int jobBase,
            int[] jobBaseIDs, string planogrammaID, SmtLogORDZ[] log, SmtSpecORDZ[] spec, string commentary, string[] docsCQ)
        {
            _locID = locID;
            _guid = guid;
            _startTime = startTime;
            _endTime = endTime;
            _userLogin = userLogin;
            _jobBase = jobBase;
            // Meaning of the IDs depends on jobBase; for example they may be zone, classifier or
            // document identifiers.
            _jobBaseIDs = jobBaseIDs;
            _log = log;
            _spec = spec;
            _planogrammaID = planogrammaID;
            _commentary = commentary;
            // The order document IDs are kept as strings and may be null when the job has no
            // documents.
            _docsCQ = docsCQ;
        }
        /// <summary>
        /// Ид.кодировки магазина
        /// </summary>
        public int LocID { get { return _locID; } }
        /// <summary>
        /// Глобальный идентификатор записи
        /// </summary>
        public string Guid { get { return _guid; } }
        /// <summary>
        /// Время начала проведения инвентаризации
        /// </summary>
        public DateTime StartTime { get { return _startTime; } }
        /// <summary>
        /// Время окончания проведения инвентаризации
        /// </summary>
        public DateTime EndTime { get { return _endTime; } }
        /// <summary>
        /// Лоин пользователя создавшего инвентаризациюв
        /// </summary>
        public string UserLogin { get { return _userLogin; } }
        /// <summary>
        /// Идентификафор базы
        /// </summary>
        public int JobBase { get { return _jobBase; } }
        /// <summary>
        /// Массив идентификаторов базы (зоны, классификации, ПгЕ, документы и т.п.)
        /// </summary>
        public int[] JobBaseIDs { get { return _jobBaseIDs; } }
        /// <summary>
        /// Идентификатор планограммы
        /// </summary>
        public string PlanogrammaID { get { return _planogrammaID; } }
        /// <summary>
        /// Данные протокола
        /// </summary>
        public SmtLogORDZ[] Log { get { return _log; } }
        /// <summary>
        /// Спецификация
        /// </summary>
        public SmtSpecORDZ[] Spec { get { return _spec; } }
        /// <summary>
        /// Комментарий
        /// </summary>
        public string Commentary { get { return _commentary; } }
        /// <summary>
        /// Массив идендификаторов заказов
        /// </summary>
        public string[] DocsCQ { get { return _docsCQ; } }
    }
}
