/*
 * Log row for IWTO scans. The parameterless constructor resets the row through Empty(), and Copy
 * rebuilds a row through the full constructor.
 */
using System;
using System.ComponentModel;
using Xamarin.Forms;
using DraneRex.Core;
using DraneRex.Droid;
using DraneRex.Scanner;
using DraneRex.Objects;

namespace DraneRex.IWTO
{
    //
    // Summary:
    //     Класс для работы со строками протокола (табл. SM_PROC и SM_PROC)
    public class IWTOLogRow : PROCLogRow, INotifyPropertyChanged
    {
        public IWTOLogRow() : base()
        {
            this.Empty();   
        }

        /// <summary>
        /// There is no comment parameter: the base always gets string.Empty for it, plus 0 and
        /// DateTime.MinValue for the two slots after measurementId.
        /// </summary>
        public IWTOLogRow(int numRow, string barcode, string article, string subarticle, string shortName, decimal quantityBarcode, decimal quantityReading, DateTime datetime, bool isPersist, bool isShowCheck, int measurementId, string docPK, int idPK, bool isMarked, string markCode, bool isOSU, bool isAlcohol)
            : base(numRow, barcode, article, subarticle, shortName, quantityBarcode, quantityReading, string.Empty, datetime, isPersist, isShowCheck, measurementId, 0, DateTime.MinValue, docPK, idPK, isMarked, markCode, isOSU, isAlcohol)
        {
        }

        public IWTOLogRow Copy()
        {
            // The copy therefore drops any comment and any values held in those fixed slots, while
            // every other value passes through unchanged.
            return new IWTOLogRow(this.NumRow, this.Barcode, this.Article, this.SubArticle, this.ShortName, QuantityBarcode, QuantityReading, this.TimeScan, this.IsPersist, this.IsShowCheck, this.MasurementId, this.DocPK, this.IdPK, this.IsMarked, this.Mark, this.IsOSU, this.IsAlcohol);
        }
    }
}
