/*
 * Two serializable value records: one holds an order row's ordered and collected quantities, the
 * other a scanned mark. Every property is get-only and set through the constructor.
 */
using System;

namespace DraneRex.OCPI
{
    /// <summary>Строка собранного заказа, как она передаётся на сервер (OrderPickingBO.SendOrderPicking).</summary>
    [Serializable]
    public class SmtSpecOCPI
    {
        public SmtSpecOCPI(int specItem, string article, decimal quantity, decimal realQuantity, bool isAvaliable)
        {
            SpecItem = specItem;
            Article = article;
            Quantity = quantity;
            RealQuantity = realQuantity;
            IsAvaliable = isAvaliable;
        }

        /// <summary>
        /// Number of the row within the order; a mark carries the same value to point at its row.
        /// </summary>
        public int SpecItem { get; }
        public string Article { get; }
        /// <summary>Количество по заказу</summary>
        public decimal Quantity { get; }
        /// <summary>Собранное количество</summary>
        public decimal RealQuantity { get; }
        public bool IsAvaliable { get; }
    }

    /// <summary>Отсканированная марка строки заказа (код маркировки или акцизная марка алкоголя).</summary>
    [Serializable]
    public class SmtMarkOCPI
    {
        public SmtMarkOCPI(int specItem, string barcode, string mark, decimal quantity, bool isAlcohol)
        {
            SpecItem = specItem;
            Barcode = barcode;
            Mark = mark;
            Quantity = quantity;
            IsAlcohol = isAlcohol;
        }

        public int SpecItem { get; }
        public string Barcode { get; }
        public string Mark { get; }
        public decimal Quantity { get; }
        /// <summary>
        /// Tells the two kinds of mark apart: true for an alcohol excise stamp, false for a marking
        /// code.
        /// </summary>
        public bool IsAlcohol { get; }
    }
}
