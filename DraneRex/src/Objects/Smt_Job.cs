/*
 * Shared part of a job session. It derives state flags from timestamps (DateTime.MinValue means
 * not yet set), builds display strings and a selection color, and interprets the numeric JobBase.
 * JBase maps that number to SmJobBase, which drives the header text, the description list and its
 * short joined form. GetGobBaseIds instead reads JobBase directly to collect IDs from Classifs,
 * InvZones or PgUnits. InfoStr joins the GUID, header and joined list; GetBasesList and InfoStr
 * are virtual so job types can replace them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Xamarin.Forms;
using DraneRex.Core;

namespace DraneRex.Objects
{
    public partial class Smt_Job: INotifyPropertyChanged
    {
        public string BDAndUser
        {
            get
            {
                // The database name followed by the user in parentheses, the same text
                // DataBaseAndUser builds.
                return (string.Concat(DataBase, " (", User, ")"));
            }
        }


        public bool IsStarted
        {
            get
            {
                var t = StartTime;
                // A job counts as started once StartTime holds anything but DateTime.MinValue;
                // IsEnded and IsSended apply the same rule to their own times.
                return StartTime != DateTime.MinValue;
            }
        }

        public bool IsEnded
        {
            get
            {
                var t = EndTime;
                return EndTime != DateTime.MinValue;
            }
        }

        public bool IsSended
        {
            get
            {
                var t = SendTime;
                return SendTime != DateTime.MinValue;
            }
        }

        public string EndTimeStr
        {
            get
            {
                var tt = EndTime;
                // An unfinished job shows a quoted not-finished word instead of a time.
                if (EndTime == DateTime.MinValue)
                    return ("\"Не завершен\"");
                return ServiceFunc.DateTimeToStrShort(EndTime);
            }
        }

        public string ProcTime
        {
            get
            {
                // For example, an unfinished job reads as its short start time followed by that
                // quoted not-finished word.
                return (" c    " + ServiceFunc.DateTimeToStrShort(this.StartTime) + "    по    " + this.EndTimeStr);
            }
        }

        public string DataBaseAndUser
        {
            get
            {
                return String.Concat(this.DataBase, " (", User, ")"); 
            }
        }

        public string NameStore
        {
            get
            {
                // LocName is read without a null check. Names over 50 characters are cut to 50
                // plus "...", 53 characters in all.
                if (LocName.Length > 50)
                {
                    return  LocName.Substring(0, 50) + "...";
                }
                else
                {
                    return LocName;
                }
            }
        }

        bool _isSelect;
        public bool IsSelect
        {
            get { return _isSelect; }
            set
            {
                // Notifies BackColor rather than IsSelect, so the row color follows the selection.
                _isSelect = value;
                OnPropertyChanged("BackColor");
            }
        }

        public Color BackColor
        {
            get { return IsSelect ? Controls.BaseControl.BackGroundColor : Controls.BaseControl.EditColor; }
            set
            {
                // The value is ignored; setting it only makes bindings re-read the getter.
                OnPropertyChanged("BackColor");
            }
        }

		/// <summary>Основание сессии</summary>
		public SmJobBase JBase
        {
            get {
                // The values 0 to 3 and 9 each map to one base; any other number, such as 5, stays
                // All.
                var r = SmJobBase.All;
                if (JobBase == 0)
                    r = SmJobBase.ByClassifs;
                else if (JobBase == 1)
                    r = SmJobBase.ByMatrixClassifs;
                else if (JobBase == 2)
                    r = SmJobBase.ByInventoryZones;
                else if (JobBase == 3)
                    r = SmJobBase.ByPGUnits;
                else if (JobBase == 9)
                    r = SmJobBase.ByDocsCQ;
                return r;
            }
        }

		/// <summary>Типизированый массив выбранных ИД в основнаии сессии. Если работа по всем, null</summary>
		public int[] GetGobBaseIds()
        {
            // 0 and 1 both read Classifs, 2 reads InvZones and 3 reads PgUnits; for example,
            // Classifs with IDs 4 and 7 give [4, 7]. Any other value, including 9, returns null.
            // The chosen list must be non-null, because its Count is read unchecked.
            int[] ids = null;
            if (JobBase == 0 || JobBase == 1)
            {
                ids = new int[Classifs.Count];
                for (int i = 0; i < Classifs.Count; i++)
                    ids[i] = Classifs[i].ID;
            }
            else if (JobBase == 2)
            {
                ids = new int[InvZones.Count];
                for (int i = 0; i < InvZones.Count; i++)
                    ids[i] = InvZones[i].ID;
            }
            else if (JobBase == 3)
            {
                ids = new int[PgUnits.Count];
                for (int i = 0; i < PgUnits.Count; i++)
                    ids[i] = PgUnits[i].ID;
            }
            return ids;
        }

		/// <summary>Заголовок списка ИД по основанию сессии</summary>
		public string GetBasesHeader()
        {
            // All and unmatched bases keep the all-goods text; the planogram-based headers include
            // PlanogrammaID.
            string r = "Все товары";
            switch (JBase)
            {
                case SmJobBase.ByClassifs:  r = "по группам товаров:"; break;
                case SmJobBase.ByMatrixClassifs: r = "по номенклатурам:"; break;
                case SmJobBase.ByPGUnits: r = String.Format("по элементам планограммы {0}:",  PlanogrammaID); break;
                case SmJobBase.ByInventoryZones: r = String.Format("по зонам инвентаризации планограммы {0}:", PlanogrammaID); break;
                case SmJobBase.ByDocsCQ: r = "по соглашениям о поставке:"; break;
            }
            return r;
        }   

		/// <summary>Список описаний ИД основания сессии или один пункт «Все артикулы», если работа по всем</summary>
		public virtual List<ListItem> GetBasesList()
        {
            // Items are numbered by their list position. Classifier items show Tree and Name,
            // while planogram items and zones show ID and Name. A null or empty list yields an
            // empty result, while ByDocsCQ and All fall to the default single all-articles item.
            List<ListItem> basesList = new List<ListItem>();
            switch (JBase)
            {
                case SmJobBase.ByClassifs:
                case SmJobBase.ByMatrixClassifs:
                    if (Classifs != null && Classifs.Count > 0)
                        for (int i = 0; i < Classifs.Count; i++)
                            basesList.Add(new ListItem(i, Classifs[i].Tree + " " + Classifs[i].Name));
                        break;
                case SmJobBase.ByPGUnits:
                    if (PgUnits != null && PgUnits.Count > 0)
                        for (int i = 0; i < PgUnits.Count; i++)
                            basesList.Add(new ListItem(i, PgUnits[i].ID.ToString() + " " + PgUnits[i].Name));
                    break;
                case SmJobBase.ByInventoryZones:
                    if (InvZones != null && InvZones.Count > 0)
                        for (int i = 0; i < InvZones.Count; i++)
                            basesList.Add(new ListItem(i, InvZones[i].ID.ToString() + " " + InvZones[i].Name));
                    break;
                default: basesList.Add(new ListItem(0, "Все артикулы")); break;
            }
            return basesList;
        }


        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// An empty name, the default, signals that all properties may have changed.
        /// </summary>
        public void OnPropertyChanged(string prop = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(prop));
        }


        public string JobIDStr
        {
            get
            {
                return ("№ " + JobID);
            }
        }

        public string StartStr
        {
            get
            {
                return ServiceFunc.DateTimeToStr(StartTime);
            }
        }

        public string EndStr
        {
            get
            {
                return ServiceFunc.DateTimeToStr(EndTime);
            }
        }

        public string SendStr
        {
            get
            {
                // Unsent jobs show a not-sent note instead of a time.
                return IsSended ? ServiceFunc.DateTimeToStr(SendTime) : "не отослано";
            }
        }

        public string LocNameOut
        {
            get
            {
                // Same 50-character cut as NameStore.
                if (LocName.Length > 50)
                    return (LocName.Substring(0, 50) + "...");
                else
                    return (LocName);
            }
        }

        public string GetBasesListStr()
        {
            // Only the four list-based bases produce text; the others give an empty string. The
            // virtual GetBasesList supplies the items, so overrides change this output.
            string bases = string.Empty;
            switch (JBase)
            {
                case SmJobBase.ByClassifs:
                case SmJobBase.ByMatrixClassifs:
                case SmJobBase.ByPGUnits:
                case SmJobBase.ByInventoryZones:
                    {
                        List<ListItem> basesList = this.GetBasesList();
                        for (int i = 0; i < basesList.Count; i++)
                        {
                            // At most four descriptions are joined, and a fifth stops the loop
                            // with "...". For example, six items a to f give "a, b, c, d...", with
                            // no separator before the dots.
                            if (i > 3)
                            {
                                bases += ("...");
                                break;
                            }
                            if (i > 0)
                                bases += (", ");
                            bases += basesList[i].Description;
                        }
                    }
                    break;

            }
            return bases;
        }

        public virtual string InfoStr
        {
            get
            {
                // The header and list are joined with no space between them, as in " GUID: g.
                // Основание: по группам товаров:a, b". For SmJobBase.All the list is empty, so
                // only the header follows.
                string s = string.Concat(string.Format(" GUID: {0}.", GUID), " Основание: ", GetBasesHeader(), GetBasesListStr());
                return s;
            }
        }


    }
}
