/*
 * Immutable server product card with the extra data for a sales-floor check: yesterday's sales,
 * the IsPricersForTenth flag and a marketing date. The eighteen constructor arguments are copied
 * one to one into get-only properties, with no checks.
 */
using System;

namespace DraneRex.Objects
{
    /// <summary>
    /// Карточка товара для контроля зала (сервер)
    /// </summary>
    public class SmtCardRecordRALLEMEX
    {
        /// <summary>
        /// Unlike SmtCardRecord1, this has no dataType or dataSubType. isPricersForTenth and
        /// saleYesterday come between codeTNVED and isOSU, and marketingData comes last, so
        /// argument positions differ from those of the other card records.
        /// </summary>
        public SmtCardRecordRALLEMEX(int idClass, string article, string shortName, string country, string measurement, decimal price, decimal reminder, int measurementId, bool isMarketingPrice, bool isMarked, bool isNonMarkRemain, string codeTNVED, bool isPricersForTenth, decimal saleYesterday, bool isOSU, bool isWeight, bool isAlcohol, DateTime marketingData)
        {
            IdClass = idClass;
            Article = article;
            ShortName = shortName;
            Country = country;
            Measurement = measurement;
            Price = price;
            Reminder = reminder;
            MeasurementId = measurementId;
            IsMarketingPrice = isMarketingPrice;
            IsMarked = isMarked;
            IsNonMarkRemain = isNonMarkRemain;
            CodeTNVED = codeTNVED;
            IsPricersForTenth = isPricersForTenth;
            SaleYesterday = saleYesterday;
            IsOSU = isOSU;
            IsWeight = isWeight;
            IsAlcohol = isAlcohol;
            MarketingData = marketingData;
        }

        public int IdClass { get; }
        public string Article { get; }
        public string ShortName { get; }
        public string Country { get; }
        public string Measurement { get; }
        public decimal Price { get; }
        public decimal Reminder { get; }
        public int MeasurementId { get; }
        public bool IsMarketingPrice { get; }
        public bool IsMarked { get; }
        public bool IsNonMarkRemain { get; }
        public string CodeTNVED { get; }
        public bool IsPricersForTenth { get; }
        public decimal SaleYesterday { get; }
        public bool IsOSU { get; }
        public bool IsWeight { get; }
        public bool IsAlcohol { get; }
        /// <summary>
        /// DateTime is a value type with no null state, so whatever the caller passes, including
        /// default(DateTime), is kept exactly as given.
        /// </summary>
        public DateTime MarketingData { get; }
    }
}
