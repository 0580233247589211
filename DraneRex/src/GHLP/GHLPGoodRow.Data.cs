using System.Collections.Generic;

namespace DraneRex.GHLP
{
    /// <summary>
    /// Data part of GHLPGoodRow: a goods card of the list (GHLPModel.SelectGoodsGHLPRows), its group, its
    /// position in the list and its barcodes.
    /// </summary>
    public partial class GHLPGoodRow
    {
        private bool _selected;

        public int NumRow { get; set; }
        public int IDClass { get; set; }
        public string Tree { get; set; }
        public string Article { get; set; }
        public string SubArticle { get; set; }
        public string ShortName { get; set; }
        public decimal Price { get; set; }
        public string Country { get; set; }
        public string Measurement { get; set; }
        public decimal RemainCurrent { get; set; }
        public List<string> Barcodes { get; set; } = new List<string>();
    }
}
