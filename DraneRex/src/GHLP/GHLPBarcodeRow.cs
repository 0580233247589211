namespace DraneRex.GHLP
{
    /// <summary>
    /// Штрихкод товара списка (GHLPModel.SelectGoodsGHLPRows)
    /// </summary>
    public class GHLPBarcodeRow
    {
        public string Article { get; set; }
        public string Barcode { get; set; }
    }
}
