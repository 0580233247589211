using System.Collections.Generic;

namespace DraneRex.Objects
{
    /// <summary>
    /// Штрихкод, не найденный в локальной базе: либо совсем неизвестный, либо опознанный сервером
    /// во время процесса. Повторное сканирование берёт данные отсюда, не обращаясь к серверу.
    /// </summary>
    public class SmUnknownArticle
    {
        public string Barcode { get; set; }
        public string Article { get; set; }
        public string SubArticle { get; set; }
        public decimal Quantity { get; set; }
        public string ShortName { get; set; }

        /// <summary>
        /// Неизвестный товар: только штрихкод, одна штука в штрихкоде.
        /// </summary>
        public SmUnknownArticle(string barcode)
            : this(barcode, string.Empty, string.Empty, 1, string.Empty)
        {
        }

        public SmUnknownArticle(string barcode, string article, string subArticle, decimal quantity, string shortName)
        {
            Barcode = barcode;
            Article = article ?? string.Empty;
            SubArticle = subArticle ?? string.Empty;
            Quantity = quantity;
            ShortName = shortName ?? string.Empty;
        }
    }

    /// <summary>
    /// Неизвестные штрихкоды процесса (PROCModel.Unknowns)
    /// </summary>
    public class SmUnknownArticles : List<SmUnknownArticle>
    {
        /// <summary>
        /// Найти по штрихкоду; null, если штрихкод ещё не встречался.
        /// </summary>
        public SmUnknownArticle Find(string barcode)
        {
            return base.Find(x => x.Barcode == barcode);
        }
    }
}
