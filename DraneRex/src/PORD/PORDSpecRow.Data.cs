using System;
using System.Collections.Generic;
using DraneRex.Objects;

namespace DraneRex.PORD
{
    /// <summary>
    /// Data part of a pre-order line (PORDSpecRow.cs holds its display part): the card's levels, sale rate, packing and
    /// promotion date (STArticlesPORD) and the card's properties shown with the quantity.
    /// </summary>
    public partial class PORDSpecRow
    {
        public decimal ShowLevel { get; set; }
        public decimal MaxLevel { get; set; }
        public decimal MinLevel { get; set; }
        public decimal SaleRate { get; set; }
        public decimal PackSize { get; set; }
        public decimal MinQuantity { get; set; }
        /// <summary>Дата окончания акции (DateTime.MinValue - нет акции)</summary>
        public DateTime MarketingData { get; set; }
        [SQLite.Ignore]
        public List<Smt_Props> Props { get; set; }
    }
}
