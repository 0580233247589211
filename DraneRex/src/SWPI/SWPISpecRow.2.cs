/*
 * SWPI spec row adding requested and still-to-request quantities, an article-based title, search,
 * and a colour that shows whether the scanned amount matches the request.
 */
using DraneRex.Objects;
using DraneRex.Core;
using DraneRex.Controls;
using Xamarin.Forms;

namespace DraneRex.SWPI
{
    public class SWPISpecRow : PROCSpecRow
    {
        public string RequestedQuantityStr 
        { 
            get 
            {
                return ServiceFunc.ToQuantityStr(this.RequestedQuantity);
            } 
        }
        public string QuantityToRequestStr 
        { 
            get 
            {
                // Requested minus scanned: 10 requested and 7 scanned gives 3, and 12 scanned
                // gives -2, which is formatted as it stands.
                return ServiceFunc.ToQuantityStr(this.RequestedQuantity - this.QuantityScan);
            } 
        }
        public override string Title
        {
            get
            {
                // A row without an article gets the fixed unknown-barcode title instead of its
                // short name.
                if (!string.IsNullOrEmpty(this.Article))
                {
                    return this.ShortName;
                }
                return "Неизвестный штрихкод";
            }
        }
        /// <summary>
		/// Цвет фона записи+
		/// </summary>
		public override Color BackColor
		{
			get
			{
                // Selection overrides the status colour.
                if (this.IsSelected) 
                { 
                    return BaseControl.BackGroundColor; 
                }
				return this.RowColor;
			}
			set
            {
                // The setter ignores the value and raises changes for BackColor, RowColor and
                // ArticleFA, so any assignment refreshes all three.
                OnPropertyChanged("BackColor");
                OnPropertyChanged("RowColor");
                OnPropertyChanged("ArticleFA");
            }
		}

        public Color RowColor
        {
            get
            {
                // Exact equality only: 5 requested and 5 scanned is PaleGreen, while 4 or 6
                // scanned of 5 gives EditColor.
                if (this.RequestedQuantity == this.QuantityScan)
                {
                    return Color.PaleGreen;
                }
                return BaseControl.EditColor;
            }
            set
            {
                OnPropertyChanged("RowColor");
            }
        }

        public override bool FindRow(string findStr)
        {
            // The article is checked before the short name, and the first hit returns true.
            if (ServiceFunc.FindSubStrInStr(this.Article, findStr, true))
            {
                return true;
            }
            if (ServiceFunc.FindSubStrInStr(this.ShortName, findStr, true))
            {
                return true;
            }
            return false;
        }
    }
}
