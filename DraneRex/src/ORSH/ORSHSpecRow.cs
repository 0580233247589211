/*
 * A shipment specification row. It builds quantity strings and a row color from the ordered,
 * shipped and scanned quantities, and BackColor shows that color unless the row is selected.
 */
using DraneRex.Objects;
using Xamarin.Forms;
using DraneRex.Controls;
using DraneRex.Core;

namespace DraneRex.ORSH
{
    public class ORSHSpecRow : PROCSpecRow
    {
		public decimal QuantityShipped { get; set; }
        public string QuantityAndShipedStr { get { return $"{QuantityStr}/{QuantityShipedStr}"; } }
	    public string QuantityShipedStr { get { return ServiceFunc.ToQuantityStr(QuantityShipped); } }
	    /// <summary>
	    /// The unshipped amount also subtracts this session's scans, for example 10 − 3 − 4 = 3.
	    /// </summary>
	    public string QuantityNotShipedStr { get { return ServiceFunc.ToQuantityStr(Quantity - QuantityScan - QuantityShipped); } }
		public override string Title { get { return string.IsNullOrEmpty(Article) ? "Неизвестный штрихкод" : ShortName; } }
        public bool IsOCAccepted { get; set; }
        public bool IsViewNotShipped { get { return IsNotPacking && !IsOCAccepted; } }
		public bool IsViewOrder { get { return !IsOCAccepted; } }
		public bool IsViewShipped { get { return !IsOCAccepted; } }

        public Xamarin.Forms.Color RowColor 
        { 
			get
			{
			    // Packing rows are always gray. For accepted orders only the edit color is used.
			    // Otherwise, an exact match gives green (10 ordered, 4 shipped, 6 scanned), an
			    // overscan gives pink, and a partial scan gives turquoise.
			    if(IsPacking)
					return Color.Gainsboro;
				if (!IsOCAccepted)
				{
					if (Quantity - QuantityShipped == QuantityScan)
						return Color.PaleGreen;
					if (Quantity - QuantityShipped < QuantityScan)
						return Color.Pink;
					if (QuantityScan > 0)
						return Color.PaleTurquoise;
				}
				return BaseControl.EditColor;
			}
			set 
			{
				// The value is ignored, and the setter only tells bindings to re-read the computed
				// color.
				OnPropertyChanged("RowColor");
	        } 
		}
		/// <summary>
		/// Цвет фона грида
		/// </summary>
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
				// Three notifications are raised so that bindings refresh every property that
				// depends on selection.
				OnPropertyChanged("BackColor");
				OnPropertyChanged("RowColor");
				OnPropertyChanged("ArticleFA");
			}
		}
	}
}
