/*
 * Display and filter helpers for order picking. The session record formats supply date and time,
 * treating DateTime.MinValue as an unset date and unparsable time text as zero. The filter keeps a
 * single document date and a from/to range apart, describes itself as text, and can be reset,
 * copied and compared. The info class marks canceled orders in its end-time text and its color.
 */
using System;

using DraneRex.Core;
using DraneRex.Objects;
using DraneRex.Controls;
using System.ComponentModel;
using SQLite;
using Xamarin.Forms;
using ScannerHT380KLib;

namespace DraneRex.OCPI
{
    public partial class Smt_OCPIJob : Smt_Job
    {
        public string SupplyDateTimeStr
        {
            get
            {
                string result = String.Empty;

                // DateTime.MinValue marks an unset date; then the time part is dropped too and the
                // result is empty.
                if (SupplyDate != DateTime.MinValue)
                {
                    result = ServiceFunc.DateToStr(SupplyDate);
                    result += " " + SupplyTimeStr;
                }

                return result;
            }
        }

        public string SupplyDateTimeStrShort
        {
            get
            {
                string result = String.Empty;

                // Same rule with the short date format: an unset date gives an empty string.
                if (SupplyDate != DateTime.MinValue)
                {
                    result = ServiceFunc.DateToStrShort(SupplyDate);
                    result += " " + SupplyTimeStr;
                }

                return result;
            }
        }

        public string SupplyTimeStr
        {
            get
            {
                int time = 0;
                // CreateJob stores the server's integer supply time as text, so this parses it
                // back. Text that does not parse is formatted as time 0.
                if (!ServiceFunc.TryParseInt(SupplyTime, out time))
                {
                    time = 0;
                }
                return ServiceFunc.IntToTimeStr(time);
            }
        }

        public string NewSupplyTimeStr
        {
            get
            {
                int time = 0;
                // Same fallback for the edited time; SendProcessDataSRV parses this text with
                // TryParseInt before sending.
                if (!ServiceFunc.TryParseInt(NewSupplyTime, out time))
                {
                    time = 0;
                }
                return ServiceFunc.IntToTimeStr(time);
            }
        }
        /// <summary>
        /// A plain cast with no range check, so a stored number outside DocState gives an unnamed
        /// enum value.
        /// </summary>
        public DocState State => (DocState)DocState;

        public TimeSpan NewSupplyTimeSpan
        {
            get
            {
                int time = 0;
                if (!ServiceFunc.TryParseInt(NewSupplyTime, out time))
                {
                    time = 0;
                }
                return ServiceFunc.IntToTimeSpan(Convert.ToInt32(time));
            }
        }
    }

