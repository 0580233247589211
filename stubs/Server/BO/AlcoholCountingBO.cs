using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace StubServer.BO
{
	/// <summary>
	/// AlcoholCountingBO: the alcohol count (ALCC). Goods come from the catalogue (GoodsBO); the EGAIS data of data/alcohol.json
	/// give the organization ids (FSRAR_ID) of each location, the alcohol codes of the articles, the EGAIS waybills (TTN) with
	/// their lines and marks, the supplier orders and waybills counted against. The count a terminal sends is kept in
	/// alcohol/&lt;job GUID&gt;.txt, a repeated sending of the same job replacing it.
	/// </summary>
	public class AlcoholCountingBO : GoodsBO
	{
		const int AlcCodeBatch = 50;

		readonly AlcoholData _data;
		readonly System.Runtime.CompilerServices.ConditionalWeakTable<Session, Queue<Rec>> _alcCodes = new System.Runtime.CompilerServices.ConditionalWeakTable<Session, Queue<Rec>>();

		public AlcoholCountingBO(BackOffice office) : base(office)
		{
			string path = Path.Combine(office.DataDir, "alcohol.json");
			_data = File.Exists(path)
				? JsonSerializer.Deserialize<AlcoholData>(File.ReadAllText(path), new JsonSerializerOptions { PropertyNameCaseInsensitive = true, IncludeFields = true })
				: new AlcoholData();
		}

		/// <summary>GetFSRARID1: the organization ids of the session's location (SmtFSRARID[]).</summary>
		public object[] GetFSRARID1(BoCall call)
		{
			_data.FsrarIds.TryGetValue(call.Session.Location.Id.ToString(CultureInfo.InvariantCulture), out List<string> ids);
			return new object[] { (ids ?? new List<string>()).Select(id => new Rec(id)).ToArray() };
		}

		/// <summary>GetCardByBarCode as GoodsBO gives it, and the alcohol codes of the article (string[]).</summary>
		public override object[] GetCardByBarCode(BoCall call)
		{
			object[] card = base.GetCardByBarCode(call);
			string article = card[0] is Rec rec ? (string)rec.Fields[1] : null;
			return new object[] { card[0], card[1], _data.AlcCodes.Where(a => a.Article == article).Select(a => a.AlcCode).ToArray() };
		}

		/// <summary>GetAlcCodesCount(SmtCardALCCFilter, glidTTN, bornInTTN): the number of alcohol codes of the job's goods.</summary>
		public object[] GetAlcCodesCount(BoCall call)
		{
			return new object[] { SelectAlcCodes(call).Count };
		}

		/// <summary>ReadAlcCodesFirst(SmtCardALCCFilter, glidTTN, bornInTTN): whether it is the last batch, SmtAlcCode(article, alcCode)[].</summary>
		public object[] ReadAlcCodesFirst(BoCall call)
		{
			lock (_alcCodes)
			{
				_alcCodes.AddOrUpdate(call.Session, new Queue<Rec>(SelectAlcCodes(call).Select(a => new Rec(a.Article, a.AlcCode))));
			}
			return ReadAlcCodesNext(call);
		}

		public object[] ReadAlcCodesNext(BoCall call)
		{
			lock (_alcCodes)
			{
				if (!_alcCodes.TryGetValue(call.Session, out Queue<Rec> queue))
					throw new ServerError("Чтение алкогольных кодов не начато");
				List<Rec> batch = new List<Rec>();
				while (queue.Count > 0 && batch.Count < AlcCodeBatch)
					batch.Add(queue.Dequeue());
				return new object[] { queue.Count == 0, batch.ToArray() };
			}
		}

		/// <summary>The alcohol codes of the goods of the filter's basis, or of the waybill's codes when the job goes by one.</summary>
		List<AlcArticle> SelectAlcCodes(BoCall call)
		{
			Ttn ttn = FindTtn(call.Int(1), call.Str(2));
			if (ttn != null)
				return _data.AlcCodes.Where(a => ttn.Spec.Any(s => s.AlcCode == a.AlcCode)).ToList();
			HashSet<string> articles = new HashSet<string>(SelectGoods(call.Session, call.Fields(0)).Select(g => g.Article));
			return _data.AlcCodes.Where(a => articles.Contains(a.Article)).ToList();
		}

		Ttn FindTtn(int glid, string bornIn)
		{
			return _data.Ttns.FirstOrDefault(t => t.Glid == glid && t.BornIn == bornIn);
		}

		/// <summary>GetTTNList(fsrarId): the waybills to the organization, SmtDocTTN(bornIn, glid, wbRegId, number, shippingDate, shipperName)[].</summary>
		public object[] GetTTNList(BoCall call)
		{
			return new object[] { _data.Ttns.Where(t => t.FsrarId == call.Str(0))
				.Select(t => new Rec(t.BornIn, t.Glid, t.WbRegId, t.Number, t.ShippingDate, t.ShipperName)).ToArray() };
		}

		/// <summary>GetTTN(glid, bornIn): the lines SmtSpecTTN(alcCode, alcName, quantity)[] and marks SmtMarkTTN(alcCode, markCode, boxNum)[].</summary>
		public object[] GetTTN(BoCall call)
		{
			Ttn ttn = FindTtn(call.Int(0), call.Str(1)) ?? throw new ServerError("ТТН ЕГАИС не найдена");
			return new object[] { ttn.Spec.Select(s => new Rec(s.AlcCode, s.AlcName, s.Quantity)).ToArray(),
				ttn.Marks.Select(m => new Rec(m.AlcCode, m.MarkCode, m.BoxNum ?? string.Empty)).ToArray() };
		}

		/// <summary>
		/// GetOR(orderId): the lines SmtSpecOR(id, specItem, displayItem, article, quantity, deviation, price, maxPrice, received)[], the
		/// cards and barcodes of their goods, the supply date and time; nothing when the order is unknown.
		/// </summary>
		public object[] GetOR(BoCall call)
		{
			AlcOrder order = _data.Orders.FirstOrDefault(o => o.Id == call.Str(0));
			if (order == null)
				return new object[] { null, null, null, null, null };
			int locId = call.Session.Location.Id;
			List<Goods> goods = order.Spec.Select(s => Office.Goods.FirstOrDefault(g => g.Article == s.Article)).Where(g => g != null).ToList();
			return new object[] { order.Spec.Select((s, i) => new Rec(order.Id, i + 1, i + 1, s.Article, s.Quantity, s.Deviation, 0m, null, s.Received)).ToArray(),
				goods.Select(g => CardRecord(g, locId)).ToArray(), goods.SelectMany(g => g.Barcodes.Select(b => BarcodeRecord(g, b))).ToArray(),
				order.SupplyDate, order.SupplyTime };
		}

		/// <summary>GetSpecWE(waybillId): SmtArticleQty(article, quantity)[] of the supplier's waybill.</summary>
		public object[] GetSpecWE(BoCall call)
		{
			AlcWaybill waybill = _data.Waybills.FirstOrDefault(w => w.Id == call.Str(0)) ?? throw new ServerError("Накладная поставщика не найдена");
			return new object[] { waybill.Spec.Select(s => new Rec(s.Article, s.Quantity)).ToArray() };
		}

		/// <summary>
		/// SendAlcoholCountingData(guid, fsrarId, startTime, endTime, glidTTN, bornInTTN, orderId, waybillId, SmtLogALCC[] (barcode,
		/// article, subArticle, markCode, alcCode, dataMatrix, boxNum, dateScan, utmResult)): done, message.
		/// </summary>
		public object[] SendAlcoholCountingData(BoCall call)
		{
			string guid = call.Str(0);
			if (string.IsNullOrEmpty(guid) || guid.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
				throw new ServerError("Неверный идентификатор сессии подсчёта алкоголя");
			List<List<string>> rows = call.Fields(8).Select(Wire.Split).ToList();
			string path = Office.ResolveFile(Path.Combine("alcohol", guid + ".txt"), true);
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			List<string> lines = new List<string> { string.Join("\t", guid, call.Session.Database.Name, call.Session.Location.Id, call.Session.User.Login,
				call.Str(1), call.Str(2), call.Str(3), call.Str(4), call.Str(5), call.Str(6), call.Str(7)) };
			lines.AddRange(rows.Select(r => string.Join("\t", r.Select(f => f.Replace('\t', ' ').Replace('\n', ' ')))));
			lock (Office)
				File.WriteAllLines(path, lines);
			return new object[] { true, string.Format(CultureInfo.InvariantCulture, "Принято марок: {0}", rows.Count) };
		}

		class AlcoholData
		{
			public Dictionary<string, List<string>> FsrarIds = new Dictionary<string, List<string>>();
			public List<AlcArticle> AlcCodes = new List<AlcArticle>();
			public List<Ttn> Ttns = new List<Ttn>();
			public List<AlcOrder> Orders = new List<AlcOrder>();
			public List<AlcWaybill> Waybills = new List<AlcWaybill>();
		}

		class AlcArticle { public string Article; public string AlcCode; }

		/// <summary>An EGAIS waybill to an organization (FsrarId) from a shipper, its lines and the marks (by box) it carries.</summary>
		class Ttn
		{
			public int Glid; public string BornIn; public string FsrarId; public string WbRegId; public string Number; public DateTime ShippingDate;
			public string ShipperName;
			public List<TtnLine> Spec = new List<TtnLine>();
			public List<TtnMark> Marks = new List<TtnMark>();
		}

		class TtnLine { public string AlcCode; public string AlcName; public decimal Quantity; }

		class TtnMark { public string AlcCode; public string MarkCode; public string BoxNum; }

		class AlcOrder
		{
			public string Id; public int Location; public DateTime SupplyDate; public string SupplyTime;
			public List<AlcOrderLine> Spec = new List<AlcOrderLine>();
		}

		class AlcOrderLine { public string Article; public decimal Quantity; public decimal Deviation; public decimal Received; }

		class AlcWaybill
		{
			public string Id;
			public List<AlcOrderLine> Spec = new List<AlcOrderLine>();
		}
	}
}
