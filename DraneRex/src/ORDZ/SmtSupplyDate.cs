/*
 * An immutable, serializable record of an expected delivery: article, supply date and quantity,
 * fixed in the constructor and read through getters. Smt_SupplyDate holds the same values with
 * setters and formatted strings for display.
 */
using System;

namespace DraneRex.ORDZ
{
    [Serializable]
    public class SmtSupplyDate
    {
        private readonly string _article;
        private readonly DateTime _supplyDate;
        private readonly decimal _quantity;

        public SmtSupplyDate(string article, DateTime supplyDate, decimal quantity)
        {
            _article = article;
            _supplyDate = supplyDate;
            _quantity = quantity;
        }
        /// <summary>
        /// Артикул
        /// </summary>
        public string Article { get { return _article; } }
        /// <summary>
        /// Дата поставки
        /// </summary>
        public DateTime SupplyDate { get { return _supplyDate; } }
        /// <summary>
        /// Ожидаемое количество
        /// </summary>
        public decimal Quantity { get { return _quantity; } }

    }
}
