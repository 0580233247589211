/*
 * License state with text builders for display. The constructor sets every value, and only IsDemo
 * can be changed from outside afterwards. TempLicInfo, SMVersInfo, LicInfo and LicInfoFull build
 * Russian messages from these values, and the last three fill an empty VersType with
 * DEFAULT_MAX_VERS as a side effect of being read. IsNotForbiddenProc checks a process
 * abbreviation against Processes, the list of blocked modes.
 */
using System;
using System.Collections.Generic;
using DraneRex.Core;

namespace DraneRex.Objects
{
    public class Smt_Lic
    { 
        public const string DEFAULT_MAX_VERS = "1.48";

        public Smt_Lic(bool isLicValid, bool isDemo, DateTime dateTo, bool isTemporally, string versType, List<string> processes, string mobileVers)
        {
            IsLicValid = isLicValid;
            IsDemo = isDemo;
            DateTo = dateTo;
            IsTemporally = isTemporally;
            VersType = versType;
            Processes = processes;
            MobileVers = mobileVers;
        }
        public bool IsLicValid { get; private set; }
        public bool IsDemo { get; set; }
        public DateTime DateTo { get; private set; }
        public bool IsTemporally { get; private set; }
        public string VersType { get; private set; }
        public List<string> Processes { get; private set; }
        public string TempLicDate { get { return ServiceFunc.DateToStr(DateTo); } }
        public string MobileVers { get; private set; }

        /// <summary>
        /// Информация о временной лицензии
        /// </summary>
        public string TempLicInfo
        {
            get
            {
                if (IsTemporally) return " до " + TempLicDate;
                return string.Empty; ;
            }
        }
        public string SMVersInfo
        {
            get
            {
                // Reading this property changes state: after it runs, VersType holds the default,
                // and later reads of VersType return it too.
                if (string.IsNullOrEmpty(VersType)) VersType = DEFAULT_MAX_VERS;
              return " для Супермаг+ по v " + VersType;
            }
        }

        public string LicInfo
        {
            get
            {
                var info = IsTemporally ? " до " + TempLicDate : string.Empty;
                // A null Processes list and an empty one both count as unrestricted.
                if (Processes == null || Processes.Count == 0) info += " без ограничений,";
                else info += " c ограничениями,";
                if (string.IsNullOrEmpty(VersType)) VersType = DEFAULT_MAX_VERS;
                info = info + " для СМ+ версии " + VersType;
                return info;
            }
        }

        public string LicInfoFull
        {
            get
            {
                if (string.IsNullOrEmpty(VersType)) VersType = DEFAULT_MAX_VERS;
                var licInfoFull = string.Empty;
                // The checks run in a fixed order: demo first, then validity, then expiry. So a
                // demo license reports demo mode even when IsLicValid is false. An expired
                // temporary license returns early, with no version or process lines. The expiry
                // test compares dates only, so a license that runs until a given day still works
                // for all of that day.
                if (IsDemo)
                {
                    return "Лицензия отсутствует (демонстрационный режим).";
                }
                if (IsLicValid == false)
                {
                    return "Лицензия неверная. Возможно принадлежит другому устройству";
                }
                if (IsTemporally)
                {
                    if (DateTime.Now.Date > DateTo.Date) return "Лицензия закончилась " + TempLicDate + ". Программа работает в демонстрационном режиме.";
                    licInfoFull = "Временная лицензия до " + TempLicDate + ".\n";
                }
                licInfoFull += string.Format("Поддерживается функциональность Супермаг + версии {0} и младше.\n", VersType);
                if (Processes != null && Processes.Count > 0)
                {
                    licInfoFull += string.Format("Не доступны режимы работы:\n", VersType);
                    foreach (var proc in Processes)
                        licInfoFull += "  " + SmProcess.GetProcNameByAbbr(proc) + "\n";
                }
                return licInfoFull;
            }
        }
        /// <summary>
        /// Returns false only when the abbreviation is found in a non-empty Processes list; a null
        /// or empty list allows every process. List.Contains makes the match exact and
        /// case-sensitive.
        /// </summary>
        public bool IsNotForbiddenProc(string abbr)
        {
            if (Processes != null && Processes.Count > 0 && Processes.Contains(abbr))
                return false;
            return true;
        }
    }
}
