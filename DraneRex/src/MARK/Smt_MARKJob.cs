using System;

using DraneRex.Core;
using DraneRex.Objects;

namespace DraneRex.MARK
{
    /// <summary>
    /// Задание для предварительного подсчёта КИЗ (BARCODE5214)
    /// </summary>
    public class Smt_MARKJob : Smt_Job
    {
        #region Свойства

        /// <summary>
        /// Идентификатор документа (накладная поставщика, накладная на перемещение,УПД), null - если пересчёт без документа
        /// </summary>
        public string DocID { get; set; }

        /// <summary>
        /// Тип документа (накладная поставщика, накладная на перемещение,УПД), null - если пересчёт без документа
        /// </summary>
        public string DocType { get; set; }
        
        /// <summary>
        /// Номер документа поставщика (прихода по поставщику, накладной по перемещению)
        /// </summary>
        public string DocSupplID { get; set; }

        /// <summary>
        /// Дата создания
        /// </summary>
        public DateTime CreateDate { get; set; }

        /// <summary>
        /// Накладная поставщика
        /// </summary>
        public string SupplierInvoice { get; set; }

        /// <summary>
        /// Статус задания: 0-справочное, 1-сформированное, 2-в работе, 3-выполненное, 4-есть расхождение
        /// </summary>
        public int Status { get; set; } 

        /// <summary>
        /// Признак, что задание по документу
        /// </summary>
        public bool IsByDoc
        {
            get
            {
                // An empty string counts the same as null: the job is treated as having no
                // document.
                return !string.IsNullOrEmpty(DocID);
            }
        }

        /// <summary>
        /// Имя приходной накладной
        /// </summary>
        public string NameWEorUI
        {
            // Example: DocSupplID "A-17" and DocID "555" give "A-17\n(555)". Null parts become
            // empty strings.
            get { return DocSupplID + "\n(" + DocID + ")"; }
        }

        /// <summary>
        /// Имя для приходной накладной от поставщика появлющийся до создания УПД
        /// </summary>
        public string NameBeforeUI
        {
            get
            {
                // The date is formatted by ServiceFunc.DateToStr. The supplier name comes last, so
                // it is the part cut off first by the limit below.
                string str = string.Format("{0} от {1} \n от поставщика {2} ", DocSupplID,
                    ServiceFunc.DateToStr(CreateDate), ClientName);
                // The text is cut to 100 characters plus "...", so the result is at most 103
                // characters.
                if (str.Length > 100)
                    str = str.Substring(0, 100) + "...";
                return str;
            }
        }

        /// <summary>
        /// Имя документа
        /// </summary>
        public string NameDoc
        {
            get
            {
                // Only WE and UI get the supplier number plus id. IW and any other type show the
                // bare DocID.
                if (DocType == "WE" || DocType == "UI")
                    return NameWEorUI;
                else
                    return DocID;
            }
        }

        /// <summary>
        /// Код подразделения получателя при перемещении
        /// </summary>
        public int LocToID { get; set; }
        
        /// <summary>
        /// Подразделение получатель при перемещении
        /// </summary>
        public string LocToName { get; set; }

        /// <summary>
        /// Код поставщика 
        /// </summary>
        public int ClientID{ get; set; }
        
        /// <summary>
        /// Поставщик
        /// </summary>
        public string ClientName{ get; set; }

        /// <summary>
        /// Задание для УПД без документа пересчёта
        /// </summary>
        public bool IsCreateBeforeUI { get; set; }

        /// <summary>
        /// Задания для УПД без документа пересчёта
        /// </summary>
        public bool IsCreateBeforeUIDoc { get
            {
                // This is true only for a before-UI job that has no document id. A job with a
                // DocID is never in this state, even if the flag is set.
                return IsCreateBeforeUI && IsByDoc == false;
            } }

        /// <summary>
        /// Признак отображения на панели инф о документе SearchResult
        /// </summary>
        public bool IsShowDocInfo
        {
            get
            {
                // Info is shown for document-bound jobs and for before-UI jobs without a document.
                return IsCreateBeforeUIDoc || IsByDoc;
            }
        }

        /// <summary>
        /// Имя штрихкода на форме
        /// </summary>
        public string NameDocProc
        {
            get
            {
                // This check comes first because before-UI jobs have no DocID, and NameDoc would
                // otherwise show an empty name.
                if (IsCreateBeforeUIDoc)
                    return NameBeforeUI;
                else
                    return NameDoc;
            }
        }

        // Строка с описанием задания (вид операции, документ и ИД)
        public override string InfoStr
        {
            get
            {
                string InfoStr = string.Format("Подсчёт кодов КИЗ .");
                // The document part is added only for WE and IW. For UI, or for a job without a
                // document, only the operation and GUID appear.
                if(!string.IsNullOrEmpty(DocID))
                {
                    if (DocType == "WE")
                        InfoStr += $"по накладной поставщика: {DocID}.";
                    if (DocType == "IW")
                        InfoStr += $"по накладной на перемещение: {DocID}.";
                }
                InfoStr += $" GUID: {GUID}.";
                return InfoStr;
            }
        }
        #endregion

    }
}
