/*
 * Immutable record of the nearest supply of one article on an order, pairing the article with its
 * supply date and the decimal OrderOffer.
 */
using System;

namespace DraneRex.Objects
{
    /// <summary>
    /// Ближайшая поставка товара по заказу (сервер)
    /// </summary>
    public class SmtOrderRALLEMEX
    {
        public SmtOrderRALLEMEX(string article, DateTime supplyDate, decimal orderOffer)
        {
            Article = article;
            SupplyDate = supplyDate;
            OrderOffer = orderOffer;
        }

        public string Article { get; }
        public DateTime SupplyDate { get; }
        public decimal OrderOffer { get; }
    }
}
