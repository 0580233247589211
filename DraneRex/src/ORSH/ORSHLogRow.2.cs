/*
 * Scan-log row for the shipment job that adds the quantity still to ship, computed as ordered
 * minus already shipped, plus a caption string for it. The full constructor forwards the data to
 * the base row and then sets CardType. Copy rebuilds a row through that same constructor.
 */
using System;
using System.ComponentModel;
using DraneRex.Core;
using DraneRex.Objects;

namespace DraneRex.ORSH
{
    public class ORSHLogRow : PROCLogRow, INotifyPropertyChanged
    {
        /// <summary>
        /// Количество к отгрузке, ед.хран. (разница между заказанным и отгруженным)
        /// </summary>
        public decimal QuantityShip
        {
            // Example: QuantityDoc 10 and QuantityShipped 4 give 6; the result turns negative when
            // more has been shipped than ordered.
            get => QuantityDoc - QuantityShipped;
        }

        /// <summary>
        /// Строка для отображения отгружаемого количества на форме элемента спецификации
        /// </summary>
        public string QuantityShipStr
        {
            get => " Отгрузить: " + QuantityShip.ToString();
        }

        public ORSHLogRow()
        {
            Empty();
        }

        public override void Empty()
        {
            // The base reset runs first, then the shipped amount is zeroed.
            base.Empty();
            QuantityShipped = decimal.Zero;
        }

        public ORSHLogRow(int numRow, string barcode, string article, string subarticle, string shortName,
                            decimal quantityBarcode, decimal quantityReading, DateTime timeFitness, DateTime datetime, 
                            bool isPersist, bool isShowCheck, int measurementId, string docPK, int idPK,
                            bool isMarked, string markCode, bool isOSU, int cardType, bool isAlcohol)
            : base(numRow, barcode, article, subarticle, shortName, quantityBarcode, quantityReading, string.Empty, datetime,
                            isPersist, isShowCheck, measurementId, decimal.Zero, timeFitness, docPK, idPK,
                            isMarked, markCode, isOSU, isAlcohol)
        {
            CardType = cardType;
        }

        public ORSHLogRow Copy()
        {
            // Arguments follow the constructor order, in which the fitness time precedes the scan
            // time that is passed as datetime.
            return new ORSHLogRow(NumRow, Barcode, Article, SubArticle, ShortName, QuantityBarcode, QuantityReading, TimeFitness, TimeScan, IsPersist, IsShowCheck, MasurementId, DocPK, IdPK, IsMarked, Mark, IsOSU, CardType, IsAlcohol);
        }
    }
}
