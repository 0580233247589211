/*
 * Receipt spec row adding display strings for ordered, received, remaining and deviation
 * quantities, plus a row color chosen from how the scanned quantity compares with what is still
 * expected. BackColor shows RowColor unless the row is selected. The setters of both only raise
 * change notifications, so assigning any value refreshes bindings without storing anything.
 */
using Xamarin.Forms;
using DraneRex.Controls;
using DraneRex.Core;
using DraneRex.Objects;
using DraneRex.Droid;

namespace DraneRex.ORCV
{
    public class ORCVSpecRow : PROCSpecRow
    {
        /// <summary>
        /// Blank when ID is empty; otherwise the ID in parentheses with a leading space.
        /// </summary>
        public string Order => string.IsNullOrEmpty(ID) ? "" : $" ({ID})";
        public string QuantityWEStr
        {
            get
            {
                if (!IsByWE) return "";

                return ServiceFunc.ToQuantityStr(QuantityWE);
            }
        }

        public string QuantityReceivedStr
        {
            get { return ServiceFunc.ToQuantityStr(QuantityReceived); }
        }

        public string QuantityAndReceivedStr => QuantityStr + "/" + QuantityReceivedStr;
        public string QuantityWEAndReceivedStr => QuantityWEStr;
        /// <summary>
        /// Example: Quantity 10, QuantityScan 3 and QuantityReceived 4 leave 3 not received.
        /// </summary>
        public string QuantityNotReceivedStr => ServiceFunc.ToQuantityStr(Quantity - QuantityScan - QuantityReceived);
        public string QuantityDeviationStr => (QuantityDeviation == 0) ? "" : ServiceFunc.ToQuantityStr(QuantityDeviation);

        public override string Title => (!string.IsNullOrEmpty(Article)) ? ShortName : "Неизвестный штрихкод";
        public string IDorCount => (CountOR > 1) ? $"(кол. зак: {CountOR})" : Order;

        public Color RowColor
        {
            get
            {
                // Checks run in order, so a packing row always wins, then a supplier-document row
                // whose document quantity is zero. Example without a supplier document: Quantity
                // 10, Received 4, Deviation 2. Scanning 6 gives green, 7 or 8 gold, 9 or more
                // pink, 1 to 5 turquoise, and 0 the edit color.
                if (IsPacking)
                    return Color.Gainsboro;

                if (IsByWE && QuantityWE == 0) return Color.LightSlateGray;

                // For rows tied to a supplier document, a scan equal to QuantityWE is also green,
                // and a scan above it is gold.
                if ((Quantity - QuantityReceived == QuantityScan) || (IsByWE && QuantityWE == QuantityScan))
                    return Color.PaleGreen;
                if (((Quantity - QuantityReceived < QuantityScan && Quantity - QuantityReceived + QuantityDeviation >= QuantityScan)) || (IsByWE && QuantityWE < QuantityScan))
                    return Color.Gold;
                if (Quantity - QuantityReceived + QuantityDeviation < QuantityScan)
                    return Color.Pink;
                if (QuantityScan > 0)
                    return Color.PaleTurquoise;

                return BaseControl.EditColor;
            }
            set
            {
                OnPropertyChanged("RowColor");
            }
        }

        public override Color BackColor
        {
            get
            {
                if (!IsSelected)
                    return RowColor;

                return BaseControl.BackGroundColor;
            }
            set
            {
                OnPropertyChanged("BackColor");
                OnPropertyChanged("RowColor");
                OnPropertyChanged("ArticleFA");
            }
        }

        public string MaxPriceHeader => ORCVLogRow.GetMaxPriceHeader(WithDue);

        public Color MaxPriceColor
        {
            get
            {
                // MaxPrice is nullable here; both null and 0 leave the normal text color.
                if (MaxPrice != null && MaxPrice != 0 && Price > MaxPrice)
                    return BaseControl.ErrorColor;

                return BaseControl.TextColor;
            }
        }


    }
}
