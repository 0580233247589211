/*
 * Represents one scanned entry in the alcohol count log. It extends the generic log row with mark
 * codes, a pack flag and order-related quantities. Empty resets these extra fields after the base
 * reset, and the default constructor relies on it. Copy rebuilds a row through the full
 * constructor.
 */
using System;
using System.ComponentModel;
using DraneRex.Core;
using DraneRex.Controls;
using DraneRex.Objects;
using Xamarin.Forms;
using Point = System.Drawing.Point;

namespace DraneRex.ALCC
{
    /// <summary>
    /// Класс строки журнала операции ПОДСЧЕТ АЛКОГОЛЯ
    /// </summary>
    public partial class ALCCLogRow : PROCLogRow, INotifyPropertyChanged
    {
        public override string Title
        {
            get
            {
                // A row without an article reads as an unknown barcode, and packs get a prefix.
                // Rows counted against an order add the total counted, QuantityLog plus
                // QuantityPack (3 plus 6 shows 9), and the ordered and already received
                // quantities.
                var res = string.IsNullOrEmpty(Article) ? "Неизвестный штрихкод" : $"{Article}   {ShortName}";
                if (IsPack) res = $"УПАКОВКА: {res}";

                if (IsByOR)
                {
                    res += $"\n всего кол. посчит: {QuantityLog + QuantityPack}";
                    res += $"\n заказ\\уже пост: {QuantityDocOR}\\{QuantityReceivedOR}";
                }

                return res;
            }
            // The assigned value is discarded: assigning anything only makes bound views re-read
            // the computed title.
            set { OnPropertyChanged("Title"); }
        }
        public string CodePDF417Str
        {
            get { return $"Код марки: {CodePDF417}"; }
        }

        public string AlcCodeStr
        {
            get
            {
                if (!string.IsNullOrEmpty(AlcCode))
                    return $"Алкокод: {AlcCode}";
                return string.Empty;
            }
        }

        public bool IsEnableAlcCode
        {
            get { return !string.IsNullOrEmpty(AlcCode); }
        }

        public ALCCLogRow()
        {
            Empty();
        }
        public override void Empty()
        {
            base.Empty();
            CodePDF417 = string.Empty;
            AlcCode = string.Empty;
            QRCode = string.Empty;
            UTMResult = string.Empty;
            IsPack = false;
            QuantityDocOR = Decimal.Zero;
            QuantityQuantityDeviationOR = Decimal.Zero;
            QuantityReceivedOR = Decimal.Zero;
            QuantityLog = Decimal.Zero;
            QuantityPack = Decimal.Zero;
        }

        public ALCCLogRow(string barcode, string article, string shortName, DateTime datetime, string сodePDF417,
            string alcCode, string qrCode, bool isByOR, bool isShowCheck) : base(0, barcode, article,"", shortName, Decimal.Zero,
            Decimal.Zero, string.Empty, datetime, true, isShowCheck, 1, Decimal.Zero, DateTime.MinValue, string.Empty,
            0, false, string.Empty, false, true)
        {
            CodePDF417 = сodePDF417;
            AlcCode = alcCode;
            QRCode = qrCode;
            // These flags are set after the base constructor runs, so a new row is never current
            // and never a pack, whatever the base set.
            IsCurrent = false;
            IsPack = false;
            IsByOR = isByOR;
        }

        public ALCCLogRow Copy()
        {
            // Only the constructor arguments are carried over. IsPack, UTMResult and the
            // quantities are not passed, so the copy does not take them from this row.
            var res = new ALCCLogRow(Barcode, Article, ShortName, TimeScan, CodePDF417, AlcCode, QRCode, IsByOR,
                IsShowCheck);
            return res;
        }
    }
}
