using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace StubServer.BO
{
	/// <summary>
	/// HallControlBO: the sales-floor control (RALLEMEX). Goods and their floor data come from PriceLabelBO; the order and the
	/// checked labels a terminal sends are kept in hallcontrol/&lt;job GUID&gt;.txt, a repeated sending of the same job replacing it.
	/// </summary>
	public class HallControlBO : PriceLabelBO
	{
		/// <summary>The end of a marketing price's promotion (data/preorder.json).</summary>
		readonly PreOrderBO _preOrder;

		public HallControlBO(BackOffice office) : base(office) { _preOrder = new PreOrderBO(office); }

		/// <summary>
		/// GetCardByBarCode(SmtCardFilter(locId, jobBase, isOnlyNullRemain, barcode)): SmtCardRecordRALLEMEX, SmtBarCodeRecord1, int[],
		/// SmtCardProperties, SmtManufacturer, SmtPriceDateSet, SmtCardProperties[], the article's SmtBarCodeRecord1[], SmtStocksRALLEMEX,
		/// SmtOrderRALLEMEX (none without a supply); nothing when unknown.
		/// </summary>
		public override object[] GetCardByBarCode(BoCall call)
		{
			List<string> filter = call.Fields(0);
			Goods g = FindGoods(filter.ElementAtOrDefault(3) ?? string.Empty, out GoodsBarcode barcode);
			if (g == null)
				return new object[] { null, null };
			int locId = LocId(call.Session, filter);
			ShelfData s = Shelf(g.Article);
			string unit = Office.Measures.FirstOrDefault(m => m.Id == g.MeasureId)?.Abbrev ?? string.Empty;
			Rec card = new Rec(g.ClassId, g.Article, g.Name, g.Country ?? string.Empty, unit, Price(g), g.Remain(locId), g.MeasureId,
				s.MarketingPrice.HasValue, g.IsMarked, false, g.CodeTNVED ?? string.Empty, false, s.SaleYesterday, false, g.IsWeight, g.IsAlcohol,
				s.MarketingPrice.HasValue ? _preOrder.PromotionEnd(g.Article) : DateTime.MinValue);
			object[] extras = CardExtras(g);
			return new object[] { card, barcode == null ? null : BarcodeRecord(g, barcode), new int[0], extras[0], extras[1], extras[2],
				new[] { extras[0] }, g.Barcodes.Select(b => BarcodeRecord(g, b)).ToArray(), Stocks(g, locId), Order(s) };
		}

		/// <summary>RefreshData(locId, article, subArticle): SmtStocksRALLEMEX and SmtOrderRALLEMEX of the article, nothing when unknown.</summary>
		public object[] RefreshData(BoCall call)
		{
			Goods g = Office.Goods.FirstOrDefault(x => x.Article == call.Str(1));
			return g == null ? new object[] { null, null } : new object[] { Stocks(g, call.Int(0)), Order(Shelf(g.Article)) };
		}

		/// <summary>SmtStocksRALLEMEX(article, showLevel, maxLevel, minLevel, saleRate, remain, packSize, isInMatrix, minQuantity, supplRemain).</summary>
		Rec Stocks(Goods g, int locId)
		{
			ShelfData s = Shelf(g.Article);
			return new Rec(g.Article, s.ShowLevel, s.MaxLevel, s.MinLevel, s.SaleRate, g.Remain(locId), s.PackSize, s.IsInMatrix, s.MinQuantity, s.SupplRemain);
		}

		/// <summary>SmtOrderRALLEMEX(article, supplyDate, orderOffer) of the next supply.</summary>
		static Rec Order(ShelfData s)
		{
			return s.SupplyDate.HasValue ? new Rec(s.Article, s.SupplyDate.Value, s.OrderOffer) : null;
		}

		/// <summary>
		/// SendHallControlData(guid, startTime, endTime, SmtArticleQty[] (article, quantity), SmtLogPriceControl[] (barcode, categoryId,
		/// dateScan)): done, message with the number of ordered articles, their quantity and the labels.
		/// </summary>
		public object[] SendHallControlData(BoCall call)
		{
			string guid = call.Str(0);
			if (string.IsNullOrEmpty(guid) || guid.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
				throw new ServerError("Неверный идентификатор контроля зала");
			List<List<string>> order = call.Fields(3).Select(Wire.Split).ToList();
			List<List<string>> prices = call.Fields(4).Select(Wire.Split).ToList();
			string path = Office.ResolveFile(Path.Combine("hallcontrol", guid + ".txt"), true);
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			List<string> lines = new List<string> { string.Join("\t", guid, call.Session.Database.Name, call.Session.Location.Id,
				call.Session.User.Login, call.Str(1), call.Str(2)) };
			lines.AddRange(order.Select(r => "ORDER\t" + string.Join("\t", r)));
			lines.AddRange(prices.Select(r => "PRICE\t" + string.Join("\t", r)));
			lock (Office)
				File.WriteAllLines(path, lines);
			decimal quantity = order.Sum(r => decimal.Parse(r[1], NumberStyles.Number, CultureInfo.InvariantCulture));
			return new object[] { true, string.Format(CultureInfo.InvariantCulture, "Принято в заказ: {0} поз. ({1} шт.), ценников: {2}",
				order.Count, quantity, prices.Count) };
		}
	}
}
