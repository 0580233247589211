using System;

namespace DraneRex.ORDZ
{
    /// <summary>
    /// Data part of a goods row of the order (ORDZGoodRow.cs holds the display part): the card, its levels and supply
    /// data from STArticlesORDZ, the quantity ordered (STLogORDZ) and the supply dates awaited (STSupplyDateORDZ).
    /// </summary>
    public partial class ORDZGoodRow
    {
        private bool _selected;

        /// <summary>Номер строки в списке товаров (DisplayItem)</summary>
        public int NumRow { get; set; }
        public string Article { get; set; } = string.Empty;
        public string SubArticle { get; set; } = string.Empty;
        public string ShortName { get; set; } = string.Empty;
        public int MasurementId { get; set; }
        public decimal RemainCurrent { get; set; }
        public decimal ShowLevel { get; set; }
        public decimal MinLevel { get; set; }
        public decimal MaxLevel { get; set; }
        public decimal SaleRate { get; set; }
        public DateTime SupplyDate { get; set; }
        public decimal OrderOffer { get; set; }
        public decimal PackSize { get; set; }
        public decimal MinQuantity { get; set; }
        public decimal SupplRemain { get; set; }
        public decimal AwaitedQuantity { get; set; }
        public bool IsMarketingCQ { get; set; }
        /// <summary>Заказываемое количество</summary>
        public decimal Quantity { get; set; }
        /// <summary>По товару ожидаются поставки (STSupplyDateORDZ); QuantityWE - их количество</summary>
        public bool IsSuplDate { get; set; }
        public decimal QuantityWE { get; set; }
    }
}
