/*
 * Log row for INVTF scans that forwards a fixed argument list to PROCLogRow and can clone itself
 * through that same constructor.
 */
using System;
using Xamarin.Forms;
using DraneRex.Core;
using DraneRex.Core.Objects;
using DraneRex.Droid;
using DraneRex.Scanner;
using DraneRex.Objects;

namespace DraneRex.INVTF
{
    //
    // Summary:
    //     Класс для работы со строками протокола (табл. SM_PROC и SM_PROC)
    public class INVT_FLogRow : PROCLogRow
    {
        public INVT_FLogRow() : base()
        {            
        }

        /// <summary>
        /// The base gets 0 and DateTime.MinValue for the two parameters after measurementId, so
        /// rows built here never carry caller values there.
        /// </summary>
        public INVT_FLogRow(int numRow, string barcode, string article, string subarticle, string shortName, decimal quantityBarcode, decimal quantityReading, string comment, DateTime datetime, bool isPersist, bool isShowCheck, int measurementId, string docPK, int idPK, bool isMarked, string markCode, bool isOSU, bool isAlcohol)
            : base(numRow, barcode, article, subarticle, shortName, quantityBarcode, quantityReading, comment, datetime, isPersist, isShowCheck, measurementId, 0, DateTime.MinValue, docPK, idPK, isMarked, markCode, isOSU, isAlcohol)
        {
        }
        /// <summary>
        /// Copies only what the constructor accepts. Whatever the base holds in the slots filled
        /// with 0 and DateTime.MinValue is reset in the copy rather than carried over.
        /// </summary>
        public INVT_FLogRow Copy()
        {
            return new INVT_FLogRow(this.NumRow, this.Barcode, this.Article, this.SubArticle, this.ShortName, this.QuantityBarcode, this.QuantityReading, this.Comment, this.TimeScan, this.IsPersist, this.IsShowCheck, this.MasurementId, this.DocPK, this.IdPK, this.IsMarked, this.Mark, this.IsOSU, this.IsAlcohol);
        }
    }
}
