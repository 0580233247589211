using System.Xml.Serialization;

namespace DraneRex.MARK
{
    /// <summary>
    /// Спецификация для предварительного подсчёта КИЗ (BARCODE5214)
    /// </summary>
    public class Smt_Spec
        {
        #region Свойства

        /// <summary>
        /// Номер строки
        /// </summary>
        public int SpecItem { get; set; }

        /// <summary>
        /// Артикул
        /// </summary>
        public string Article { get; set; }

        /// <summary>
        /// Доп артикул
        /// </summary>
        public string SubArticle { get; set; }

        /// <summary>
        /// Наименование
        /// </summary>
        public string ShortName { get; set; }

        /// <summary>
        /// Количество
        /// </summary>
        public decimal Quantity { get; set; }

        /// <summary>
        /// Проведённое количество
        /// </summary>
        public decimal QuantityProc { get; set; }

        /// <summary>
        /// Количество строка
        /// </summary>
        public string QuantityStr { get { return "кол: " + Quantity.ToString(); } }

        /// <summary>
        /// Номер строки строка
        /// </summary>
        public string SpecItemStr { get { return SpecItem.ToString() + ". "; } }

        #endregion
    }
}
