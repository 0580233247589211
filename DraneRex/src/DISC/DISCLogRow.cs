/*
 * Scan-log row for DISC processing. It adds disc article, name, price, reason, last price date and
 * the list of disc articles to the base row, plus counters and display strings for printing. Copy
 * and Empty keep these extra fields in step with the base fields when a scan replaces the current
 * row.
 */
using System;
using DraneRex.Core;
using DraneRex.Objects;
using System.Collections.Generic;

namespace DraneRex.DISC
{
	/// <summary>
	/// Строка сканирования
	/// </summary>
	public class DISCLogRow : PROCLogRow
	{
		#region Свойства

		public string DiscBarcode { get; set; }

		public string DiscArticle { get; set; }

		public string DiscName { get; set; }

		public decimal DiscPrice { get; set; }

		public string Reason { get; set; }

		public DateTime? LastChangePrice { get; set; }

		public List<Smt_DiscArticle> DiscArticles { get; set; }

		public bool IsRefilDiscArticles { get; set; }

		#endregion

		#region Вычисляемые Свойства

		/// <summary>
		/// Shows the reading count only for single-unit barcodes; a pack barcode shows "1".
		/// Example: QuantityBarcode 6 with reading 3 gives "1".
		/// </summary>
		public string QuantityStr { get { return ((QuantityBarcode == 1) ? QuantityReading : 1).ToString(); } }

		public string DiscTitle { get { return DiscArticle + " " + DiscName; } } 

		#endregion // Свойства

		#region Для печати

		/// <summary>
		/// Количество распечатанных меток.
		/// </summary>
		public int PrintedQuantity { get; set; }

		/// <summary>
		/// Общее количество в строке.
		/// </summary>
		public int AllQuantity { get { return Convert.ToInt32(QuantityReading); } }

		/// <summary>
		/// Количество для печати.
		/// </summary>
		public int QuantityForPrint { get { return AllQuantity - PrintedQuantity; } }

		/// <summary>
		/// Example: printed 2 with reading 5 gives "2 / 5" when QuantityBarcode is 1, and "2 / 1
		/// (6)" when QuantityBarcode is 6.
		/// </summary>
		public string DiscQuantityStr
		{ get
			{
				string s = PrintedQuantity.ToString() + " / " + QuantityStr;

				if (QuantityBarcode != 1)
					s += " (" + QuantityBarcode.ToString() + ")";

				return s;
			}
		}

		public string LastChangePriceText 
		{ get
			{
				if (!LastChangePrice.HasValue)
					return string.Empty;
				return ServiceFunc.DateTimeToStr(Convert.ToDateTime(LastChangePrice));
			}
		}


		#endregion // Для печати

		#region Конструкторы

		public DISCLogRow() : base() { }

		/// <summary>
		/// Fixed values fill the base fields this row type does not use, and IsRefilDiscArticles
		/// starts false.
		/// </summary>
		public DISCLogRow(
				int numRow,
				string barcode,
				string article,
				string subarticle,
				string shortName,
				decimal quantityBarcode,
				decimal quantityReading,
				DateTime datetime,
				bool isShowCheck,
				int measurementId,
				string discArticle,
				string discName,
				decimal price,
				decimal discPrice,
				string reason,
				List<Smt_DiscArticle> discArticles,
				bool isAlcohol
			) : base(
				numRow,
				barcode,
				article,
				subarticle,
				shortName,
				quantityBarcode,
				quantityReading,
				string.Empty,
				datetime,
				true,
				isShowCheck,
				measurementId,
				price,
				DateTime.MinValue,
				string.Empty,
				0,
				false,
				string.Empty,
				false,
				isAlcohol
			)
		{
			IsRefilDiscArticles = false;
			DiscArticle = discArticle;
			DiscName = discName;
			DiscPrice = discPrice;
			Reason = reason;
			DiscArticles = discArticles;
		}

		#endregion // Конструкторы

		#region Открытые инструменты класса

		/// <summary>
		/// LastChangePrice, PrintedQuantity and DiscBarcode are not passed, so the copy has them at
		/// their defaults, and IsRefilDiscArticles is reset to false.
		/// </summary>
		public DISCLogRow Copy()
		{
			return new DISCLogRow(
				NumRow, Barcode,Article,
				SubArticle, ShortName, QuantityBarcode, 
				QuantityReading,
				TimeScan, IsShowCheck, MasurementId,
				DiscArticle, DiscName, Price, DiscPrice, Reason, DiscArticles,
				IsAlcohol);
		}

		/// <summary>
		/// Runs the base reset first and then clears the disc fields and print counter;
		/// QuantityReading is also zeroed here.
		/// </summary>
		public override void Empty()
		{
			base.Empty();

			DiscArticle = string.Empty;
			DiscName = string.Empty;
			DiscPrice = 0;
			Reason = string.Empty;
			DiscArticles = null;
			IsRefilDiscArticles = false;
			PrintedQuantity = 0;
			QuantityReading = 0;
		}

		//
		// Summary:
		//     Поиск строки в журнале.
		//
		// Parameters:
		//   findStr:
		//     Подстрока поиска.
		//
		// Returns:
		//     Фильтровать - да или нет.
		public override bool FindRow(string findStr)
		{
			// Checks barcode, article, name, disc article and disc name in that order; the first
			// match returns true.
			if (ServiceFunc.FindSubStrInStr(Barcode, findStr, true))
				return true;
			if (ServiceFunc.FindSubStrInStr(Article, findStr, true))
				return true;
			if (ServiceFunc.FindSubStrInStr(ShortName, findStr, true))
				return true;
			if (ServiceFunc.FindSubStrInStr(DiscArticle, findStr, true))
				return true;
			if (ServiceFunc.FindSubStrInStr(DiscName, findStr, true))
				return true;

			return false;
		}

		#endregion // Открытые инструменты класса
	}
}
