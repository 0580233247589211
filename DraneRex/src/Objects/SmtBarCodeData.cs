namespace DraneRex.Objects
{
    /// <summary>
    /// Данные штрихкода из локальной базы (STStoreUnits + STCard), MainModel.GetBCDataDB.
    /// The names are the columns its SELECT returns.
    /// </summary>
    public class SmtBarCodeData
    {
        public string BarCode { get; set; }
        public string Article { get; set; }
        public string SubArticle { get; set; }
        /// <summary>Количество в штрихкоде</summary>
        public decimal Quantity { get; set; }
        public decimal Price { get; set; }
        public string ShortName { get; set; }
        public decimal RemainStart { get; set; }
        public decimal RemainCurrent { get; set; }
        /// <summary>Единица измерения: 0 - кг (весовой), -1 - не задана</summary>
        public int MasurementId { get; set; }
        public string Measurement { get; set; }
        public bool IsMarketingPrice { get; set; }
        public bool IsMarked { get; set; }
        public string Country { get; set; }
        public bool IsNonMarkRemain { get; set; }
        public string CodeTNVED { get; set; }
        public bool IsOSU { get; set; }
        public bool IsWeight { get; set; }
        public decimal ShowLevel { get; set; }
        public bool IsInMatrix { get; set; }
        public bool IsAlcohol { get; set; }
        /// <summary>Количество по документу (процессы с документом читают его своим запросом)</summary>
        public decimal QuantityDoc { get; set; }
    }
}
