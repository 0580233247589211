using System;

namespace DraneRex.ORCV_IWFR
{
    /// <summary>
    /// Поля фильтра документов приёма (Smt_ORCVIWFRFilter.cs - его методы): номер, товар или КИЗ спецификации,
    /// заказы поставщику (поставщик, статус) и накладные на перемещение (место хранения), дата документа.
    /// </summary>
    public partial class Smt_ORCVIWFRFilter
    {
        public string DocName { get; set; }
        public string SupplierName { get; set; }
        public string LocFromName { get; set; }
        public bool IsByOR { get; set; }
        public bool IsByIW { get; set; }
        /// <summary>Вид поиска товара ("Артикул")</summary>
        public string TypeGood { get; set; }
        public string TextGood { get; set; }
        public string TextMark { get; set; }
        public DateTime DateDoc { get; set; }
        public DateTime DateDocFrom { get; set; }
        public DateTime DateDocTo { get; set; }
        /// <summary>Отсканированный штрихкод документа ("OR|…", "IW|…")</summary>
        public string ScannedFullDoc { get; set; }
        /// <summary>Статус заказов: 0 - размещён, 1 - принят, 2 - все</summary>
        public int ORState { get; set; }
    }
}
