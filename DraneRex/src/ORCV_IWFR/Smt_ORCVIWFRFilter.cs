/*
 * Filter for the list of supplier orders and transfer invoices. Its setters keep a single date and
 * a date range from being active together, and GetDescription renders the active criteria as
 * readable lines. GetDefaultFilter, Reset, IsEqual and Copy handle defaults, comparison and
 * duplication. Reset raises PropertyChanged by name so bound controls refresh after the bulk
 * change.
 */
using DraneRex.Core;
using System;
using System.ComponentModel;

namespace DraneRex.ORCV_IWFR
{
    public partial class Smt_ORCVIWFRFilter : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string prop = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(prop));
        }

        public void SetDateDoc(DateTime dateDoc)
        {
            // DateTime.MinValue means no date, so such a call changes nothing; a real date clears
            // both range ends.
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
                // Setting a start clears the single date but keeps DateDocTo, so a range can be
                // filled one end at a time. SetDateTo mirrors this.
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

        public void SetSupplierName(string supplier)
        {
            // String.Trim is an instance call, so a null supplier throws.
            SupplierName = supplier.Trim();

        }

        public void SetLocFromName(string locName)
        {
            LocFromName = locName.Trim();
            // Also raises notifications for SupplierName and the IsByOR and IsByIW flags, none of
            // which SetSupplierName raises.
            OnPropertyChanged("SupplierName");
            OnPropertyChanged("LocFromName");
            OnPropertyChanged("IsByOR");
            OnPropertyChanged("IsByIW");
        }






        /// <summary>
        /// Builds one line per active criterion. Mark text takes precedence over goods text. At
        /// most one of the supplier, location or type-only lines appears, chosen in that order.
        /// Example: IsByOR true, IsByIW false and an empty SupplierName give "Только заказы
        /// поставщикам".
        /// </summary>
        public string GetDescription()
        {
            var res = string.Empty;

            if (!string.IsNullOrEmpty(DocName)) res = $"Номер документа содержит: \"{DocName}\";\n ";

            if (!string.IsNullOrEmpty(TextMark))
                res += $"Товар спецификации содержит КИЗ: \"{TextMark}\";\n ";
            else if (!string.IsNullOrEmpty(TextGood))
                res += $"Товар спецификации содержит: \"{TextGood}\";\n ";

            if (IsByOR && !string.IsNullOrEmpty(SupplierName))
                res += $"Поставщик заказа содержит: \"{SupplierName}\";\n ";
            else if (IsByIW && !string.IsNullOrEmpty(LocFromName))
                res += $"Место хранения накладной содержит: \"{LocFromName}\";\n ";
            else if (IsByOR && !IsByIW)
                res += $"Только заказы поставщикам\n";
            else if (IsByIW && !IsByOR)
                res += $"Только накладные на перемещение\n";


            // ORState 2, the default, adds nothing. Only 0 and 1 add a state line, and only while
            // orders are included.
            if (IsByOR)
            {
                if (ORState == 0)
                    res += $"Статус заказов только \"Размещён\"\n";
                else if (ORState == 1)
                    res += $"Статус заказов только \"Принят\"\n";
            }


            // A single date wins over the range, and either end of the range may be missing.
            if (DateDoc != DateTime.MinValue)
            {
                res += $"Дата документа: {DateDoc.DateToStr()};\n ";
            }
            else if (DateDocFrom != DateTime.MinValue || DateDocTo != DateTime.MinValue)
            {
                res += $"Дата документа ";

                if (DateDocFrom != DateTime.MinValue)
                    res += $" c {DateDocFrom.DateToStr()}";
                if (DateDocTo != DateTime.MinValue)
                    res += $" по {DateDocTo.DateToStr()}";
            }

            // With no criteria the result is "Не задан" rather than an empty string.
            if (string.IsNullOrEmpty(res)) return "Не задан";

            return res;
        }



        /// <summary>
        /// Defaults include both document types, set ORState to 2 and TypeGood to "Артикул", leave
        /// every text empty and set every date to DateTime.MinValue, which the other methods treat
        /// as unset.
        /// </summary>
        public static Smt_ORCVIWFRFilter GetDefaultFilter()
        {
            return new Smt_ORCVIWFRFilter()
            {
                DocName = string.Empty,
                SupplierName = string.Empty,
                LocFromName = string.Empty,
                IsByOR = true,
                IsByIW = true,
                TypeGood = "Артикул",
                TextGood = string.Empty,
                DateDoc = DateTime.MinValue,
                DateDocFrom = DateTime.MinValue,
                DateDocTo = DateTime.MinValue,
                ScannedFullDoc = string.Empty,
                ORState = 2,
                TextMark = string.Empty
            };
        }

        public void Reset()
        {
            // Assigns the same values as GetDefaultFilter, then raises notifications by property
            // name.
            DocName = string.Empty;
            SupplierName = string.Empty;
            LocFromName = string.Empty;
            IsByOR = true;
            IsByIW = true;
            TypeGood = "Артикул";
            TextGood = string.Empty;
            DateDoc = DateTime.MinValue;
            DateDocFrom = DateTime.MinValue;
            DateDocTo = DateTime.MinValue;
            ScannedFullDoc = string.Empty;
            ORState = 2;
            TextMark = string.Empty;

            OnPropertyChanged("DocName");
            OnPropertyChanged("SupplierName");
            OnPropertyChanged("LocFromName");
            OnPropertyChanged("IsByOR");
            OnPropertyChanged("IsByIW");
            OnPropertyChanged("Article");
            OnPropertyChanged("DateDoc");
            OnPropertyChanged("DateDocFrom");
            OnPropertyChanged("DateDocTo");
            OnPropertyChanged("ORState");
            OnPropertyChanged("TextMark");
        }

        public bool IsEqual(Smt_ORCVIWFRFilter filter)
        {
            // ORState and ScannedFullDoc are not compared, so filters that differ only there count
            // as equal. A null argument throws.
            bool res = (DocName == filter.DocName && SupplierName == filter.SupplierName &&
                LocFromName == filter.LocFromName && IsByOR == filter.IsByOR &&
                IsByIW == filter.IsByIW && TypeGood == filter.TypeGood && TextGood == filter.TextGood &&
                DateDoc == filter.DateDoc && DateDocFrom == filter.DateDocFrom && DateDocTo == filter.DateDocTo && TextMark == filter.TextMark);
            return res;
        }

        public Smt_ORCVIWFRFilter Copy()
        {
            // Starting from the default means ORState and ScannedFullDoc, which are not copied
            // below, get 2 and an empty string rather than this filter's values.
            var res = GetDefaultFilter();
            res.DocName = DocName;
            res.SupplierName = SupplierName;
            res.LocFromName = LocFromName;
            res.IsByOR = IsByOR;
            res.IsByIW = IsByIW;
            res.TypeGood = TypeGood;
            res.TextGood = TextGood;
            res.DateDoc = DateDoc;
            res.DateDocFrom = DateDocFrom;
            res.DateDocTo = DateDocTo;
            res.TextMark = TextMark;
            return res;
        }
    }

}
