/*
 * Specification row for DISC processing. It adds disc article fields, a summed quantity and a
 * printed-labels count to the base row.
 */
using DraneRex.Core;
using DraneRex.Objects;

namespace DraneRex.DISC
{
	public class DISCSpecRow : PROCSpecRow
	{
		#region Свойства

		public string DiscArticle { get; set; }

		public string DiscName { get; set; }

		public decimal DiscPrice { get; set; }

		public decimal SumQuantity { get; set; }

		/// <summary>
		/// Example: QuantityPrinted 2, a base QuantityStr of "5" and SumQuantity 10 give "2 / 5
		/// (10)".
		/// </summary>
		public string DiscQuantityStr { get
			{
				return QuantityPrinted.ToString() + " / " + QuantityStr + " (" + SumQuantity.ToString() + ")";
			}
		}

		public string DiscTitle { get { return DiscArticle + " " + DiscName; } }

		/// <summary>
		/// Количество распечатанных ценников.
		/// </summary>
		public int QuantityPrinted { get; set; }

		#endregion

		#region Конструкторы

		public DISCSpecRow() : base() { } 

		#endregion // Конструкторы
	}
}
