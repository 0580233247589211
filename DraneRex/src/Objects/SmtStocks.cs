/*
 * Immutable serializable stock-level record for one article: current reminder, show level, maximum
 * and minimum levels, sale rate, package size and minimum quantity, all decimals. The constructor
 * copies each argument into a readonly field declared below it, so the values never change after
 * creation. No relation between the values is enforced: MinLevel may exceed MaxLevel, and PackSize
 * or SaleRate may be zero, so any code that divides by them must check for zero first.
 */
using System;

namespace DraneRex.Objects
{
    [Serializable]
    public class SmtStocks
    {
        public SmtStocks(string article, decimal reminder, decimal showLevel, decimal maxLevel, decimal minLevel, decimal saleRate, decimal packSize, decimal minQuantity)
        {
            _article = article;
            _reminder = reminder;
            _showLevel = showLevel;
            _maxLevel = maxLevel;
            _minLevel = minLevel;
            _saleRate = saleRate;
            _packSize = packSize;
            _minQuantity = minQuantity;
        }

        private readonly string _article;
        private readonly decimal _reminder;
        private readonly decimal _showLevel;
        private readonly decimal _maxLevel;
        private readonly decimal _minLevel;
        private readonly decimal _saleRate;
        private readonly decimal _packSize;
        private readonly decimal _minQuantity;

        public string Article { get { return _article; } }
        public decimal Reminder { get { return _reminder; } }
        public decimal ShowLevel { get { return _showLevel; } }
        public decimal MaxLevel { get { return _maxLevel; } }
        public decimal MinLevel { get { return _minLevel; } }
        public decimal SaleRate { get { return _saleRate; } }
        public decimal PackSize { get { return _packSize; } }
        public decimal MinQuantity { get { return _minQuantity; } }
    }
}
