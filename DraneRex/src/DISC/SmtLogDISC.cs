/*
 * Holds one markdown log row as read-only values. The constructor copies its ten arguments into
 * get-only properties, so a row cannot change once it is built.
 */
using System;

namespace DraneRex.DISC
{
    /// <summary>
    /// Строка журнала уценки для сервера (печать ценников DiscountBO.PrintPriceCardBegin, передача DiscountBO.SendDiscountData)
    /// </summary>
    public class SmtLogDISC
    {
        /// <summary>
        /// The arguments are positional and several share a type: article, discArticle, reason and
        /// discBarcode are strings, and quantityBarcode, quantityScan, price and discPrice are
        /// decimals. Swapping two of them compiles without error and only shows up in the stored
        /// row.
        /// </summary>
        public SmtLogDISC(string article, decimal quantityBarcode, decimal quantityScan, DateTime dateScan, decimal price, string discArticle,
            decimal discPrice, int printedQuantity, string reason, string discBarcode)
        {
            Article = article;
            QuantityBarcode = quantityBarcode;
            QuantityScan = quantityScan;
            DateScan = dateScan;
            Price = price;
            DiscArticle = discArticle;
            DiscPrice = discPrice;
            PrintedQuantity = printedQuantity;
            Reason = reason;
            DiscBarcode = discBarcode;
        }

        public string Article { get; }
        public decimal QuantityBarcode { get; }
        public decimal QuantityScan { get; }
        public DateTime DateScan { get; }
        public decimal Price { get; }
        public string DiscArticle { get; }
        public decimal DiscPrice { get; }
        public int PrintedQuantity { get; }
        public string Reason { get; }
        public string DiscBarcode { get; }
    }
}
