/*
 * Holds a goods card's data for printing a label: the constructor fixes the class, unit, country,
 * comment and flags, while article, name, price, barcode, quantity and the other texts stay
 * settable afterwards.
 */
using System;

namespace DraneRex.Objects
{
	/// <summary>
	/// Данные карточки товара для печати этикетки (ценника).
	/// </summary>
	public class CardData
	{
		public CardData(int idClass, string classTree, string className, string article, string shortName, string measurement,
			string country, string cardComment, decimal price, bool isMarked, bool isAlcohol)
		{
			IdClass = idClass;
			ClassTree = classTree;
			ClassName = className;
			Article = article;
			ShortName = shortName;
			Measurement = measurement;
			Country = country;
			CardComment = cardComment;
			Price = price;
			IsMarked = isMarked;
			IsAlcohol = isAlcohol;
			// Quantity is not a constructor argument and starts at one.
			Quantity = decimal.One;
		}

		public int IdClass { get; private set; }
		public string ClassTree { get; private set; }
		public string ClassName { get; private set; }
		public string Article { get; set; }
		public string ShortName { get; set; }
		public string Measurement { get; private set; }
		public string Country { get; private set; }
		public string CardComment { get; private set; }
		public decimal Price { get; set; }
		public bool IsMarked { get; private set; }
		public bool IsAlcohol { get; private set; }

		/// <summary>
		/// Штрихкод на этикетке.
		/// </summary>
		public string Barcode { get; set; }
		public decimal Quantity { get; set; }
		public string Manufacturer { get; set; }
		public string Composition { get; set; }

		/// <summary>
		/// Дата установки цены, если известна.
		/// </summary>
		public DateTime? PriceDateSet { get; set; }

		public string PriceDateSetStr
		{
			// A missing date and DateTime.MinValue both give an empty string; otherwise the text
			// is day, month and four-digit year with dots and leading zeros, since "." is literal
			// in this format.
			get { return PriceDateSet.HasValue && PriceDateSet.Value != DateTime.MinValue ? PriceDateSet.Value.ToString("dd.MM.yyyy") : String.Empty; }
		}
	}
}
