/*
 * Adds read-only display text for a specification row's quantity and date values, each computed on
 * every read from the underlying properties through shared formatting helpers.
 */
using DraneRex.Core;
using DraneRex.Objects;
using System;

namespace DraneRex.PORD
{
    public partial class PORDSpecRow : PROCSpecRow
    {
        /// <summary>
        /// These expression-bodied properties hold no cached text, so a change to the underlying
        /// quantity shows on the next read.
        /// </summary>
        public string RemainStartStr => ServiceFunc.ToQuantityStr(this.RemainStart);
        public string ShowLevelStr => ServiceFunc.ToQuantityStr(this.ShowLevel);
        public string MaxLevelStr => ServiceFunc.ToQuantityStr(this.MaxLevel);
        public string MinLevelStr => ServiceFunc.ToQuantityStr(this.MinLevel);
        public string SaleRateStr => ServiceFunc.ToQuantityStr(this.SaleRate);
        public string PackSizeStr => ServiceFunc.ToQuantityStr(this.PackSize);
        public string MinQuantityStr => ServiceFunc.ToQuantityStr(this.MinQuantity);
        /// <summary>
        /// DateTime.MinValue means no date and shows as empty text.
        /// </summary>
        public string MarketingDataStr
        {
            get
            {
                // Any value other than the sentinel goes to the short date formatter.
                return this.MarketingData == DateTime.MinValue ? string.Empty : ServiceFunc.DateToStrShort(this.MarketingData);
            }
        }
    }
}
