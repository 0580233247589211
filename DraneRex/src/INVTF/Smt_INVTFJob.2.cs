/*
 * Inventory job view that formats a multi-line title from the job number and its times, and
 * reports a fixed info string.
 */
using DraneRex.Core;
using DraneRex.Objects;
using Xamarin.Forms;

namespace DraneRex.INVTF
{
    public class Smt_INVTFJob: Smt_Job
    {
        public string Title
        {
            get
            {
                // Sent jobs add their send time on a third line and others a not-sent note; lines
                // break with \n\r.
                string s = string.Format("№ {0} Нач: {1} \n\r     Оконч: {2} ", JobID, ServiceFunc.DateTimeToStr(StartTime), ServiceFunc.DateTimeToStr(EndTime));
                if (IsSended)
                    s += string.Format("\n\r     Отосл: {0}", SendTime);
                else
                    s += ("\n\r     Не отослан");
                return s;
            }
            // The setter discards the value and only raises Title, so bindings re-read the getter.
            set
            {
                OnPropertyChanged("Title");
            }
        }


        public override string InfoStr
        {
            get
            {
                string s = "Инвентаризация ";
                return s;
            }
        }
    }
}
