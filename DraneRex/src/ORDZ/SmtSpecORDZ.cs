/*
 * One serializable specification line for an article: stock levels, sale rate, shop remainder,
 * supply date, order offer and awaited quantity. All fields are readonly and set once in the
 * constructor, and the class is the element type of SmtResultORDZ.Spec. It carries a subset of the
 * values in SmtCardRecordORDZ and handles a missing supply date the same way.
 */
using System;
using System.Data.Common;

namespace DraneRex.ORDZ
{
    [Serializable]
    public class SmtSpecORDZ
    {
        private readonly string _article;
        private readonly decimal _showLevel;
        private readonly decimal _maxLevel;
        private readonly decimal _minLevel;
        private readonly decimal _saleRate;
        private readonly decimal _reminder;
        private readonly DateTime _supplyDate;
        private readonly decimal _orderOffer;
        private readonly decimal _awaitedQuantity;

        public SmtSpecORDZ(string article, decimal showLevel, decimal maxLevel, decimal minLevel, decimal saleRate,
            decimal reminder,  DateTime? supplyDate,  decimal orderOffer,  decimal awaitedQuantity)
        {
            _article =  article;
            _showLevel = showLevel;
            _maxLevel = maxLevel;
            _minLevel = minLevel;
            _saleRate = saleRate;
            _reminder = reminder;
            // The field is not nullable, so a missing supply date is stored as DateTime.MinValue,
            // which stands for no date here.
            if (supplyDate == null)
            {
                _supplyDate = DateTime.MinValue;
            }
            else
            {
                // Here supplyDate has a value, and Convert.ToDateTime returns that date.
                _supplyDate = Convert.ToDateTime(supplyDate);
            }
            _orderOffer = orderOffer;
            _awaitedQuantity = awaitedQuantity;
        }
        /// <summary>
        /// Артикул
        /// </summary>
        public string Article { get { return _article; } }
        /// <summary>
        /// Уровень насыщенности, шт
        /// </summary>
        public decimal ShowLevel { get { return _showLevel; } }
        /// <summary>
        /// Уровень От, шт
        /// </summary>
        public decimal MaxLevel { get { return _maxLevel; } }
        /// <summary>
        /// Уровень До, шт.
        /// </summary>
        public decimal MinLevel { get { return _minLevel; } }
        /// <summary>
        /// Норма продаж, шт
        /// </summary>
        public decimal SaleRate { get { return _saleRate; } }
        /// <summary>
        /// Остаток магазина, шт.
        /// </summary>
        public decimal Reminder { get { return _reminder; } }
        /// <summary>
        /// Дата поставки
        /// </summary>
        public DateTime SupplyDate { get { return _supplyDate; } }
        /// <summary>
        /// Предложение на заказ, шт
        /// </summary>
        public decimal OrderOffer { get { return _orderOffer; } }
        /// <summary>
        /// Ожидаемая поставка от поставщика
        /// </summary>
        public decimal AwaitedQuantity { get { return _awaitedQuantity; } }

    }
}
