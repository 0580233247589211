using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace StubServer.BO
{
	/// <summary>
	/// OrderReceiveBO: receiving goods against supplier orders (ORCV) and receiving transfers (IWFR). It gives the
	/// documents to receive at a location, an order or a group of orders with their lines, a transfer with its lines and
	/// marks (with the cards and barcodes of their goods, GoodsBO's records), and keeps what a terminal receives in
	/// orderreceive/&lt;job GUID&gt;.txt and movereceive/&lt;job GUID&gt;.txt: the received quantities count on the
	/// order's lines, a received transfer is accepted.
	/// </summary>
	public class OrderReceiveBO : GoodsBO
	{
		const int Accepted = 3;

		public OrderReceiveBO(BackOffice office) : base(office) { }

		/// <summary>
		/// GetDocs(locId, deltaDays, isOR, isIW, closedORType 0 all / 1 selected / 2 none): the orders and transfers to
		/// receive at the location created in the last days, SmtDocEx(id, docType, docState, createDate, clientName,
		/// docSum, supplyDate, supplyTime, locFromName, locToName)[]; message. An order whose lines are all received is
		/// closed and left out with "none"; an order of an own client is shipped, not received.
		/// </summary>
		public object[] GetDocs(BoCall call)
		{
			int locId = call.Int(0);
			DateTime from = DateTime.Today.AddDays(-call.Int(1));
			bool isOR = call.Bool(2), isIW = call.Bool(3);
			int closedType = call.Int(4);
			List<Document> docs = Office.Documents.Where(d => d.Location == locId && d.CreateDate >= from
				&& (isOR && d.DocType == "OR" && !d.IsOwnClient && (closedType != 2 || !IsClosed(d)) || isIW && d.DocType == "IW" && d.State != Accepted))
				.OrderBy(d => d.CreateDate).ToList();
			return new object[] { docs.Select(d => new Rec(d.Id, d.DocType, d.State, d.CreateDate, d.ClientName, d.DocSum,
				d.SupplyDate, d.SupplyTime, d.LocFromName, d.LocToName)).ToArray(),
				docs.Count == 0 ? "Документы не найдены" : string.Empty };
		}

		static bool IsClosed(Document order)
		{
			return order.Spec.Count > 0 && order.Spec.All(l => l.Received >= l.Quantity);
		}

		/// <summary>
		/// GetOR(ids[]): the orders SmtDocOR(id, createdAt, docState, clientID, clientName, locID, locName, sum)[],
		/// SmtDocORAdd1(id, supplyDate, supplyTime)[], their lines SmtSpecOR(id, specItem, displayItem, article, quantity,
		/// quantityDeviation, price, maxPrice, quantityReceived)[], isConfidentReceive (every order), isNotCheckORQty
		/// (any order), the cards and barcodes of their goods, the orders' supplier waybills and UPDs SmtDocBase3(docID,
		/// docBaseID, docSupplID, docSum, createDate, supplierInvoice, docType)[] and their lines with marks as SmtDocWE(docID,
		/// docSupplID, docSum, createDate, supplierInvoice, status, SmtSpecWE(specItem, article, quantity,
		/// SmtSpecTobaccoWE(specItem, markCode)[])[])[].
		/// </summary>
		public object[] GetOR(BoCall call)
		{
			List<Document> orders = call.Fields(0).Select(id => Find("OR", id)).ToList();
			List<Document> supply = Office.Documents.Where(d => (d.DocType == "WE" || d.DocType == "UI") && orders.Any(o => o.Id == d.BaseId)).ToList();
			int locId = call.Session.Location.Id;
			List<Rec> lines = new List<Rec>();
			int item = 0;
			foreach (Document order in orders)
				foreach (DocLine line in order.Spec)
				{
					item++;
					lines.Add(new Rec(order.Id, item, item, line.Article, line.Quantity, line.Deviation, line.Price,
						line.MaxPrice?.ToString(CultureInfo.InvariantCulture) ?? string.Empty, line.Received));
				}
			List<Goods> goods = GoodsOf(orders.Concat(supply));
			return new object[] {
				orders.Select(o => new Rec(o.Id, o.CreateDate, o.State, 0, o.ClientName, o.Location, o.LocToName, o.DocSum)).ToArray(),
				orders.Select(o => new Rec(o.Id, o.SupplyDate, o.SupplyTime)).ToArray(),
				lines.ToArray(),
				orders.All(o => o.IsConfidentReceive), orders.Any(o => o.IsNotCheckORQty),
				goods.Select(g => CardRecord(g, locId)).ToArray(),
				goods.SelectMany(g => g.Barcodes.Select(b => BarcodeRecord(g, b))).ToArray(),
				supply.Select(w => new Rec(w.Id, w.BaseId, w.SupplierDoc, w.DocSum, w.CreateDate, w.SupplierInvoice, w.DocType)).ToArray(),
				supply.Select(w => new Rec(w.Id, w.SupplierDoc, w.DocSum, w.CreateDate, w.SupplierInvoice, w.State,
					w.Spec.Select((l, i) => new Rec(i + 1, l.Article, l.Quantity, l.Marks.Select(m => new Rec(i + 1, m)).ToArray())).ToArray())).ToArray() };
		}

		/// <summary>
		/// GetIW(id): the transfer SmtDocIW(docID, docSum, createDate, status, locToID, locToName, SmtSpecWE(specItem,
		/// article, quantity, SmtSpecTobaccoWE(specItem, markCode)[])[]), the location it comes from, the cards and
		/// barcodes of its goods.
		/// </summary>
		public object[] GetIW(BoCall call)
		{
			Document doc = Find("IW", call.Str(0));
			int locId = call.Session.Location.Id;
			List<Goods> goods = GoodsOf(new[] { doc });
			Rec[] spec = doc.Spec.Select((l, i) => new Rec(i + 1, l.Article, l.Quantity, l.Marks.Select(m => new Rec(i + 1, m)).ToArray())).ToArray();
			return new object[] { new Rec(doc.Id, doc.DocSum, doc.CreateDate, doc.State, doc.Location, doc.LocToName, spec), doc.LocFromName,
				goods.Select(g => CardRecord(g, locId)).ToArray(),
				goods.SelectMany(g => g.Barcodes.Select(b => BarcodeRecord(g, b))).ToArray() };
		}

		/// <summary>
		/// SendOrderReceiveData(guid, orders[], docSupplID, supplierInvoice, docCreateDate, docSum, startTime, endTime,
		/// SmtLogORCV(barcode, article, subArticle, quantityBarcode, quantityScan, dateScan, timeFitness, docPK, markCode)[],
		/// the supplier's documents received by SmtDocBase3(docID, docBaseID, ...)[]): done, message. The received goods count
		/// on the first line of the group's orders with their article; the documents' ids end the kept header.
		/// </summary>
		public object[] SendOrderReceiveData(BoCall call)
		{
			List<Document> orders = call.Fields(1).Select(id => Find("OR", id)).ToList();
			List<List<string>> rows = call.Fields(8).Select(Wire.Split).ToList();
			string supply = string.Join(",", call.Fields(9).Select(d => Wire.Split(d)[1]));
			Keep("orderreceive", call, rows, string.Join(",", orders.Select(o => o.Id)), call.Str(2), call.Str(3), call.Str(4), call.Str(5), call.Str(6), call.Str(7), supply);
			lock (Office)
				foreach (var article in rows.GroupBy(r => r[1]))
				{
					DocLine line = orders.SelectMany(o => o.Spec).FirstOrDefault(l => l.Article == article.Key);
					if (line != null)
						line.Received += article.Sum(r => Dec(r[3]) * Dec(r[4]));
				}
			return new object[] { true, string.Format(CultureInfo.InvariantCulture, "Приём по заказу {0} принят. Записей: {1}",
				string.Join(", ", orders.Select(o => o.Id)), rows.Count) };
		}

		/// <summary>
		/// SendMoveReceiveData(guid, docId, startTime, endTime, SmtLogIWFR(barcode, article, subArticle, quantityBarcode,
		/// quantityScan, dateScan, docPK, markCode)[]): done, message; the transfer is accepted.
		/// </summary>
		public object[] SendMoveReceiveData(BoCall call)
		{
			Document doc = Find("IW", call.Str(1));
			List<List<string>> rows = call.Fields(4).Select(Wire.Split).ToList();
			Keep("movereceive", call, rows, doc.Id, call.Str(2), call.Str(3));
			lock (Office)
				doc.State = Accepted;
			return new object[] { true, string.Format(CultureInfo.InvariantCulture, "Приём перемещения {0} принят. Записей: {1}", doc.Id, rows.Count) };
		}

		Document Find(string docType, string id)
		{
			Document doc = Office.Documents.FirstOrDefault(d => d.DocType == docType && d.Id == id);
			if (doc == null)
				throw new ServerError(string.Format("Документ {0} № {1} не найден", docType, id));
			return doc;
		}

		List<Goods> GoodsOf(IEnumerable<Document> docs)
		{
			HashSet<string> articles = new HashSet<string>(docs.SelectMany(d => d.Spec).Select(l => l.Article));
			return Office.Goods.Where(g => articles.Contains(g.Article)).ToList();
		}

		/// <summary>The job's header and rows in &lt;folder&gt;/&lt;guid&gt;.txt; a repeated sending of the job replaces it.</summary>
		void Keep(string folder, BoCall call, List<List<string>> rows, params string[] header)
		{
			string guid = call.Str(0);
			if (string.IsNullOrEmpty(guid) || guid.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
				throw new ServerError("Неверный идентификатор задания");
			string path = Office.ResolveFile(Path.Combine(folder, guid + ".txt"), true);
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			List<string> lines = new List<string> { string.Join("\t", new[] { guid, call.Session.Database.Name,
				call.Session.Location.Id.ToString(CultureInfo.InvariantCulture), call.Session.User.Login }.Concat(header)) };
			lines.AddRange(rows.Select(r => string.Join("\t", r.Select(f => f.Replace('\t', ' ')))));
			lock (Office)
				File.WriteAllLines(path, lines);
		}

		static decimal Dec(string value)
		{
			return decimal.Parse(value, NumberStyles.Number, CultureInfo.InvariantCulture);
		}
	}
}
