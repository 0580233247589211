/*
 * A property bag with auto-properties only and no logic, holding quantity, price and flag fields
 * for a barcode. It mirrors many ORCVSpecRow fields, but here MaxPrice is non-nullable and
 * MasurementId is a decimal.
 */
namespace DraneRex.ORCV
{
    /// <summary>
    /// Выделенная информация по штриход коду ORCV
    /// </summary>
    public class SmtBarCodeDataORCV
    {
        public string BarCode { get; set; }
        public string Article { get; set; }
        public string SubArticle { get; set; }
        public decimal Quantity { get; set; }
        public string ShortName { get; set; }
        public decimal QuantityOR { get; set; }
        public decimal QuantityDeviation { get; set; }
        public decimal QuantityReceived { get; set; }
        /// <summary>
        /// Being non-nullable, an unset MaxPrice is 0 rather than null.
        /// </summary>
        public decimal MaxPrice { get; set; }
        public bool? WithDue { get; set; }
        public decimal Price { get; set; }
        public decimal QuantityWE { get; set; }
        public decimal MasurementId { get; set; }   // 0 - шт., 1 - кг.
        public int DataType { get; set; }           // 0 - id заказа, 1 - id хранения
        public bool IsMarked { get; set; }
        public bool IsNonMarkRemain { get; set; }
        public bool IsOSU { get; set; }
    }
}
