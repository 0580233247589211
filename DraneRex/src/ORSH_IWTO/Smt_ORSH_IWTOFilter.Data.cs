using System;

namespace DraneRex.ORSH_IWTO
{
    /// <summary>
    /// Data half of the shipping documents' filter (Smt_ORSH_IWTOFilter.cs holds its rules): the
    /// document kinds shown, the texts the documents must contain and the document dates
    /// (DateTime.MinValue - not set).
    /// </summary>
    public partial class Smt_ORSH_IWTOFilter
    {
        /// <summary>Номер документа содержит</summary>
        public string DocName { get; set; }
        /// <summary>Контрагент заказа от клиента содержит</summary>
        public string ClientName { get; set; }
        /// <summary>Место поставки складского требования содержит</summary>
        public string LocToName { get; set; }
        public bool IsByOC { get; set; }
        public bool IsBySO { get; set; }
        public bool IsByOR { get; set; }
        /// <summary>Поле товара, по которому ищется TextGood</summary>
        public string TypeGood { get; set; }
        public string TextGood { get; set; }
        public DateTime DateDoc { get; set; }
        public DateTime DateDocFrom { get; set; }
        public DateTime DateDocTo { get; set; }
        /// <summary>Штрихкод документа (OC|ID|дата), отсканированный в фильтре</summary>
        public string ScannedFullDoc { get; set; }
        /// <summary>0 - только собранные заказы от клиента, 1 - все</summary>
        public int StateOC { get; set; }
    }
}
