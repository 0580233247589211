/*
 * Log row for marking processes: adds to the base row a flag for a pending product barcode, the
 * mark's description and its barcode type. Empty clears these together with the base fields, and
 * Title shows the row for display.
 */
using DraneRex.Objects;
using DraneRex.Scanner;
using System;

namespace DraneRex.MARK
{
	/// <summary>
	/// Строка журнала ТСД в алко программах
	/// </summary>
	public class MARKLogRow : PROCLogRow
	{
		/// <summary>
		/// Необходимость отсканировать дополнительно штрихкод
		/// </summary>
		public bool IsNeedEAN { get; set; }
		/// <summary>
		/// Содержимое сканированного кода марки
		/// </summary>
		public string DataMark { get; set; }
		public DraneRex.Scanner.SMBarcodeType TypeBC { get; set; }

		public MARKLogRow()
		{
			IsNeedEAN = false;
		}

		/// <summary>
		/// Rows built here, Copy's included, start with IsNeedEAN false, DataMark empty and TypeBC
		/// Invalid, so a copy does not carry those three values.
		/// </summary>
		public MARKLogRow(int numRow, string mark, string barcode, string article, string subarticle, string shortName, decimal quantityBarcode, decimal quantityReading,
			string comment, DateTime datetime, bool isShowCheck, int measurementId, bool isAlcohol) : 
			base(numRow, barcode, article, subarticle, shortName, quantityBarcode, quantityReading, comment, datetime, true, isShowCheck, measurementId, 
				decimal.Zero, DateTime.MinValue, string.Empty, 0, false, string.Empty, false, isAlcohol)
		{
			Mark = mark;
			IsNeedEAN = false;
			DataMark = string.Empty;
			TypeBC = SMBarcodeType.Invalid;
		}

		public MARKLogRow Copy()
		{
			return new MARKLogRow(NumRow, Mark, Barcode, Article, SubArticle, ShortName, QuantityBarcode, QuantityReading, Comment, TimeScan, IsShowCheck, MasurementId, IsAlcohol);
		}

		public override void Empty()
		{
			base.Empty();

			Mark = string.Empty;
			DataMark = string.Empty;
			TypeBC = SMBarcodeType.Invalid;
			IsNeedEAN = false;
		}

		public override string Title
		{
			get
			{
				// Example: article 123 named Vodka with quantity 2 shows "123   Vodka", then a
				// line "Количество: 2"; without an article it shows the barcode instead.
				return (string.IsNullOrEmpty(Article) ? "Неизвестный штрихкод " + Barcode :
					Article + "   " + ShortName) + "\nКоличество: " + QuantityBarcode.ToString();
			}
			set
			{
				// The setter ignores the value and only raises the change notification.
				OnPropertyChanged("Title");
			}
		}
	}
}
