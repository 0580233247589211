/*
 * Holds one scan log entry: the original barcode, article, quantity and scan time. Values are set
 * only in the constructor and exposed through read-only properties; the serializable class is the
 * element type of SmtResultORDZ.Log.
 */
using System;
using System.Data.Common;

namespace DraneRex.ORDZ
{
    [Serializable]
    public class SmtLogORDZ
    {
        private string _barcode;
        private readonly string _article;
        private decimal _quantity;
        private DateTime _dateScan;
        public SmtLogORDZ(string barcode, string article, decimal quantity, DateTime dateScan)
        {
            _barcode = barcode;
            _article = article;
            _quantity = quantity;
            _dateScan = dateScan;
        }

        /// <summary>
        /// Штрих-код оригинальный
        /// </summary>
        public string Barcode { get { return _barcode; } }
        /// <summary>
        /// Артикул товара
        /// </summary>
        public string Article { get { return _article; } }
        /// <summary>
        /// Количество
        /// </summary>
        public decimal Quantity { get { return _quantity; } }
        /// <summary>
        /// Время сканирования
        /// </summary>
        public DateTime DateScan { get { return _dateScan; } }
    }
}
