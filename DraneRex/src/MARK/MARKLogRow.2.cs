/*
 * Log row for mark counting that carries a mark code alongside the EAN barcode, and keeps
 * IsNeedEAN false after every constructor and after Empty(). Copy rebuilds through the full
 * constructor, and Title shows the article (or the unknown barcode) plus the quantity.
 */
using System;
using Xamarin.Forms;
using DraneRex.Controls;
using DraneRex.Core;
using DraneRex.Core.Objects;
using DraneRex.Droid;
using DraneRex.Objects;

namespace DraneRex.MARK
{
    //
    // Summary:
    //     Класс для работы со строками протокола
    public class MARKLogRow : PROCLogRow
    {
        public MARKLogRow()
            :base()
        {  
            this.IsNeedEAN = false;
        }
        /// <summary>
        /// Most base arguments are fixed: persisted is true, zero and DateTime.MinValue fill the
        /// two slots after measurementId, the document key is empty, the id is 0, isMarked is
        /// false, the mark code is empty and isOSU is false. Mark is set after the base call,
        /// replacing the empty mark code passed there.
        /// </summary>
        public MARKLogRow(int numRow, string mark, string barcode
            , string article, string subarticle, string shortName
            , decimal quantityBarcode, decimal quantityReading, string comment
            , DateTime datetime, bool isShowCheck
            , int measurementId, bool isAlcohol)
            : base(numRow, barcode, article, subarticle, shortName, quantityBarcode
            , quantityReading, comment, datetime, true, isShowCheck, measurementId
            , decimal.Zero, DateTime.MinValue, string.Empty, 0
            , false, string.Empty
            , false, isAlcohol)
        {
            Mark = mark;
            base.IsNeedEAN = false;
            DataMark = string.Empty;
            TypeBC = Scanner.SMBarcodeType.Invalid;
        }

        public MARKLogRow Copy()
        {
            // The copy keeps Mark but not DataMark or TypeBC, which the constructor resets.
            return new MARKLogRow(this.NumRow, this.Mark, this.Barcode, this.Article, this.SubArticle, this.ShortName, this.QuantityBarcode, this.QuantityReading, this.Comment, this.TimeScan, this.IsShowCheck, this.MasurementId, this.IsAlcohol);
        }

        public override void  Empty()
        {
            // Resets the base first, then the mark-specific fields.
            base.Empty();
            Mark = string.Empty;
            DataMark = string.Empty;
            TypeBC = Scanner.SMBarcodeType.Invalid;
            base.IsNeedEAN = false;
        }

        public override string Title
        {
            get { 
                return (string.IsNullOrEmpty(Article) ? "Неизвестный штрихкод " + Barcode : Article + "   " + ShortName)
                    + "\nКоличество: " + QuantityBarcode.ToString();
            }
            set
            {
                base.OnPropertyChanged("Title");
            }
        }

    }
}
