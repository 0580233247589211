/*
 * Filter for the list of client orders, warehouse requisitions and supplier orders. Its setter
 * methods keep related criteria consistent: a single document date clears the from/to range, a
 * client name restricts the filter to client orders, and a destination location restricts it to
 * requisitions. GetDescription turns the current criteria into readable text, or "Не задан" when
 * nothing applies. GetDefaultFilter, Reset and Copy share the same default values, and IsEqual
 * compares two filters field by field.
 */
using System;
using System.ComponentModel;
using DraneRex.Core;

namespace DraneRex.ORSH_IWTO
{
    public partial class Smt_ORSH_IWTOFilter : INotifyPropertyChanged
    {
        /// <summary>
        /// При изменении свойства объекта
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Уведомляет пользовательский интерфейс об изменении свойства
        /// </summary>
        /// <param name="prop">Имя свойства</param>
        public void OnPropertyChanged(string prop = "")
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(prop));
        }

        /// <summary>
        /// Устанавливает дату документа
        /// </summary>
        /// <param name="dateDoc"></param>
        public void SetDateDoc(DateTime dateDoc)
        {
            // DateTime.MinValue means no date, so passing it leaves all three dates untouched; a
            // real date clears both ends of the range.
            if (dateDoc != DateTime.MinValue)
            {
                DateDoc = dateDoc;
                DateDocFrom = DateTime.MinValue;
                DateDocTo = DateTime.MinValue;
            }
        }

        /// <summary>
        /// Устанавливает дату ОТ документа
        /// </summary>
        /// <param name="dateFrom"></param>
        public void SetDateFrom(DateTime dateFrom)
        {
            // Setting one end of the range clears the single date but keeps the other end.
            if (dateFrom != DateTime.MinValue)
            {
                DateDocFrom = dateFrom;
                DateDoc = DateTime.MinValue;
            }
        }

        /// <summary>
        /// Устанавливает дату ПО документа
        /// </summary>
        /// <param name="dateTo"></param>
        public void SetDateTo(DateTime dateTo)
        {
            if (dateTo != DateTime.MinValue)
            {
                DateDoc = DateTime.MinValue;
                DateDocTo = dateTo;
            }
        }

        /// <summary>
        /// Устанавливает контрагента для ЗАКАЗОВ ОТ КЛИЕНТА
        /// </summary>
        /// <param name="supplier"></param>
        public void SetClientNameAndState(string supplier, bool isState, int stateOC)
        {
            // supplier must not be null because Trim is called on it. A non-empty name restricts
            // the filter to client orders and clears the location.
            ClientName = supplier.Trim();
            if (!string.IsNullOrEmpty(ClientName))
            {
                IsByOC = true;
                IsBySO = false;
                LocToName = string.Empty;
            }
            StateOC = stateOC;
            // StateOC stays 0 only when isState is true and stateOC is 0; every other combination
            // stores 1. Example: isState false with stateOC 0 ends with StateOC 1.
            if (isState && stateOC == 0)
            {
                IsByOC = true;
                IsBySO = false;
                LocToName = string.Empty;
            }
            else
                StateOC = 1;
        }

        /// <summary>
        /// Устанавливает склад-получатель для СКЛАДСКИХ ТРЕБОВАНИЙ
        /// </summary>
        /// <param name="locName"></param>
        public void SetLocFromName(string locName)
        {
            // locName must not be null. An empty result after trimming leaves the document-type
            // flags and ClientName unchanged.
            LocToName = locName.Trim();
            if (!string.IsNullOrEmpty(LocToName))
            {
                IsByOC = false;
                IsBySO = true;
                ClientName = string.Empty;
            }
        }

        public string GetDescription()
        {
            string filterString = string.Empty;
            // Each part ends with a semicolon, a newline and a space, so every following part
            // starts indented by one space.
            if (!string.IsNullOrEmpty(DocName))
                filterString = string.Format("Название содержит: \"{0}\";\n ", DocName);
            if (!string.IsNullOrEmpty(TextGood))
                filterString += string.Format("Товар спецификации содержит: \"{0}\";\n ", TextGood);
            // Client criteria take priority: when a client name or StateOC 0 is set, the location
            // criterion is not described even if present.
            if (!string.IsNullOrEmpty(ClientName) || StateOC == 0)
            {
                if (!string.IsNullOrEmpty(ClientName))
                    filterString += string.Format("Контрагент заказа от клиента содержит: \"{0}\";\n ", ClientName);
                if (StateOC == 0)
                    filterString += "Состояние заказа от клиента: только собранные заказы;\n ";
            }
            else if (!string.IsNullOrEmpty(LocToName))
            {
                filterString += string.Format("Место поставки складского требования содержит: \"{0}\";\n ", LocToName);
            }
            // Lists every excluded document type. Example: IsBySO and IsByOR false give "складских
            // требований, заказов поставщику с собств. контрагентом". The clause is appended only
            // when earlier criteria already produced text.
            if (!IsByOC || !IsByOR || !IsBySO)
            {
                bool isKey = false;
                string locResult = string.Empty;
                if (!IsByOC)
                {
                    locResult += "заказов от клиента";
                    isKey = true;
                }
                if (!IsBySO)
                {
                    if (isKey)
                        locResult += ", ";
                    locResult += "складских требований";
                    isKey = true;
                }
                if (!IsByOR)
                {
                    if (isKey)
                        locResult += ", ";
                    locResult += "заказов поставщику с собств. контрагентом";
                }
                if (!string.IsNullOrEmpty(filterString))
                    filterString += string.Format(" Кроме {0}\n", locResult);
            }

            // A single date wins over the range. A range prints either or both ends, so with only
            // DateDocTo set the text reads "Дата документа  по" followed by that date.
            if (DateDoc != DateTime.MinValue)
                filterString += string.Format("Дата документа: {0};\n ", DateDoc.DateToStr());
            else if (DateDocFrom != DateTime.MinValue || DateDocTo != DateTime.MinValue)
            {
                filterString += "Дата документа ";
                if(DateDocFrom != DateTime.MinValue)
                    filterString += string.Format(" c {0}", DateDocFrom.DateToStr());
                if (DateDocTo != DateTime.MinValue)
                    filterString += string.Format(" по {0}", DateDocTo.DateToStr());
            }
            // "Не задан" is returned when no criterion produced any text.
            if (string.IsNullOrEmpty(filterString))
                return "Не задан";
            return filterString;
        }

        public static Smt_ORSH_IWTOFilter GetDefaultFilter()
        {
            // Defaults: all three document types enabled, search by article, no dates and StateOC
            // 1.
            return new Smt_ORSH_IWTOFilter()
            {
                DocName = string.Empty,
                ClientName = string.Empty,
                LocToName = string.Empty,
                IsByOC = true,
                IsBySO = true,
                TypeGood = "Артикул",
                TextGood = string.Empty,
                DateDoc = DateTime.MinValue,
                DateDocFrom = DateTime.MinValue,
                DateDocTo = DateTime.MinValue,
                ScannedFullDoc = string.Empty,
                IsByOR = true,
                StateOC = 1,
            };
        }

        public void Reset()
        {
            // Restores the same values that GetDefaultFilter uses, then raises change
            // notifications.
            DocName = string.Empty;
            ClientName = string.Empty;
            LocToName = string.Empty;
            IsByOC = true;
            IsBySO = true;
            TypeGood = "Артикул";
            TextGood = string.Empty;
            DateDoc = DateTime.MinValue;
            DateDocFrom = DateTime.MinValue;
            DateDocTo = DateTime.MinValue;
            ScannedFullDoc = string.Empty;
            IsByOR = true;
            StateOC = 1;
            OnPropertyChanged("DocName");
            OnPropertyChanged("ClientName");
            OnPropertyChanged("LocFromName");
            OnPropertyChanged("IsByOC");
            OnPropertyChanged("IsBySO");
            OnPropertyChanged("Article");
            OnPropertyChanged("DateDoc");
            OnPropertyChanged("DateDocFrom");
            OnPropertyChanged("DateDocTo");
            OnPropertyChanged("ScannedFullDoc");
            OnPropertyChanged("IsByOR");
            OnPropertyChanged("StateOC");
        }

        /// <summary>
        /// Сравнивает два фильтра
        /// </summary>
        /// <param name="filter">Проверяемый фильтр</param>
        /// <returns></returns>
        public bool IsEqual(Smt_ORSH_IWTOFilter filter)
        {
            // Compares DocName, ClientName, LocToName, IsByOC, IsBySO, TypeGood, TextGood and the
            // three dates; filter must not be null.
            return DocName == filter.DocName 
                && ClientName == filter.ClientName
                && LocToName == filter.LocToName
                && IsByOC == filter.IsByOC
                && IsBySO == filter.IsBySO
                && TypeGood == filter.TypeGood
                && TextGood == filter.TextGood
                && DateDoc == filter.DateDoc
                && DateDocFrom == filter.DateDocFrom
                && DateDocTo == filter.DateDocTo;
        }

        /// <summary>
        /// Копирует фильтр
        /// </summary>
        /// <returns></returns>
        public Smt_ORSH_IWTOFilter Copy()
        {
            // ScannedFullDoc is not copied; the copy takes its default
            // value from GetDefaultFilter.
            Smt_ORSH_IWTOFilter filter = GetDefaultFilter();
            // Because the copy starts from the defaults, any field not assigned below keeps its
            // default value.
            filter.DocName = DocName;
            filter.ClientName = ClientName;
            filter.LocToName = LocToName;
            filter.IsByOC = IsByOC;
            filter.IsBySO = IsBySO;
            filter.TypeGood = TypeGood;
            filter.TextGood = TextGood;
            filter.DateDoc = DateDoc;
            filter.DateDocFrom = DateDocFrom;
            filter.DateDocTo = DateDocTo;
            filter.StateOC = StateOC;
            filter.IsByOR = IsByOR;
            return filter;
        }
    }
}
