using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace StubServer.BO
{
	/// <summary>
	/// PreOrderBO: the customer's pre-order (PORD). Its goods cards are found in the catalogue by barcode, article or part of the
	/// name, with the floor's price, levels, promotion and composition (PriceLabelBO, data/pricecontrol.json) and the end of the
	/// promotion (data/preorder.json); a pre-order a terminal sends is kept in preorder/&lt;job GUID&gt;.txt (a repeated sending
	/// of the same pre-order replacing it).
	/// </summary>
	public class PreOrderBO : PriceLabelBO
	{
		/// <summary>The end of a marketing price's promotion (data/preorder.json).</summary>
		public class Promotion { public string Article; public DateTime DateTo; }
		public class Data { public List<Promotion> Promotions = new List<Promotion>(); }

		readonly Data _data;

		public PreOrderBO(BackOffice office) : base(office)
		{
			string path = office.ResolveFile("preorder.json");
			_data = File.Exists(path)
				? JsonSerializer.Deserialize<Data>(File.ReadAllText(path), new JsonSerializerOptions { PropertyNameCaseInsensitive = true, IncludeFields = true })
				: new Data();
		}

		/// <summary>
		/// GetCards(locId, findStr, startPos, count): the number of cards found, at most count of them from the startPos-th on
		/// as SmtCardRecordPORD(article, shortName, measurement, price, isMarketingPrice, isMarked, barcode, country, reminder,
		/// findStr, isWeight, isAlcohol, dataType, dataSubType), their SmtStocks(article, reminder, showLevel, maxLevel, minLevel,
		/// saleRate, packSize, minQuantity), SmtCardProperties (composition) and the end dates of their promotions.
		/// </summary>
		public object[] GetCards(BoCall call)
		{
			int locId = call.Int(0) > 0 ? call.Int(0) : call.Session.Location.Id;
			string find = (call.Str(1) ?? string.Empty).Trim();
			List<Goods> found = string.IsNullOrEmpty(find) ? new List<Goods>() : Office.Goods.Where(g => g.Article == find || g.Barcodes.Any(b => b.Code == find)
				|| (g.Name ?? string.Empty).IndexOf(find, StringComparison.OrdinalIgnoreCase) >= 0).ToList();
			List<Goods> page = found.Skip(Math.Max(0, call.Int(2))).Take(call.Int(3) > 0 ? call.Int(3) : found.Count).ToList();
			return new object[] { found.Count,
				page.Select(g => Card(g, locId, find)).ToArray(),
				page.Select(g => Stocks(g, locId)).ToArray(),
				page.Select(g => CardExtras(g)[0]).ToArray(),
				page.Select(g => PromotionEnd(g.Article)).ToArray() };
		}

		/// <summary>The end of the article's promotion, MinValue without one.</summary>
		internal DateTime PromotionEnd(string article)
		{
			return _data.Promotions.FirstOrDefault(p => p.Article == article)?.DateTo ?? DateTime.MinValue;
		}

		Rec Card(Goods g, int locId, string find)
		{
			string unit = Office.Measures.FirstOrDefault(m => m.Id == g.MeasureId)?.Abbrev ?? string.Empty;
			string barcode = g.Barcodes.FirstOrDefault(b => b.Code == find)?.Code ?? g.Barcodes.FirstOrDefault()?.Code ?? string.Empty;
			return new Rec(g.Article, g.Name, unit, Price(g), Shelf(g.Article).MarketingPrice.HasValue, g.IsMarked, barcode, g.Country ?? string.Empty,
				g.Remain(locId), find, g.IsWeight, g.IsAlcohol, 0, 0);
		}

		Rec Stocks(Goods g, int locId)
		{
			ShelfData s = Shelf(g.Article);
			return new Rec(g.Article, g.Remain(locId), s.ShowLevel, s.MaxLevel, s.MinLevel, s.SaleRate, s.PackSize, s.MinQuantity);
		}

		/// <summary>
		/// SendPreOrderData(SmtResultPORD(locID, guid, orderTime, startTime, endTime, userLogin, isOrderForwarding, isRemain,
		/// SmtSpecPORD[] (article, quantity, reminder, price, showLevel, maxLevel, minLevel, saleRate))): done, message with the
		/// number of lines, the sum and what goes to the supplier.
		/// </summary>
		public object[] SendPreOrderData(BoCall call)
		{
			List<string> result = call.Fields(0);
			string guid = result.ElementAtOrDefault(1);
			if (string.IsNullOrEmpty(guid) || guid.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
				throw new ServerError("Неверный идентификатор предзаказа");
			List<List<string>> spec = Wire.Split(result.ElementAtOrDefault(8)).Select(Wire.Split).ToList();
			if (spec.Count == 0)
				throw new ServerError("Предзаказ не содержит товаров");
			bool forwarding = result.ElementAtOrDefault(6) == "True", remain = result.ElementAtOrDefault(7) == "True";
			decimal sum = spec.Sum(l => decimal.Parse(l[1], CultureInfo.InvariantCulture) * decimal.Parse(l[3], CultureInfo.InvariantCulture));
			// What goes to the supplier: nothing, the whole pre-order, or what the location's remain does not cover.
			int toSupplier = !forwarding ? 0 : !remain ? spec.Count
				: spec.Count(l => decimal.Parse(l[1], CultureInfo.InvariantCulture) > decimal.Parse(l[2], CultureInfo.InvariantCulture));
			string path = Office.ResolveFile(Path.Combine("preorder", guid + ".txt"), true);
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			List<string> lines = new List<string> { string.Join("\t", guid, call.Session.Database.Name, result[0], result.ElementAtOrDefault(5),
				result.ElementAtOrDefault(2), result.ElementAtOrDefault(3), result.ElementAtOrDefault(4), forwarding, remain) };
			lines.AddRange(spec.Select(l => string.Join("\t", l)));
			lock (Office)
				File.WriteAllLines(path, lines);
			return new object[] { true, string.Format(CultureInfo.InvariantCulture, "Предзаказ принят: товаров {0} на сумму {1:0.00}, поставщику {2}",
				spec.Count, sum, toSupplier) };
		}
	}
}
