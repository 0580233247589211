/*
 * Describes an inventory job for display. Title builds a multi-line caption from the job number,
 * the start and end times and whether the job was sent, and InfoStr returns a fixed label.
 */
namespace DraneRex.INVTF
{
    public class Smt_INVTFJob : Objects.Smt_Job
    {
        public string Title 
        {
            get 
            {
                string s = string.Format("№ {0} Нач: {1} \n\r     Оконч: {2} ",
                   JobID, Core.ServiceFunc.DateTimeToStr(StartTime), Core.ServiceFunc.DateTimeToStr(EndTime));
                if (IsSended)
                {
                    s += string.Format("\n\r     Отосл: {0}", SendTime);
                }
                else
                {
                    s += "\n\r     Не отослан";
                }
                return s;
            }

            // The assigned value is discarded. Setting Title only raises PropertyChanged, so bound
            // views read the computed caption again.
            set 
            {
                OnPropertyChanged("Title");
            }
        }

        public override string InfoStr
        {
            get { return "Инвентаризация "; }
        }
    }
}
