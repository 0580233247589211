using System;

namespace DraneRex.RALLEMEX
{
    /// <summary>
    /// The sales-floor data of an article kept on the device (STArticlesRALLEMEX with its card and the ordered quantity of the log).
    /// </summary>
    public class SmtBarCodeDataRALLEMEX
    {
        public decimal ShowLevel { get; set; }
        public decimal MaxLevel { get; set; }
        public decimal SaleRate { get; set; }
        public DateTime SupplyDate { get; set; }
        public decimal OrderOffer { get; set; }
        public decimal Remain { get; set; }
        public decimal PackSize { get; set; }
        public decimal MinQuantity { get; set; }
        public decimal SupplRemain { get; set; }
        public bool IsInMatrix { get; set; }
        /// <summary>Количество в заказе (журнал)</summary>
        public decimal Quantity { get; set; }
        public bool IsMarketingPrice { get; set; }
        public bool IsPricersForTenth { get; set; }
        public DateTime MarketingData { get; set; }
        public decimal SaleYesterday { get; set; }
    }
}
