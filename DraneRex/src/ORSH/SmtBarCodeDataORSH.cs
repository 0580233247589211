/*
 * Holds a barcode's lookup record for shipment. ORSHBCData copies its article, quantity,
 * measurement, type and marking fields into the current row.
 */
namespace DraneRex.ORSH
{
    public class SmtBarCodeDataORSH
    {
        public string BarCode { get; set; }
        public string Article { set; get; }
        public string SubArticle { set; get; }
        public decimal Quantity { set; get; }
        public string ShortName { set; get; }
		public decimal QuantityOC { set; get; }
		public decimal QuantityShipped { set; get; }
		/// <summary>
		/// The consumer converts this to int.
		/// </summary>
		public decimal MasurementId { set; get; }
		public int DataType { set; get; }
        public bool IsMarked { set; get; }
        public bool IsNonMarkRemain { set; get; }
        public bool IsOSU { set; get; }
    }
}
