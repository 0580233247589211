using System;
using System.Collections.Generic;
using System.Linq;
using SQLite;

namespace DraneRex.ALCC
{
    /// <summary>
    /// Проверка марок через УТМ ЕГАИС (Smt_ALCCJob.CheckMarkTypeByUTM): значения - номера вариантов ALCCIsByUTMModel.
    /// </summary>
    public static class CheckMarkTypeUTM
    {
        /// <summary>не проверять</summary>
        public const int None = 0;
        /// <summary>проверять только марки нового образца</summary>
        public const int Mark = 1;
        /// <summary>проверять все марки</summary>
        public const int MarkAndBottle = 2;
    }

    /// <summary>
    /// Отбор товаров задания подсчёта алкоголя на сервере: место хранения, основание и его идентификаторы.
    /// </summary>
    public class SmtCardALCCFilter
    {
        public SmtCardALCCFilter(int locID, int jobBase, int[] jobBaseIDs)
        {
            LocID = locID;
            JobBase = jobBase;
            JobBaseIDs = jobBaseIDs ?? new int[0];
        }

        public int LocID { get; }
        public int JobBase { get; }
        public int[] JobBaseIDs { get; }
    }

    /// <summary>
    /// ТТН ЕГАИС из списка сервера (заголовок)
    /// </summary>
    public class SmtDocTTN
    {
        public SmtDocTTN(string bornInTTN, int glidTTN, string wbRegID, string number, DateTime shippingDate, string shipperName)
        {
            BornInTTN = bornInTTN;
            GlidTTN = glidTTN;
            WbRegID = wbRegID;
            Number = number;
            ShippingDate = shippingDate;
            ShipperName = shipperName;
        }

        public string BornInTTN { get; }
        public int GlidTTN { get; }
        public string WbRegID { get; }
        public string Number { get; }
        public DateTime ShippingDate { get; }
        public string ShipperName { get; }

        public string Title
        {
            get { return $"{WbRegID}  № {Number} от {Core.ServiceFunc.DateToStr(ShippingDate)}\n{ShipperName}"; }
        }
    }

    /// <summary>
    /// Строка ТТН ЕГАИС с сервера: алкокод, наименование, количество
    /// </summary>
    public class SmtSpecTTN
    {
        public SmtSpecTTN(string alcCode, string alcName, decimal quantity)
        {
            AlcCode = alcCode;
            AlcName = alcName;
            Quantity = quantity;
        }

        public string AlcCode { get; }
        public string AlcName { get; }
        public decimal Quantity { get; }
    }

    /// <summary>
    /// Марка ТТН ЕГАИС с сервера (справка Ф2): алкокод, код марки, номер упаковки
    /// </summary>
    public class SmtMarkTTN
    {
        public SmtMarkTTN(string alcCode, string markCode, string boxNum)
        {
            AlcCode = alcCode;
            MarkCode = markCode;
            BoxNum = boxNum;
        }

        public string AlcCode { get; }
        public string MarkCode { get; }
        public string BoxNum { get; }
    }

    /// <summary>
    /// Алкокод артикула (STEgaisArticles)
    /// </summary>
    public class SmtAlcCode
    {
        public SmtAlcCode(string article, string alcCode)
        {
            Article = article;
            AlcCode = alcCode;
        }

        public string Article { get; }
        public string AlcCode { get; }
    }

    /// <summary>
    /// Количество артикула в документе (спецификация накладной поставщика)
    /// </summary>
    public class SmtArticleQty
    {
        public SmtArticleQty(string article, decimal qantity)
        {
            Article = article;
            Qantity = qantity;
        }

        public string Article { get; }
        public decimal Qantity { get; }
    }

    /// <summary>
    /// Строка ТТН ЕГАИС задания (STSpecALCC) с её марками (STSpecF2ALCC)
    /// </summary>
    public class Smt_SpecTTN
    {
        public string AlcCode { get; set; }
        public string AlcName { get; set; }
        public decimal Quantity { get; set; }

        [Ignore]
        public List<Smt_SpecF2TTN> Marks { get; set; } = new List<Smt_SpecF2TTN>();

        public bool IsContainMark(string markCode)
        {
            return Marks.Any(m => m.MarkCode == markCode);
        }

        public IEnumerable<string> GetMarksByBoxNum(string boxNum)
        {
            return Marks.Where(m => m.BoxNum == boxNum).Select(m => m.MarkCode);
        }
    }

    /// <summary>
    /// Марка ТТН ЕГАИС задания (STSpecF2ALCC)
    /// </summary>
    public class Smt_SpecF2TTN
    {
        public string AlcCode { get; set; } = string.Empty;
        public string MarkCode { get; set; } = string.Empty;
        public string BoxNum { get; set; } = string.Empty;
    }

    /// <summary>
    /// Данные товара заказа поставщику по штрихкоду или артикулу
    /// </summary>
    public class Smt_BarCodeDataALCC
    {
        public string Article { get; set; }
        public string SubArticle { get; set; }
        public string ShortName { get; set; }
        public decimal QuantityOR { get; set; }
        public decimal QuantityWE { get; set; }
        public decimal QuantityReceived { get; set; }
        public decimal QuantityDeviation { get; set; }
    }
}

namespace DraneRex.ALCC
{
    /// <summary>
    /// Строка журнала подсчёта алкоголя, передаваемая на сервер
    /// </summary>
    public class SmtLogALCC
    {
        public string BarCode { get; set; }
        public string Article { get; set; }
        public string SubArticle { get; set; }
        public string MarkCode { get; set; }
        public string AlcCode { get; set; }
        public string QRCode { get; set; }
        public string BoxNum { get; set; }
        public DateTime DateScan { get; set; }
        public string UTMResult { get; set; }
    }
}
