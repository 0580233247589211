using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace StubServer.BO
{
	/// <summary>
	/// OrderShippingBO: shipping goods by customer orders (OC) and supplier orders with an own client (OR) (ORSH) and
	/// shipping transfers by warehouse requisitions (SO) (IWTO). It gives the documents to ship from a location, one
	/// document with its lines (what is shipped of them so far) and the cards and barcodes of its goods, and keeps what a
	/// terminal ships in shipping/&lt;job GUID&gt;.txt: the shipped quantities count on the document's lines (Received),
	/// a document whose lines are all shipped is accepted.
	/// </summary>
	public class OrderShippingBO : GoodsBO
	{
		const int Store = 1, Accepted = 3;

		public OrderShippingBO(BackOffice office) : base(office) { }

		/// <summary>
		/// GetDocs(locId, deltaDays, isOC, isSO, isOR, typeOC 0 accepted / 1 collected and accepted / 2 all): the
		/// documents to ship from the location created in the last days, SmtDocEx(id, docType, docState, createDate,
		/// clientName, docSum, supplyDate, supplyTime, locFromName, locToName)[]; message. Fully shipped ones are left out.
		/// </summary>
		public object[] GetDocs(BoCall call)
		{
			int locId = call.Int(0);
			DateTime from = DateTime.Today.AddDays(-call.Int(1));
			bool isOC = call.Bool(2), isSO = call.Bool(3), isOR = call.Bool(4);
			int typeOC = call.Int(5);
			List<Document> docs = Office.Documents.Where(d => d.Location == locId && d.CreateDate >= from && !IsShipped(d)
				&& (isOC && d.DocType == "OC" && (typeOC == 2 || d.State == Accepted || typeOC == 1 && d.State == Store)
					|| isSO && d.DocType == "SO" || isOR && d.DocType == "OR" && d.IsOwnClient))
				.OrderBy(d => d.CreateDate).ToList();
			return new object[] { docs.Select(Header).ToArray(), docs.Count == 0 ? "Документы не найдены" : string.Empty };
		}

		/// <summary>
		/// GetDoc(docType, docId, locId): the document SmtDocEx, its lines SmtSpecOR(id, specItem, displayItem, article,
		/// quantity, quantityDeviation, price, maxPrice, quantityShipped)[], the cards and barcodes of its goods.
		/// </summary>
		public object[] GetDoc(BoCall call)
		{
			Document doc = Find(call.Str(0), call.Str(1));
			int locId = call.Int(2);
			HashSet<string> articles = new HashSet<string>(doc.Spec.Select(l => l.Article));
			List<Goods> goods = Office.Goods.Where(g => articles.Contains(g.Article)).ToList();
			return new object[] { Header(doc),
				doc.Spec.Select((l, i) => new Rec(doc.Id, i + 1, i + 1, l.Article, l.Quantity, l.Deviation, l.Price, string.Empty, l.Received)).ToArray(),
				goods.Select(g => CardRecord(g, locId)).ToArray(),
				goods.SelectMany(g => g.Barcodes.Select(b => BarcodeRecord(g, b))).ToArray() };
		}

		/// <summary>
		/// SendShippingData(guid, procType, docType, docId, startTime, endTime, SmtLogORSH(barcode, article, subArticle,
		/// quantityBarcode, quantityScan, dateScan, docPK, markCode)[]): done, message. An accepted customer order sent
		/// without a log is confirmed as shipped in full.
		/// </summary>
		public object[] SendShippingData(BoCall call)
		{
			string guid = call.Str(0);
			if (string.IsNullOrEmpty(guid) || guid.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
				throw new ServerError("Неверный идентификатор задания");
			Document doc = Find(call.Str(2), call.Str(3));
			List<List<string>> rows = call.Fields(6).Select(Wire.Split).ToList();
			string path = Office.ResolveFile(Path.Combine("shipping", guid + ".txt"), true);
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			List<string> lines = new List<string> { string.Join("\t", guid, call.Session.Database.Name, call.Session.Location.Id,
				call.Session.User.Login, call.Str(1), doc.DocType, doc.Id, call.Str(4), call.Str(5)) };
			lines.AddRange(rows.Select(r => string.Join("\t", r.Select(f => f.Replace('\t', ' ')))));
			lock (Office)
			{
				File.WriteAllLines(path, lines);
				if (rows.Count == 0 && doc.DocType == "OC" && doc.State == Accepted)
					doc.Spec.ForEach(l => l.Received = l.Quantity);
				foreach (var article in rows.GroupBy(r => r[1]))
				{
					DocLine line = doc.Spec.FirstOrDefault(l => l.Article == article.Key);
					if (line != null)
						line.Received += article.Sum(r => Dec(r[3]) * Dec(r[4]));
				}
				if (IsShipped(doc))
					doc.State = Accepted;
				doc.LastChange = DateTime.Now;
			}
			return new object[] { true, string.Format(CultureInfo.InvariantCulture, "Отгрузка по документу {0} принята. Записей: {1}", doc.Id, rows.Count) };
		}

		static bool IsShipped(Document doc)
		{
			return doc.Spec.Count > 0 && doc.Spec.All(l => l.Received >= l.Quantity);
		}

		static Rec Header(Document d)
		{
			return new Rec(d.Id, d.DocType, d.State, d.CreateDate, d.ClientName, d.DocSum, d.SupplyDate, d.SupplyTime, d.LocFromName, d.LocToName);
		}

		Document Find(string docType, string id)
		{
			Document doc = Office.Documents.FirstOrDefault(d => d.DocType == docType && d.Id == id);
			if (doc == null)
				throw new ServerError(string.Format("Документ {0} № {1} не найден", docType, id));
			return doc;
		}

		static decimal Dec(string value)
		{
			return decimal.Parse(value, NumberStyles.Number, CultureInfo.InvariantCulture);
		}
	}
}
