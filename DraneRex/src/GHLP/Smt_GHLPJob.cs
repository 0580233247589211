/*
 * Builds the caption for a goods-information job: a fixed title, a phrase each when image loading
 * or planogram control is on, then a period and the base job's caption.
 */
namespace DraneRex.GHLP
{
    public class Smt_GHLPJob : DraneRex.Objects.Smt_Job
    {
        public bool IsLoadImage { get; set; }

        public bool IsByPG { get; set; }

        public override string InfoStr
        {
            get
            {
                string s = "Справка о товаре ";
                if (IsLoadImage)
                {
                    s += " с загрузкой изображений";
                }

                if (IsByPG)
                {
                    s += " с контролем на планограмме";
                }

                return s + ". " + base.InfoStr;
            }
        }
    }
}
