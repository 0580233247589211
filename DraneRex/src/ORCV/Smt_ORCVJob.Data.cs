using System;
using System.Collections.Generic;
using DraneRex.Objects;

namespace DraneRex.ORCV
{
    /// <summary>
    /// Поля сессии приёма по заказу (строка STJobORCV; Smt_ORCVJob.cs - вычисляемая часть): заказ или группа
    /// заказов, документ поставщика (накладная WE или УПД UI) и признаки приёма.
    /// </summary>
    public partial class Smt_ORCVJob
    {
        private bool _isConfidentReceive;

        /// <summary>Номер заказа поставщику (первого заказа группы)</summary>
        public string DocID { get; set; } = string.Empty;
        public string ClientName { get; set; } = string.Empty;
        /// <summary>Номер документа поставщика и его дата, счёт-фактура, сумма (-1: не задана)</summary>
        public string DocSupplID { get; set; } = string.Empty;
        public DateTime DocCreateDate { get; set; }
        public string SupplierInvoice { get; set; } = string.Empty;
        public decimal DocSum { get; set; }
        /// <summary>Документ поставщика в системе: номер и тип (WE, UI)</summary>
        public string DocWEUIID { get; set; } = string.Empty;
        public string DocWEUIType { get; set; } = string.Empty;
        public bool IsNotCheckORQty { get; set; }
        public bool IsReceiveByWE { get; set; }
        /// <summary>Данные документа поставщика вводятся на терминале</summary>
        public bool IsChangeDoc { get; set; }
        public DateTime SupplyDate { get; set; }
        public string SupplyTime { get; set; } = string.Empty;
        public int CountOR { get; set; }
        public int CountWEUI { get; set; }

        /// <summary>Документ процесса, к которому передаются вложения</summary>
        public string ProcessID => DocID;

        /// <summary>Заказы группы (STOrderORCV)</summary>
        [SQLite.Ignore]
        public List<Smt_OR> Orders { get; set; }
        /// <summary>Документы поставщика (STDocSupplyORCV)</summary>
        [SQLite.Ignore]
        public List<Smt_Doc> DocsSupply { get; set; }
    }
}
