/*
 * Describes one order line while alcohol is counted against it. Its display strings and colors are
 * computed from the ordered, already received, scanned and allowed-deviation quantities. Selection
 * drives the background color, and FindRow lets a list filter rows by article or name.
 */
using System;
using System.ComponentModel;
using DraneRex.Controls;
using DraneRex.Core;
using Xamarin.Forms;

namespace DraneRex.ALCC
{
    /// <summary>
    /// Класс строки спецификации ТТН из розничных реализаций ОПТОВОЙ РЕАЛИЗАЦИИ
    /// </summary>
    public partial class ALCCORRow : INotifyPropertyChanged
    {
        public bool IsSelected
        {
            get { return _selected; }
            set
            {
                _selected = value;
                // BackColor's setter ignores the value, so this assignment only raises a BackColor
                // change for the new selection. IsSelected raises no change of its own.
                BackColor = BaseControl.EditColor;
            }
        }

        public Color BarCodeColor
        {
            get
            {
                if (!string.IsNullOrEmpty(Article)) return Color.DarkOliveGreen;
                return Color.DarkOrange;
            }
        }

        public string QuantityStr
        {
            get { return Quantity.ToString(); }
        }
        public string QuantityWEStr
        {
            get { return QuantityWE.ToString(); }
        }
        public string QuantityRealStr
        {
            get { return QuantityScan.ToString(); }
        }
        public string QuantityReceivedStr
        {
            get { return QuantityReceived.ToString(); }
        }
        public string QuantityNotReceivedStr
        {
            // This is the quantity still due. For example, 10 ordered, 4 scanned and 3 received
            // gives 3, and the result goes negative when more is scanned than remains.
            get { return (Quantity - QuantityScan - QuantityReceived).ToString(); }
        }
        public string QuantityDeviationStr
        {
            get
            {
                // A zero deviation is shown as blank.
                if (QuantityDeviation == Decimal.Zero) return "";
                return QuantityDeviation.ToString();
            }
        }

        public string Title
        {
            get
            {
                if (!string.IsNullOrEmpty(Article))
                    return ShortName;
                return "Неизвестный штрихкод";
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string prop = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(prop));
        }

        public Color BackColor
        {
            get
            {
                if (IsSelected)
                    return BaseControl.BackGroundColor;
                return RowColor;
            }
            set { OnPropertyChanged("BackColor"); }
        }

        private Color RowColor
        {
            get
            {
                // Compares the scanned quantity with what is still due, Quantity minus
                // QuantityReceived, allowing QuantityDeviation on top. With 10 ordered, 2 received
                // and a deviation of 1, scanning 8 gives green, 9 gives gold and 10 gives pink,
                // while 5 falls through to the edit color.
                if (Quantity - QuantityReceived == QuantityScan)
                    return Color.PaleGreen;
                if ((Quantity - QuantityReceived < QuantityScan) &&
                    (Quantity - QuantityReceived + QuantityDeviation >= QuantityScan))
                    return Color.Gold;
                if (Quantity - QuantityReceived + QuantityDeviation < QuantityScan)
                    return Color.Pink;
                return BaseControl.EditColor;
            }
        }

        public bool FindRow(string findStr)
        {
            // The row matches when ServiceFunc.FindSubStrInStr accepts either the article or the
            // short name, checked in that order.
            if (ServiceFunc.FindSubStrInStr(Article, findStr, true)) return true;
            if (ServiceFunc.FindSubStrInStr(ShortName, findStr, true)) return true;

            return false;
        }

        public ALCCORRow()
        {
        }
    }
}
