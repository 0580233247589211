/*
 * Stores an alcohol count job as a database row. It derives which source the count follows from
 * whether TTNHeader, ORID or WEID is set, and also derives a readable supply date and a summary
 * text. GetAlcCode and GetMarksByBoxNum search the loaded TTN specification lines.
 */
using DraneRex.Core;
using DraneRex.Objects;
using System;
using System.Collections.Generic;
using SQLite;

namespace DraneRex.ALCC
{
    /// <summary>
    /// Таблица заданий для подсчета алкоголя
    /// </summary>
    public partial class Smt_ALCCJob: Smt_Job
    {
        /// <summary>
        /// Признак, что подсчет ведется по ТТН
        /// </summary>
        [Ignore]
        public bool IsByTTN
        {
            get { return TTNHeader != null; }
        }

        /// <summary>
        /// Признак, что подсчет ведется по Оптовой Реализации
        /// </summary>
        [Ignore]
        public bool IsByOR
        {
            get { return ORID != null; }
        }

        public bool IsByWE
        {
            get { return WEID != null; }
        }

        /// <summary>
        /// Состояние ТТН
        /// </summary>
        [Ignore]
        public DocState State
        {
            // Casts the stored numeric DocState to the DocState enum.
            get { return (DocState) DocState; }
        }

        /// <summary>
        /// Дата время поставки строкой
        /// </summary>
        [Ignore]
        public string SupplyDateTimeStr
        {
            get
            {
                var res = string.Empty;
                // An unset date (DateTime.MinValue) gives an empty string. Otherwise the date is
                // followed by SupplyTime parsed as an integer, with 0 used when it does not parse.
                if (SupplyDate != DateTime.MinValue)
                {
                    res = ServiceFunc.DateToStr(SupplyDate);
                    int time = 0;
                    if (!ServiceFunc.TryParseInt(SupplyTime, out time))
                        time = 0;

                    res += " " + ServiceFunc.IntToTimeStr(time);
                }

                return res;
            }
        }

        public bool IsNotInputEAN
        {
            // EAN entry is skipped only when the count follows a TTN and IsTTNUniqueArtAlccode is
            // set.
            get { return IsByTTN && IsTTNUniqueArtAlccode; }
        }

        public Smt_SpecTTN GetAlcCode(Smt_SpecF2TTN sp2F)
        {
            Smt_SpecTTN res = null;
            if (TTNSpec != null && TTNSpec.Count > 0)
            {
                foreach (var item in TTNSpec)
                {
                    // Lines are checked in order, and the first hit wins. A line matches on an
                    // equal non-empty alcode, or, when the mark is exactly 150 characters, on
                    // containing that mark. The result is null when nothing matches or TTNSpec is
                    // null or empty.
                    if (item.AlcCode == sp2F.AlcCode && !string.IsNullOrEmpty(sp2F.AlcCode))
                        return item;
                    if (sp2F.MarkCode.Length == 150 && item.IsContainMark(sp2F.MarkCode))
                        return item;
                }
            }

            return res;
        }

        public List<string> GetMarksByBoxNum(string boxNum)
        {
            var res = new List<string>();
            // Collects the box's marks from every specification line, so TTNSpec must not be null
            // here.
            foreach (Smt_SpecTTN spec in TTNSpec)
            {
                res.AddRange(spec.GetMarksByBoxNum(boxNum));
            }

            return res;
        }

        [Ignore]
        public override string InfoStr
        {
            get
            {
                var res = string.Format($"Подсчёт алкоголя .");
                res += string.Format("Ид. в ФСРАР: {0}.", FSRARID);
                res += string.Format(" GUID: {0}.", GUID);
                // The TTN id is appended only for TTN-based counts.
                if (IsByTTN)
                    res += string.Format(" По ТТН: {0}.", GLIDTTN);
                return res;
            }
        }

        public Smt_ALCCJob()
        {
        }
    }
}
