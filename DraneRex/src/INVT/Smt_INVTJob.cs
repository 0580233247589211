/*
 * Inventory session record. It classifies the session as a strict list from its job base, and it
 * builds display text: a multi-line title with start, end and send state, and an info string that
 * names the inventory kind before the base info.
 */
using System;
using DraneRex.Core;
using DraneRex.Objects;

namespace DraneRex.INVT
{
    public class Smt_INVTJob : Smt_Job
    {
        /// <summary>Инвентаризация по строгому списку: товары загружены по группам, номенклатурам, зонам или элементам планограммы</summary>
        public bool IsStrictList
        {
            // Every job base from ByClassifs to ByPGUnits inclusive counts, so the check depends
            // on those enum values lying in one continuous range.
            get { return JobBase >= (int)SmJobBase.ByClassifs && JobBase <= (int)SmJobBase.ByPGUnits; }
        }

        public string Title
        {
            get
            {
                string title =
                    String.Format("№ {0} Нач: {1} \n\r     Оконч: {2} ", JobID, ServiceFunc.DateTimeToStr(StartTime), ServiceFunc.DateTimeToStr(EndTime));

                if (IsSended)
                {
                    title += String.Format("\n\r     Отосл: {0}", SendTime);
                }
                else
                {
                    title += "\n\r     Не отослан";
                }
                return title;
            }
            // The setter ignores its value and only raises a notification, so bindings re-read the
            // computed title.
            set { OnPropertyChanged("Title"); }
        }

        public override string InfoStr
        {
            get
            {
                string result = "Инвентаризация ";

                if (IsStrictList)
                {
                    result += "по строгому списку";
                }

                result += ". ";

                return result + base.InfoStr;
            }
        }
    }
}
