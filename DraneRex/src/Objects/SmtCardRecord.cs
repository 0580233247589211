/*
 * Immutable product card from the server. The constructor copies its sixteen arguments, in order,
 * into get-only properties, with no checks, conversions or defaults, so a null string stays null.
 * Callers must pass the values in exactly this order.
 */
namespace DraneRex.Objects
{
    /// <summary>
    /// Карточка товара (сервер)
    /// </summary>
    public class SmtCardRecord
    {
        /// <summary>
        /// Neighbouring arguments often share a type (five strings, two decimals, four ints, five
        /// bools), so swapping two of them still compiles and silently stores wrong data.
        /// </summary>
        public SmtCardRecord(int idClass, string article, string shortName, string country, string measurement, decimal price, decimal remain, int masurementId, bool isMarked, bool isNonMarkRemain, string codeTNVED, bool isOSU, bool isWeight, bool isAlcohol, int dataType, int dataSubType)
        {
            IdClass = idClass;
            Article = article;
            ShortName = shortName;
            Country = country;
            Measurement = measurement;
            Price = price;
            Remain = remain;
            MasurementId = masurementId;
            IsMarked = isMarked;
            IsNonMarkRemain = isNonMarkRemain;
            CodeTNVED = codeTNVED;
            IsOSU = isOSU;
            IsWeight = isWeight;
            IsAlcohol = isAlcohol;
            DataType = dataType;
            DataSubType = dataSubType;
        }

        public int IdClass { get; }
        public string Article { get; }
        public string ShortName { get; }
        public string Country { get; }
        public string Measurement { get; }
        public decimal Price { get; }
        public decimal Remain { get; }
        public int MasurementId { get; }
        public bool IsMarked { get; }
        public bool IsNonMarkRemain { get; }
        public string CodeTNVED { get; }
        public bool IsOSU { get; }
        public bool IsWeight { get; }
        public bool IsAlcohol { get; }
        /// <summary>
        /// DataType keeps the raw number; SmtCardType names 0 as a single item and 1 as a packing,
        /// but no conversion happens here.
        /// </summary>
        public int DataType { get; }
        public int DataSubType { get; }
    }
}
