using System;
using System.Data.Common;

namespace DraneRex.ORDZ
{
    /// <summary>
    /// Immutable snapshot of one article's order-planning card. Marked serializable so it can be
    /// stored or transferred as a whole; only the short name and subarticle fields are writable.
    /// </summary>
    [Serializable]
    public class SmtCardRecordORDZ
    {
        /// <summary>
        /// Індекс класифікації згідно поточної відомості ТТС (класифікатор в поточній конфігурації)
        /// </summary>
        private readonly int _idClass;
        /// <summary>
        /// Артикул
        /// </summary>
        private readonly string _article;
        /// <summary>
        /// Коротке ім’я
        /// </summary>
        private string _shortName;
        /// <summary>
        /// Одиниця вимірювання
        /// </summary>
        private readonly string _measurement;
        /// <summary>
        /// Відхилення кількості
        /// </summary>
        private readonly decimal _quantityDeviation;
        /// <summary>
        /// Країна походження
        /// </summary>
        private readonly string _country;
        /// <summary>
        /// Коментар до запису картки
        /// </summary>
        private readonly string _cardComment;
        /// <summary>
        /// Роздробна ціна Без ПДВ
        /// </summary>
        private readonly decimal _price;
        /// <summary>
        /// Рівень насиченості, шт
        /// </summary>
        private readonly decimal _showLevel;
        /// <summary>
        /// Рівень Від, шт
        /// </summary>
        private readonly decimal _maxLevel;
        /// <summary>
        /// Рівень До, шт.
        /// </summary>
        private readonly decimal _minLevel;
        /// <summary>
        /// Норма продажів, шт
        /// </summary>
        private readonly decimal _saleRate;
        /// <summary>
        /// Залишок магазину, шт.
        /// </summary>
        private readonly decimal _reminder;
        /// <summary>
        /// Дата поставки
        /// </summary>
        private readonly DateTime _supplyDate;
        /// <summary>
        /// Пропозиція на заказ, шт
        /// </summary>
        private readonly decimal _orderOffer;

        //Для звіту ТТС
        /// <summary>
        /// Ідентифікатор одиниці виміру
        /// </summary>
        private readonly int _measurementId;
        /// <summary>
        /// Підвид
        /// </summary>
        private string _subarticle;
        /// <summary>
        /// Кількість одиниць виміру в упаковці
        /// </summary>
        private readonly decimal _packSize;
        /// <summary>
        /// Мінімальна партія
        /// </summary>
        private readonly decimal _minQuantity;
        /// <summary>
        /// Остаток у постачальника
        /// </summary>
        private readonly decimal _supplRemain;
        /// <summary>
        /// Очікуване постачання від постачальника
        /// </summary>
        private readonly decimal _awaitedQuantity;
        /// <summary>
        /// Признак маркетингового заказу своїм КПТ(згідно ЦВ)
        /// </summary>
        private readonly bool _isMarketingCQ;
        /// <summary>
        /// Количество запланированное на проведение инвентаризации
        /// </summary>
        private readonly decimal _quantityWI;

        /// <summary>
        /// Takes every field positionally. The argument order must match the callers exactly,
        /// because several adjacent decimals would silently swap if reordered.
        /// </summary>
        public SmtCardRecordORDZ(int idClass, string article, string shortName, string measurement, decimal quantityDeviation,
            string country,  string cardComment,  decimal price,  decimal showLevel, decimal maxLevel,
             decimal minLevel,  decimal saleRate,  decimal reminder,  DateTime? supplyDate,  decimal orderOffer, 
            int measurementId, string subarticle,  decimal packSize, decimal minQuantity, decimal supplRemain, 
            decimal awaitedQuantity,  bool isMarketingCQ, decimal quantityWI)
        {
            _idClass = idClass;
            _article = article;
            _shortName = shortName;
            _measurement = measurement;
            _quantityDeviation = quantityDeviation;
            _country = country;
            _cardComment = cardComment;
            _price = price;
            _showLevel = showLevel;
            _maxLevel = maxLevel;
            _minLevel = minLevel;
            _saleRate = saleRate;
            _reminder = reminder;
            // A null supply date is stored as DateTime.MinValue, so readers must treat MinValue as
            // "no date" rather than checking for null.
            if (supplyDate == null)
            {
                _supplyDate = DateTime.MinValue;
            }
            else
            {
                // Here supplyDate is known to be non-null, so the conversion just unwraps the
                // nullable value.
                _supplyDate = Convert.ToDateTime(supplyDate);
            }

            _orderOffer = orderOffer;
            _measurementId = measurementId;
            _subarticle = subarticle;
            _packSize = packSize;
            _minQuantity = minQuantity;
            _supplRemain = supplRemain;
            _awaitedQuantity = awaitedQuantity;
            _isMarketingCQ = isMarketingCQ;
            _quantityWI = quantityWI;

        }

        /// <summary>
        /// Индекс класификации согласно текущей ведомости ТТС (классификатор в текущей конфигурации)
        /// </summary>
        public int IdClass { get { return _idClass; } }
        /// <summary>
        /// Артикул
        /// </summary>
        public string Article { get { return _article; } }
        /// <summary>
        /// Короткое имя
        /// </summary>
        public string ShortName { get { return _shortName; } }
        /// <summary>
        /// Единица измерения
        /// </summary>
        public string Measurement { get { return _measurement; } }
        /// <summary>
        /// Отклонение количества
        /// </summary>
        public decimal QuantityDeviation { get { return _quantityDeviation; } }
        /// <summary>
        /// Страна получения
        /// </summary>
        public string Country { get { return _country; } }
        /// <summary>
        /// Комментарий к записи карточки
        /// </summary>
        public string CardComment { get { return _cardComment; } }
        /// <summary>
        /// Розничная цена без НДС
        /// </summary>
        public decimal Price { get { return _price; } }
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


        //Для ведомости ТТС
        /// <summary>
        /// Идентификатор единицы измерения
        /// </summary>
        public int MeasurementId { get { return _measurementId; } }
        /// <summary>
        /// Подвид
        /// </summary>
        public string Subarticle { get { return _subarticle; } }
        /// <summary>
        /// Кол-во единиц измерения в упаковке
        /// </summary>
        public decimal PackSize { get { return _packSize; } }
        /// <summary>
        /// Минимальная партия
        /// </summary>
        public decimal MinQuantity { get { return _minQuantity; } }
        /// <summary>
        /// Остаток у поставщика
        /// </summary>
        public decimal SupplRemain { get { return _supplRemain; } }
        /// <summary>
        /// Ожидаемая поставка бт поставщика
        /// </summary>
        public decimal AwaitedQuantity { get { return _awaitedQuantity; } }
        /// <summary>
        /// Признак маркетингового заказа своим КПТ(согласно ЦВ)
        /// </summary>
        public bool IsMarketingCQ { get { return _isMarketingCQ; } }
        /// <summary>
        /// Количество запланированное на проведение инвентаризации
        /// </summary>
        public decimal QuantityWI { get { return _quantityWI; } }

        /// <summary>
        /// Mirrors the ShortName property. This pair is the only way to change the short name after
        /// construction.
        /// </summary>
        public string GetShortName()
        {
            return _shortName;
        }

        /// <summary>
        /// Replaces the display name in place. Any other holder of this same instance sees the new
        /// value.
        /// </summary>
        public void SetShortName(string name)
        {
            _shortName = name;
        }

    }
}
