using System;

namespace DraneRex.ORSH
{
    /// <summary>
    /// Data half of the shipping job (Smt_ORSHJob.cs holds the display half): the document shipped
    /// (STJobORSH columns), its client, delivery date and time and, for a supplier order, the place
    /// of delivery.
    /// </summary>
    public partial class Smt_ORSHJob
    {
        public string DocID { get; set; } = string.Empty;
        /// <summary>OC - заказ от клиента, OR - заказ поставщику с собственным контрагентом</summary>
        public string DocType { get; set; } = string.Empty;
        public string ClientName { get; set; } = string.Empty;
        public DateTime SupplyDate { get; set; }
        /// <summary>Время поставки в минутах от начала суток</summary>
        public string SupplyTime { get; set; } = string.Empty;
        public int LocIDOR { get; set; }
        public string LocNameOR { get; set; } = string.Empty;
    }
}