    public partial class Smt_OCPIFilter : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        public void OnPropertyChanged(string prop = "")
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(prop));
        }

        public void SetDateDoc(DateTime dateDoc)
        {
            // A single document date clears both range bounds. Passing DateTime.MinValue changes
            // nothing, and none of these setters raises a notification.
            if (dateDoc != DateTime.MinValue)
            {
                DateDoc = dateDoc;
                DateDocFrom = DateTime.MinValue;
                DateDocTo = DateTime.MinValue;
            }
        }

        public void SetDateFrom(DateTime dateFrom)
        {
            if (dateFrom != DateTime.MinValue)
            {
                // Setting either bound clears the single date but keeps the other bound, so a
                // range may be open on one side.
                DateDocFrom = dateFrom;
                DateDoc = DateTime.MinValue;
            }
        }

        public void SetDateTo(DateTime dateTo)
        {
            if (dateTo != DateTime.MinValue)
            {
                DateDoc = DateTime.MinValue;
                DateDocTo = dateTo;
            }
        }

        public void SetClientName(string supplier)
        {
            // supplier must not be null; the name is stored trimmed.
            ClientName = supplier.Trim();
        }

        /// <summary>
        /// Joins the criteria that are set, each ending with a semicolon and a line break, and a
        /// single date takes precedence over the range. Example: DocName "A" plus DateDocFrom only
        /// gives the name line followed by the range text with just its from part. TypeGood never
        /// appears, and with nothing set the fixed not-set text is returned.
        /// </summary>
        public string GetDescription()
        {
            string result = String.Empty;

            if (!String.IsNullOrEmpty(DocName))
            {
                result = String.Format("Название содержит: \"{0}\";\n ", DocName);
            }

            if (!String.IsNullOrEmpty(TextGood))
            {
                result += String.Format("Товар спецификации содержит: \"{0}\";\n ", TextGood);
            }

            if (!String.IsNullOrEmpty(ClientName))
            {
                result += String.Format("Контрагент содержит: \"{0}\";\n ", ClientName);
            }

            if (DateDoc != DateTime.MinValue)
            {
                result += String.Format("Дата документа: {0};\n ", ServiceFunc.DateToStr(DateDoc));
            }
            else
            {
                if ((DateDocFrom != DateTime.MinValue) || (DateDocTo != DateTime.MinValue))
                {
                    result += "Дата документа ";
                    if (DateDocFrom != DateTime.MinValue)
                    {
                        result += String.Format(" c {0}", ServiceFunc.DateToStr(DateDocFrom));
                    }
                    if (DateDocTo != DateTime.MinValue)
                    {
                        result += String.Format(" по {0}", ServiceFunc.DateToStr(DateDocTo));
                    }
                }
            }

            if (String.IsNullOrEmpty(result))
            {
                return "Не задан";
            }

            return result;
        }

        public static Smt_OCPIFilter GetDefaultFilter()
        {
            // Uses the same values that Reset writes, with text fields empty rather than null.
            var result = new Smt_OCPIFilter()
            {
                DocName = String.Empty,
                ClientName = String.Empty,
                TypeGood = "Артикул",
                TextGood = String.Empty,
                DateDoc = DateTime.MinValue,
                DateDocFrom = DateTime.MinValue,
                DateDocTo = DateTime.MinValue,
                ScannedFullDoc = String.Empty
            };

            return result;
        }

        public void Reset()
        {
            // TypeGood, TextGood and ScannedFullDoc change here without a notification of their
            // own.
            DocName = String.Empty;
            ClientName = String.Empty;
            TypeGood = "Артикул";
            TextGood = String.Empty;
            DateDoc = DateTime.MinValue;
            DateDocFrom = DateTime.MinValue;
            DateDocTo = DateTime.MinValue;
            ScannedFullDoc = String.Empty;
            OnPropertyChanged("DocName");
            OnPropertyChanged("ClientName");
            OnPropertyChanged("LocFromName");
            OnPropertyChanged("IsByOC");
            OnPropertyChanged("IsBySO");
            OnPropertyChanged("Article");
            OnPropertyChanged("DateDoc");
            OnPropertyChanged("DateDocFrom");
            OnPropertyChanged("DateDocTo");
        }

        public bool IsEqual(Smt_OCPIFilter filter)
        {

            // Compares the same seven fields that Copy transfers. ScannedFullDoc is left out of
            // both, so a fresh copy compares equal to its source.
            return
                (this.DocName == filter.DocName) &&
                (this.ClientName == filter.ClientName) &&
                (this.TypeGood == filter.TypeGood) &&
                (this.TextGood == filter.TextGood) &&
                (this.DateDoc == filter.DateDoc) &&
                (this.DateDocFrom == filter.DateDocFrom) &&
                (this.DateDocTo == filter.DateDocTo);
        }

        public Smt_OCPIFilter Copy()
        {
            // Starting from the default leaves ScannedFullDoc empty in the copy rather than
            // copied.
            var result = GetDefaultFilter();

            result.DocName = this.DocName;
            result.ClientName = this.ClientName;
            result.TypeGood = this.TypeGood;
            result.TextGood = this.TextGood;
            result.DateDoc = this.DateDoc;
            result.DateDocFrom = this.DateDocFrom;
            result.DateDocTo = this.DateDocTo;

            return result;
        }
    }

    public partial class Sm_PROCInfoOCPI : Sm_PROCInfo
    {
        public string EndTimeStrEx
        {
            get
            {
                // A canceled order replaces the end time with a fixed canceled notice, and
                // DocColor switches to dark orange on the same flag.
                if (IsCanceled)
                {
                    return "Заказ ОТМЕНЁН";
                }
                return EndTimeStr;
            }
        }

        public Color DocColor
        {
            get { return IsCanceled ? Color.DarkOrange : Color.DarkOliveGreen; }
        }
    }
}
