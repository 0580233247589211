/*
 * SWPI job additions giving the selection date as a date string and the numeric DocState field
 * cast to the DocState enum.
 */
using DraneRex.Core;
using DraneRex.Objects;

namespace DraneRex.SWPI
{
    public partial class Smt_SWPIJob : Smt_Job
    {
        public string SelectDateTimeStr
        {
            get
            {
                return ServiceFunc.DateToStr(this.SelectDate);
            }
        }
        public DocState State
        {
            get
            {
                return (DocState)this.DocState;
            }
        }
    }
}
