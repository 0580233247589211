/*
 * Builds the info line for a price-tag control job from its three option flags, then appends the
 * base job info.
 */
using DraneRex.Objects;

namespace DraneRex.PCTR
{
    public partial class Smt_PCTRJob : Smt_Job
    {
        /// <summary>
        /// Информация о задании
        /// </summary>
        public override string InfoStr
        {
            get
            {
                string sInfo = "Контроль ценников ";
                if (IsPGPlaceControl)
                    sInfo += " с контролем места";
                if (IsLoadImage)
                {
                    if (IsPGPlaceControl)
                        sInfo += ",";
                    sInfo += " с загрузкой изображений";

                }
                if (IsByRemain)
                {
                    // A comma is added only if an earlier option text was written. Example: with
                    // only IsLoadImage and IsByRemain set, the options read " с загрузкой
                    // изображений, с контролем остатков".
                    if (IsPGPlaceControl || IsLoadImage)
                        sInfo += ",";
                    sInfo += " с контролем остатков";
                }
                return sInfo + ". " + base.InfoStr;
            }
        }
    }
}
