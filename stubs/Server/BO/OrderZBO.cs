using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace StubServer.BO
{
	/// <summary>
	/// OrderZBO: the order to a supplier (ORDZ). Goods come from the catalogue with their floor levels, sale rate and supply data
	/// (PriceLabelBO, data/pricecontrol.json); the awaited supplies, the quantities ordered before and not yet delivered and the
	/// supply agreements of the locations are in data/ordz.json. An order a terminal sends is kept in ordz/&lt;job GUID&gt;.txt
	/// (a repeated sending of the same order replacing it).
	/// </summary>
	public class OrderZBO : PriceLabelBO
	{
		/// <summary>SmJobBase of the client's order by supply agreements.</summary>
		const int ByDocsCQ = 9;

		public class SupplyDate { public string Article; public DateTime Date; public decimal Quantity; }
		public class Awaited { public string Article; public decimal Quantity; public decimal QuantityWI; }
		/// <summary>A supply agreement (CQ) of a location with a supplier: its goods, those ordered by its marketing order (Marketing).</summary>
		public class Agreement
		{
			public string Id; public DateTime CreateDate; public int State; public int Location; public int ClientId; public string ClientName;
			public string IdCO; public string NumCO; public int ContractType;
			public List<string> Articles = new List<string>(); public List<string> Marketing = new List<string>();
		}
		public class Data
		{
			public List<SupplyDate> SupplyDates = new List<SupplyDate>();
			public List<Awaited> Awaited = new List<Awaited>();
			public List<Agreement> Agreements = new List<Agreement>();
		}

		readonly Data _data;

		public OrderZBO(BackOffice office) : base(office)
		{
			string path = office.ResolveFile("ordz.json");
			_data = File.Exists(path)
				? JsonSerializer.Deserialize<Data>(File.ReadAllText(path), new JsonSerializerOptions { PropertyNameCaseInsensitive = true, IncludeFields = true })
				: new Data();
		}

		/// <summary>GetDocsCQ(locId): SmtDocCQ(id, createDat, docState, clientID, clientName, idCO, numCO, contractType)[] of the location, error text.</summary>
		public object[] GetDocsCQ(BoCall call)
		{
			int locId = call.Int(0) > 0 ? call.Int(0) : call.Session.Location.Id;
			return new object[] { _data.Agreements.Where(a => a.Location == locId)
				.Select(a => new Rec(a.Id, a.CreateDate, a.State, a.ClientId, a.ClientName, a.IdCO ?? string.Empty, a.NumCO ?? string.Empty, a.ContractType)).ToArray(),
				string.Empty };
		}

		/// <summary>GetSupplyDates(locId): SmtSupplyDate(article, supplyDate, quantity)[], the supplies awaited.</summary>
		public object[] GetSupplyDates(BoCall call)
		{
			return new object[] { _data.SupplyDates.Select(d => new Rec(d.Article, d.Date, d.Quantity)).ToArray() };
		}

		/// <summary>
		/// The cards of an order by supply agreements (GetCardsCount/ReadCardsFirst(SmtCardFilter2, string[] agreements)) are the
		/// agreements' goods; of any other basis, the basis' goods.
		/// </summary>
		protected override List<Goods> CardGoods(BoCall call)
		{
			List<string> filter = call.Fields(0);
			if (filter.ElementAtOrDefault(1) != ByDocsCQ.ToString(CultureInfo.InvariantCulture))
				return base.CardGoods(call);
			List<string> ids = call.Fields(1);
			List<string> articles = _data.Agreements.Where(a => ids.Contains(a.Id)).SelectMany(a => a.Articles).ToList();
			return Office.Goods.Where(g => articles.Contains(g.Article)).ToList();
		}

		/// <summary>
		/// SmtCardRecordORDZ(idClass, article, shortName, measurement, quantityDeviation, country, cardComment, price, showLevel, maxLevel,
		/// minLevel, saleRate, reminder, supplyDate, orderOffer, measurementId, subarticle, packSize, minQuantity, supplRemain,
		/// awaitedQuantity, isMarketingCQ, quantityWI).
		/// </summary>
		protected override Rec ListCard(Goods g, int locId)
		{
			ShelfData s = Shelf(g.Article);
			Awaited awaited = _data.Awaited.FirstOrDefault(a => a.Article == g.Article) ?? new Awaited();
			string unit = Office.Measures.FirstOrDefault(m => m.Id == g.MeasureId)?.Abbrev ?? string.Empty;
			bool isMarketing = _data.Agreements.Any(a => a.Location == locId && a.Marketing.Contains(g.Article));
			return new Rec(g.ClassId, g.Article, g.Name, unit, 0m, g.Country ?? string.Empty, string.Empty, Price(g), s.ShowLevel, s.MaxLevel,
				s.MinLevel, s.SaleRate, g.Remain(locId), s.SupplyDate, s.OrderOffer, g.MeasureId, g.SubArticle, s.PackSize, s.MinQuantity,
				s.SupplRemain, awaited.Quantity, isMarketing, awaited.QuantityWI);
		}

		/// <summary>
		/// SendOrderData(SmtResultORDZ(locID, guid, startTime, endTime, userLogin, jobBase, jobBaseIDs, planogrammaID,
		/// SmtLogORDZ[] (barcode, article, quantity, dateScan), SmtSpecORDZ[], commentary, docsCQ)): done, message with the number
		/// of goods ordered and of those unknown.
		/// </summary>
		public object[] SendOrderData(BoCall call)
		{
			List<string> result = call.Fields(0);
			string guid = result.ElementAtOrDefault(1);
			if (string.IsNullOrEmpty(guid) || guid.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
				throw new ServerError("Неверный идентификатор заказа");
			List<List<string>> log = Wire.Split(result.ElementAtOrDefault(8)).Select(Wire.Split).ToList();
			if (log.Count == 0)
				throw new ServerError("Заказ не содержит товаров");
			int unknown = log.Count(l => Office.Goods.All(g => g.Article != l.ElementAtOrDefault(1)));
			string path = Office.ResolveFile(Path.Combine("ordz", guid + ".txt"), true);
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			List<string> lines = new List<string> { string.Join("\t", guid, call.Session.Database.Name, result[0], result.ElementAtOrDefault(4),
				result.ElementAtOrDefault(2), result.ElementAtOrDefault(3), result.ElementAtOrDefault(5), string.Join(",", Wire.Split(result.ElementAtOrDefault(11))),
				result.ElementAtOrDefault(10)) };
			lines.AddRange(log.Select(l => string.Join("\t", l)));
			lock (Office)
				File.WriteAllLines(path, lines);
			return new object[] { true, string.Format(CultureInfo.InvariantCulture, "Заказ принят: товаров {0}, неизвестных {1}", log.Count, unknown) };
		}
	}
}
