/*
 * Plain data row from the job's barcode lookup. SWPIBCData copies its article, quantity and
 * marking fields into the current log row.
 */
namespace DraneRex.SWPI
{

  /// <summary>
  /// Объект SmtBarCodeDataSWPI.
  /// </summary>
  public class SmtBarCodeDataSWPI
  {
      public string BarCode { get; set; }
      public string Article { get; set; }
      public string SubArticle { get; set; }
      /// <summary>
      /// Quantity per barcode. It becomes QuantityBarcode and the amount added per scan.
      /// </summary>
      public decimal Quantity { get; set; }
      public string ShortName { get; set; }
      public decimal RequestedQuantity { get; set; }
      public decimal MasurementId { get; set; }
      public bool IsMarked { get; set; }
      public bool IsNonMarkRemain { get; set; }
      public string CodeTNVED { get; set; }
      public bool IsOSU { get; set; }

      public SmtBarCodeDataSWPI() { }
    }
}
