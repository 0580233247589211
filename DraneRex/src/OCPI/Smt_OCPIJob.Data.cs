using System;
using DraneRex.Objects;

namespace DraneRex.OCPI
{
    /// <summary>
    /// Data half of Smt_OCPIJob (Smt_OCPIJob.cs holds the display half): the order the job picks, its supply date and
    /// time as the order gives them and as the user sets them, and how the job ended (agreed or cancelled).
    /// </summary>
    public partial class Smt_OCPIJob
    {
        public string DocID { get; set; } = string.Empty;
        /// <summary>OC - заказ от клиента, SO - складское требование</summary>
        public string DocType { get; set; } = string.Empty;
        public string ClientName { get; set; } = string.Empty;
        public DateTime SupplyDate { get; set; }
        /// <summary>Время поставки в минутах от начала суток (текстом)</summary>
        public string SupplyTime { get; set; } = string.Empty;
        public DateTime NewSupplyDate { get; set; }
        public string NewSupplyTime { get; set; } = string.Empty;
        public bool IsCanceled { get; set; }
        public bool IsAgree { get; set; }
    }

    /// <summary>Data half of Smt_OCPIFilter: what the orders loaded from the server are selected by.</summary>
    public partial class Smt_OCPIFilter
    {
        public string DocName { get; set; }
        public string ClientName { get; set; }
        /// <summary>Что ищется в товарах спецификации: "Артикул" (артикул, штрихкод или название)</summary>
        public string TypeGood { get; set; }
        public string TextGood { get; set; }
        public DateTime DateDoc { get; set; }
        public DateTime DateDocFrom { get; set; }
        public DateTime DateDocTo { get; set; }
        /// <summary>Отсканированный штрихкод документа ("OC|номер" или "SO|номер")</summary>
        public string ScannedFullDoc { get; set; }
    }

    /// <summary>Data half of Sm_PROCInfoOCPI: a row of the order list, an order read from the server or its job.</summary>
    public partial class Sm_PROCInfoOCPI
    {
        public bool IsCanceled { get; set; }
        public string ClientName { get; set; } = string.Empty;
        public string CreateDateStr { get; set; } = string.Empty;
    }

    /// <summary>Data half of OCPILogRow: the quantity of the order shipped before.</summary>
    public partial class OCPILogRow
    {
        public decimal QuantityShipped { get; set; }
    }
}
