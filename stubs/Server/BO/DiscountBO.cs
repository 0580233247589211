using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.Json;

namespace StubServer.BO
{
	/// <summary>A reason of a markdown.</summary>
	public class DiscReason { public int Id; public string Reason; }

	/// <summary>A discount article: the article goods are marked down to, its barcode, name and price.</summary>
	public class DiscArticle { public string Article; public string Discount; public string Barcode; public string Name; public decimal? Price; }

	/// <summary>The data of data/discount.json.</summary>
	public class DiscountData { public List<DiscReason> Reasons = new List<DiscReason>(); public List<DiscArticle> DiscArticles = new List<DiscArticle>(); }

	/// <summary>
	/// DiscountBO: the markdown (DISC). It gives the goods of a job's basis with the floor's prices, manufacturers and last
	/// price changes (GoodsBO, PriceLabelBO, SmtCardDISCFilter), the reasons of a markdown and the discount articles of the
	/// goods (data/discount.json), prints the discount price cards on the back office's printer (a line each in
	/// pricecards/&lt;printer&gt;.txt) and keeps the markdown a terminal sends in discount/&lt;job GUID&gt;.txt, a repeated
	/// sending of the same job replacing it.
	/// </summary>
	public class DiscountBO : PriceLabelBO
	{
		readonly DiscountData _data;
		/// <summary>The last price-card printing of each session, answered again by PrintPriceCard.</summary>
		readonly ConditionalWeakTable<Session, Rec> _printed = new ConditionalWeakTable<Session, Rec>();

		public DiscountBO(BackOffice office) : base(office)
		{
			string path = Path.Combine(office.DataDir, "discount.json");
			_data = File.Exists(path)
				? JsonSerializer.Deserialize<DiscountData>(File.ReadAllText(path), new JsonSerializerOptions { PropertyNameCaseInsensitive = true, IncludeFields = true })
				: new DiscountData();
		}

		/// <summary>SmtCardDISCFilter(locId, barcode, isOnlyNullRemain, jobBase, ids, planogram); the SmtCardFilter2 of the other reads as it is.</summary>
		protected override List<string> Basis(List<string> filter)
		{
			if (filter.Count < 6)
				return filter;
			return new List<string> { filter[0], filter[3], filter[4], filter[5] };
		}

		protected override Rec ListCard(Goods g, int locId)
		{
			return CardRecord1(g, locId);
		}

		/// <summary>SmtDiscArticle(discBarcode, discArticle, discName, article, discPrice).</summary>
		static Rec DiscRecord(DiscArticle d)
		{
			return new Rec(d.Barcode ?? string.Empty, d.Discount, d.Name ?? string.Empty, d.Article, d.Price);
		}

		List<Rec> DiscArticles(BoCall call)
		{
			List<string> articles = SelectGoods(call.Session, call.Fields(0)).Select(g => g.Article).ToList();
			return _data.DiscArticles.Where(d => articles.Contains(d.Article)).Select(DiscRecord).ToList();
		}

		/// <summary>
		/// GetCardByBarCode(SmtCardFilter(locId, jobBase, isOnlyNullRemain, barcode)): SmtCardRecord1, SmtBarCodeRecord1,
		/// SmtDiscArticle[], SmtCardProperties (composition), SmtManufacturer, SmtPriceDateSet; nothing when unknown.
		/// </summary>
		public override object[] GetCardByBarCode(BoCall call)
		{
			List<string> filter = call.Fields(0);
			Goods g = FindGoods(filter.ElementAtOrDefault(3) ?? string.Empty, out GoodsBarcode barcode);
			if (g == null)
				return new object[] { null, null };
			return new object[] { CardRecord1(g, LocId(call.Session, filter)), barcode == null ? null : BarcodeRecord(g, barcode),
				_data.DiscArticles.Where(d => d.Article == g.Article).Select(DiscRecord).ToArray() }.Concat(CardExtras(g)).ToArray();
		}

		/// <summary>GetDiscReasons: SmtDiscReason(id, reason)[].</summary>
		public object[] GetDiscReasons(BoCall call)
		{
			return new object[] { _data.Reasons.Select(r => new Rec(r.Id, r.Reason)).ToArray() };
		}

		/// <summary>GetDiscArticlesCount(SmtCardDISCFilter): the number of discount articles of the basis' goods.</summary>
		public object[] GetDiscArticlesCount(BoCall call)
		{
			return new object[] { DiscArticles(call).Count };
		}

		public object[] ReadDiscArticlesFirst(BoCall call)
		{
			return First(call.Session, "DiscArticles", DiscArticles(call));
		}

		public object[] ReadDiscArticlesNext(BoCall call)
		{
			return Next(call.Session, "DiscArticles");
		}

		List<Rec> Manufacturers(BoCall call)
		{
			return SelectGoods(call.Session, call.Fields(0)).Where(g => !string.IsNullOrEmpty(Shelf(g.Article).Manufacturer))
				.Select(g => new Rec(g.Article, Shelf(g.Article).Manufacturer)).ToList();
		}

		/// <summary>GetManufacturerCount(SmtCardFilter2): the number of the basis' goods with a manufacturer.</summary>
		public object[] GetManufacturerCount(BoCall call)
		{
			return new object[] { Manufacturers(call).Count };
		}

