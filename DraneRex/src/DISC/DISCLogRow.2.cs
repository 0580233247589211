/*
 * Extends the process log row with discount-article data (DiscArticle, DiscName, DiscPrice,
 * Reason, the DiscArticles list) and the display strings built from it. The quantity properties
 * build on one another: QuantityStr feeds DiscQuantityStr, and AllQuantity feeds QuantityForPrint.
 * A constructor fills the base row with fixed defaults, and Copy, Empty and FindRow rebuild, reset
 * and search the row.
 */
using System;

using System.Collections.Generic;


using Xamarin.Forms;

using SQLite;
using Newtonsoft.Json;

using System.Xml.Serialization;

using DraneRex.Objects;
using DraneRex.Core;
using DraneRex.SQLite;


namespace DraneRex.DISC
{
    public class DISCLogRow : PROCLogRow
    {
       
        /// <summary>
        /// Строка количества.
        /// </summary>
        public string QuantityStr   => (QuantityBarcode == 1 ? this.QuantityReading : 1).ToString();

        /// <summary>
        /// Заголовок уценки
        /// </summary>
        public string DiscTitle     => DiscArticle + " " + DiscName;

        /// <summary>
        /// Convert.ToInt32 rounds a fractional reading to the nearest whole number, with halves
        /// going to the even number, so 2.5 gives 2 and 3.5 gives 4.
        /// </summary>
        public int AllQuantity      => Convert.ToInt32(this.QuantityReading);   

        /// <summary>
        /// Units still to print. Example: a reading of 5 with 2 already printed gives 3.
        /// </summary>
        public int QuantityForPrint => this.AllQuantity - this.PrintedQuantity;
        /// <summary>
        /// Строка печреч/количества.
        /// </summary>
        public string DiscQuantityStr
        {
            get
            {
                // QuantityStr shows the reading only when one barcode stands for one unit, and 1
                // otherwise. With QuantityBarcode 6 and nothing printed, the text is "0 / 1" with
                // the 6 appended in brackets.
                string str = this.PrintedQuantity.ToString() + " / " + QuantityStr;
                if (QuantityBarcode != 1) str += " (" + QuantityBarcode.ToString() + ")";

                return str;
            }
        }
        public string LastChangePriceText
        {
            get
            {
                // When no price change is known, the text is empty and the bound label shows
                // nothing.
                if (!LastChangePrice.HasValue)
                    return string.Empty;
                return ServiceFunc.DateTimeToStr(Convert.ToDateTime(LastChangePrice));
            }
        }

        /// <summary>
        /// Конструктор без параметров.
        /// </summary>
        public DISCLogRow()
            : base()
        {

        }

        /// <summary>
        /// Конструктор с параметрами
        /// </summary>
        public DISCLogRow(int numRow, string barcode, string article, string subarticle, string shortName,
            decimal quantityBarcode, decimal quantityReading, DateTime datetime,
            bool isShowCheck, int measurementId,
            string discArticle, string discName, decimal price, decimal discPrice, string reason, List<Smt_DiscArticle> discArticles, bool isAlcohol)
            : base(numRow, barcode, article, subarticle, shortName,
                quantityBarcode, quantityReading, string.Empty,
                datetime, true, isShowCheck, measurementId, price, DateTime.MinValue, String.Empty, 0, false, string.Empty, false, isAlcohol)
        {
            // The base constructor has already received fixed defaults for the fields this row
            // does not take (empty strings, DateTime.MinValue, zero, false). Only the discount
            // fields are set here.
            IsRefilDiscArticles = false;
            DiscArticle = discArticle;
            DiscName = discName;
            DiscPrice = discPrice;
            Reason = reason;
            DiscArticles = discArticles;
        }

        public DISCLogRow Copy()
        {
            // The copy goes through the parameterised constructor, so only its arguments carry
            // over. PrintedQuantity and LastChangePrice are not among them, IsRefilDiscArticles
            // starts false again, and the same DiscArticles list is passed on.
            return new DISCLogRow(NumRow, Barcode, Article, SubArticle, ShortName,
                QuantityBarcode, QuantityReading, TimeScan,
                IsShowCheck, MasurementId, DiscArticle, DiscName, Price, DiscPrice, Reason, DiscArticles, IsAlcohol);
        }

        public override void Empty()
        {
            // base.Empty runs first, so the fields set below end with this class's reset values.
            base.Empty();

            DiscArticle = string.Empty;
            DiscName = string.Empty;
            DiscPrice = 0;
            Reason = string.Empty;
            DiscArticles = null;
            IsRefilDiscArticles = false;
            PrintedQuantity = 0;
            QuantityReading = 0;
        }

        public override bool FindRow(string findStr)
        {
            // The fields are tried in this order, and the first match returns true. The method
            // returns false only when none of the five match.
            if(ServiceFunc.FindSubStrInStr(Barcode, findStr, true)) return true;
            if (ServiceFunc.FindSubStrInStr(Article, findStr, true)) return true;
            if (ServiceFunc.FindSubStrInStr(ShortName, findStr, true)) return true;
            if (ServiceFunc.FindSubStrInStr(DiscArticle, findStr, true)) return true;
            if (ServiceFunc.FindSubStrInStr(DiscName, findStr, true)) return true;

            return false;
        }
    }
}
