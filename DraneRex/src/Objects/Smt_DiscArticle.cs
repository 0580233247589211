/*
 * Mutable disc article. Description joins DiscArticle and DiscName with one space, so "A1" and
 * "Cap" give "A1 Cap", and a null part becomes empty text.
 */
namespace DraneRex.Objects
{
    public class Smt_DiscArticle
    {
        public string DiscArticle { get; set; }
        public string DiscBarcode { get; set; }
        public string DiscName { get; set; }
        public string Article { get; set; }
        public decimal? DiscPrice { get; set; }
        public string Description { get { return DiscArticle + " " + DiscName; } }
    }
}