		/// <summary>ReadManufacturersFirst(SmtCardFilter2): SmtManufacturer(article, name) batches.</summary>
		public object[] ReadManufacturersFirst(BoCall call)
		{
			return First(call.Session, "Manufacturers", Manufacturers(call));
		}

		public object[] ReadManufacturersNext(BoCall call)
		{
			return Next(call.Session, "Manufacturers");
		}

		List<Rec> PriceDateSets(BoCall call)
		{
			return SelectGoods(call.Session, call.Fields(0)).Where(g => Shelf(g.Article).LastPriceChange.HasValue)
				.Select(g => new Rec(g.Article, Shelf(g.Article).LastPriceChange.Value)).ToList();
		}

		/// <summary>GetPriceDateSetCount(SmtCardFilter2): the number of the basis' goods with a known last price change.</summary>
		public object[] GetPriceDateSetCount(BoCall call)
		{
			return new object[] { PriceDateSets(call).Count };
		}

		/// <summary>ReadPriceDateSetsFirst(SmtCardFilter2): SmtPriceDateSet(article, date) batches.</summary>
		public object[] ReadPriceDateSetsFirst(BoCall call)
		{
			return First(call.Session, "PriceDateSets", PriceDateSets(call));
		}

		public object[] ReadPriceDateSetsNext(BoCall call)
		{
			return Next(call.Session, "PriceDateSets");
		}

		/// <summary>The discount article of a sent row (article, discount article), null when there is none.</summary>
		DiscArticle Discount(List<string> row)
		{
			return _data.DiscArticles.FirstOrDefault(d => d.Article == row[0] && d.Discount == row.ElementAtOrDefault(5));
		}

		/// <summary>
		/// PrintPriceCardBegin(printer, locId, SmtLogDISC[] (article, quantityBarcode, quantityScan, dateScan, price, discArticle,
		/// discPrice, printedQuantity, reason, discBarcode)): each price card a row still owes (its quantity less the printed) is
		/// printed on the back office's printer; SmtNotPrintedPrices(the running numbers of the cards of unknown discount
		/// articles, message).
		/// </summary>
		public object[] PrintPriceCardBegin(BoCall call)
		{
			string printer = call.Str(0);
			if (string.IsNullOrEmpty(printer) || printer.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
				throw new ServerError("Не указан принтер ценников");
			List<int> notPrinted = new List<int>();
			List<string> lines = new List<string>();
			int card = 0;
			foreach (List<string> row in call.Fields(2).Select(Wire.Split))
			{
				DiscArticle d = Discount(row);
				int count = Convert.ToInt32(decimal.Parse(row[1], CultureInfo.InvariantCulture) * decimal.Parse(row[2], CultureInfo.InvariantCulture))
					- int.Parse(row[7], CultureInfo.InvariantCulture);
				for (int i = 0; i < count; i++, card++)
				{
					if (d == null)
						notPrinted.Add(card);
					else
						lines.Add(string.Join("\t", DateTime.Now.ToString("s", CultureInfo.InvariantCulture), call.Str(1), d.Discount, d.Name,
							(d.Price ?? 0m).ToString("0.00", CultureInfo.InvariantCulture), d.Barcode, row.ElementAtOrDefault(8)));
				}
			}
			string path = Office.ResolveFile(Path.Combine("pricecards", printer + ".txt"), true);
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			lock (Office)
				File.AppendAllLines(path, lines);
			Rec result = new Rec(notPrinted.ToArray(), notPrinted.Count == 0 ? string.Empty : "Уценочный артикул не найден");
			_printed.AddOrUpdate(call.Session, result);
			return new object[] { result };
		}

		/// <summary>PrintPriceCard: the result of the session's last price-card printing.</summary>
		public object[] PrintPriceCard(BoCall call)
		{
			if (!_printed.TryGetValue(call.Session, out Rec result))
				throw new ServerError("Печать ценников не начата");
			return new object[] { result };
		}

		/// <summary>
		/// SendDiscountData(guid, startTime, endTime, SmtLogDISC[]): done, message with the number of rows and of those whose
		/// discount article is unknown.
		/// </summary>
		public object[] SendDiscountData(BoCall call)
		{
			string guid = call.Str(0);
			if (string.IsNullOrEmpty(guid) || guid.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
				throw new ServerError("Неверный идентификатор уценки");
			List<List<string>> rows = call.Fields(3).Select(Wire.Split).ToList();
			int unknown = rows.Count(r => Discount(r) == null);
			string path = Office.ResolveFile(Path.Combine("discount", guid + ".txt"), true);
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			List<string> lines = new List<string> { string.Join("\t", guid, call.Session.Database.Name, call.Session.Location.Id,
				call.Session.User.Login, call.Str(1), call.Str(2)) };
			lines.AddRange(rows.Select(r => string.Join("\t", r)));
			lock (Office)
				File.WriteAllLines(path, lines);
			return new object[] { true, string.Format(CultureInfo.InvariantCulture, "Принято строк уценки: {0}, неизвестных уценочных артикулов: {1}", rows.Count, unknown) };
		}
	}
}
