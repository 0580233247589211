/*
 * Supplies one goods row to a bound list: its display text, colors and sizes are computed on each
 * read from RemainCurrent, SubArticle, ShortName and the shared BaseControl values, so none of
 * them is stored. Selection goes through IsSelected, whose setter raises a BackColor change so the
 * view rereads a background chosen from the selection flag. IsContainBC matches a scanned barcode
 * against the row's Barcodes, and Copy builds a new row from the identifying fields and the
 * remain.
 */
using System;
using System.ComponentModel;

using Xamarin.Forms;

using ScannerHT380KLib;
using DraneRex.Controls;
using DraneRex.Droid;
using DraneRex.Core;

namespace DraneRex.GHLP
{
    public partial class GHLPGoodRow : INotifyPropertyChanged
    {
        public string RemainCurrentStr
        {
            // Recomputed from RemainCurrent on every read, so a bound label updates only when a
            // change is raised for this name.
            get { return ServiceFunc.ToQuantityStr(RemainCurrent); }
        }

        public Color RemainCodeColor
        {
            // Zero counts as non-negative and is shown green; only negative remains are orange.
            get { return RemainCurrent >= 0 ? Color.DarkOliveGreen : Color.Orange; }
        }

        public bool IsSelected
        {
            get { return _selected; }
            set
            {
                _selected = value;
                // The assigned value is ignored: BackColor's setter just raises a change for
                // BackColor, and the view rereads the getter, which branches on _selected. That is
                // why _selected has to be set first; otherwise the reread would see the old state.
                BackColor = BaseControl.EditColor;
            }
        }

        public bool IsNotScale
        {
            // Rows without a subarticle count as non-scale goods.
            get { return String.IsNullOrEmpty(SubArticle); }
        }

        public event PropertyChangedEventHandler PropertyChanged;


        public void OnPropertyChanged(string prop = "")
        {
            // A row no list cell shows yet (the goods tab not opened) has no subscriber.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(prop));
        }

        public virtual string Title
        {
            // ShortName and the formatted subarticle are joined by one space even when SubArticle
            // is empty.
            get { return ShortName + " " + ServiceFunc.FormatSubArticleString(SubArticle); }
        }


        public Color BarCodeColor
        {
            get { return Color.DarkOliveGreen; }
        }


        public Color BackColor
        {
            get
            {
                if (!IsSelected)
                {
                    return RowColor;
                }
                return BaseControl.BackGroundColor;
            }
            set { OnPropertyChanged("BackColor"); }
        }

        private Color RowColor
        {
            get { return BaseControl.EditColor; }
        }


        public int TextLayoutHeight
        {
            // Convert.ToInt32 rounds to the nearest integer rather than truncating, so a
            // TextHeight of 13 gives 29.9, which becomes 30.
            get { return Convert.ToInt32(MainActivity.BaseControl.TextHeight * 2.3); }
        }


        public int QuantityesLayoutWidth
        {
            // A screen width of 720 gives 345.6, rounded to 346.
            get { return Convert.ToInt32(MainActivity.BaseControl.ScreenWidth * 0.48); }
        }

        public bool IsContainBC(string barcode, bool isfull)
        {
            foreach (var bc in Barcodes)
            {
                // With isfull the barcode must match exactly; otherwise it may appear as a
                // case-insensitive substring. Throws if Barcodes is null.
                if (bc == barcode & isfull)
                {
                    return true;
                }
                else if ((!isfull) && (ServiceFunc.FindSubStrInStr(bc, barcode, true)))
                {
                    return true;
                }
            }
            return false;
        }

        public GHLPGoodRow Copy()
        {
            // Barcodes are not copied.
            var result = new GHLPGoodRow()
            {
                IDClass = this.IDClass,
                Tree = this.Tree,
                Article = this.Article,
                SubArticle = this.SubArticle,
                ShortName = this.ShortName,
                RemainCurrent = this.RemainCurrent
            };
            return result;
        }

    }
}
