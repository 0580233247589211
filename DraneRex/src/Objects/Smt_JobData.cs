using System;
using System.Collections.Generic;

namespace DraneRex.Objects
{
    /// <summary>
    /// Data half of the job row (Smt_Job.cs holds the display half): the STJob* columns every
    /// process writes, and the lists the job is based on.
    /// </summary>
    public partial class Smt_Job
    {
        public int JobID { get; set; }
        public string GUID { get; set; } = string.Empty;
        /// <summary>DateTime.MinValue: не начат / не завершён / не отослан</summary>
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public DateTime SendTime { get; set; }
        public int LocID { get; set; }
        public string LocName { get; set; } = string.Empty;
        public string User { get; set; } = string.Empty;
        public string DataBase { get; set; } = string.Empty;
        /// <summary>Основание сессии (SmJobBase)</summary>
        public int JobBase { get; set; }
        public string PlanogrammaID { get; set; } = string.Empty;
        /// <summary>Состояние документа сессии (DocState), у процессов по документу</summary>
        public int DocState { get; set; }

        [SQLite.Ignore]
        public List<Smt_Classif> Classifs { get; set; }
        [SQLite.Ignore]
        public List<Smt_InventoryZone> InvZones { get; set; }
        [SQLite.Ignore]
        public List<Smt_PlanogrammaUnit> PgUnits { get; set; }
        /// <summary>Вложенные документы (фото) процесса; IsChecked - отослан</summary>
        [SQLite.Ignore]
        public List<ListItem> InsertedDocs { get; set; }
    }
}
