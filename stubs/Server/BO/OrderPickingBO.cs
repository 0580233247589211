using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace StubServer.BO
{
	/// <summary>
	/// OrderPickingBO: picking customer orders (OC) and warehouse requisitions (SO) (OCPI). It gives the orders of a
	/// location by a filter, one order with its lines (what was picked of them before) and the cards and barcodes of its
	/// goods, and keeps what a terminal picks in orderpicking/&lt;docType&gt;_&lt;docId&gt;.txt: the picked quantities of the
	/// lines and the new supply date; a cancelled order is cancelled.
	/// </summary>
	public class OrderPickingBO : GoodsBO
	{
		const int Cancelled = -1;

		/// <summary>Picked quantities by order ("docType|docId") and line number.</summary>
		readonly Dictionary<string, Dictionary<int, decimal>> _picked = new Dictionary<string, Dictionary<int, decimal>>();

		public OrderPickingBO(BackOffice office) : base(office) { }

		/// <summary>
		/// GetOrders(locId, deltaDays, docName, clientName, textGood, dateDoc, dateFrom, dateTo): the orders and requisitions
		/// of the location, not cancelled, created in the last days (or on the date or in the period given: 01.01.0001 -
		/// not given), whose number, client and goods (article, name or barcode) contain the texts given;
		/// SmtDocEx(id, docType, docState, createDate, clientName, docSum, supplyDate, supplyTime, locFromName, locToName)[].
		/// </summary>
		public object[] GetOrders(BoCall call)
		{
			int locId = call.Int(0);
			DateTime from = DateTime.Today.AddDays(-call.Int(1));
			string name = call.Str(2) ?? string.Empty, client = call.Str(3) ?? string.Empty, good = call.Str(4) ?? string.Empty;
			DateTime date = Wire.ParseDate(call.Str(5)), dateFrom = Wire.ParseDate(call.Str(6)), dateTo = Wire.ParseDate(call.Str(7));
			List<Document> docs = Office.Documents.Where(d => d.Location == locId && (d.DocType == "OC" || d.DocType == "SO") && d.State != Cancelled
				&& (date != DateTime.MinValue ? d.CreateDate.Date == date.Date
					: (dateFrom != DateTime.MinValue || dateTo != DateTime.MinValue)
						? (dateFrom == DateTime.MinValue || d.CreateDate.Date >= dateFrom.Date) && (dateTo == DateTime.MinValue || d.CreateDate.Date <= dateTo.Date)
						: d.CreateDate >= from)
				&& Contains(d.Id, name) && Contains(d.ClientName, client)
				&& (good.Length == 0 || d.Spec.Any(l => Office.Goods.Any(g => g.Article == l.Article
					&& (Contains(g.Article, good) || Contains(g.Name, good) || g.Barcodes.Any(b => b.Code == good))))))
				.OrderBy(d => d.CreateDate).ToList();
			return new object[] { docs.Select(d => new Rec(d.Id, d.DocType, d.State, d.CreateDate, d.ClientName, d.DocSum,
				d.SupplyDate, d.SupplyTime, d.LocFromName, d.LocToName)).ToArray() };
		}

		static bool Contains(string text, string part)
		{
			return (text ?? string.Empty).IndexOf(part, StringComparison.OrdinalIgnoreCase) >= 0;
		}

		/// <summary>
		/// GetOrder(docType, docId): the order SmtDocEx, its lines SmtSpecOR(id, specItem, displayItem, article, quantity,
		/// quantityDeviation, price, maxPrice, quantityPicked)[], the cards and barcodes of its goods at the session's location.
		/// </summary>
		public object[] GetOrder(BoCall call)
		{
			Document doc = Find(call.Str(0), call.Str(1));
			int locId = call.Session.Location.Id;
			Dictionary<int, decimal> picked;
			lock (_picked)
				_picked.TryGetValue(doc.DocType + "|" + doc.Id, out picked);
			HashSet<string> articles = new HashSet<string>(doc.Spec.Select(l => l.Article));
			List<Goods> goods = Office.Goods.Where(g => articles.Contains(g.Article)).ToList();
			return new object[] { new Rec(doc.Id, doc.DocType, doc.State, doc.CreateDate, doc.ClientName, doc.DocSum, doc.SupplyDate,
					doc.SupplyTime, doc.LocFromName, doc.LocToName),
				doc.Spec.Select((l, i) => new Rec(doc.Id, i + 1, i + 1, l.Article, l.Quantity, l.Deviation, l.Price, string.Empty,
					picked != null && picked.TryGetValue(i + 1, out decimal q) ? q : 0m)).ToArray(),
				goods.Select(g => CardRecord(g, locId)).ToArray(),
				goods.SelectMany(g => g.Barcodes.Select(b => BarcodeRecord(g, b))).ToArray() };
		}

		/// <summary>
		/// SendOrderPicking(guid, docType, docId, isAgree, isCanceled, newSupplyDate, newSupplyTime, startTime, endTime,
		/// SmtSpecOCPI(specItem, article, quantity, realQuantity, isAvaliable)[], SmtMarkOCPI(specItem, barcode, mark, quantity,
		/// isAlcohol)[]): done, message.
		/// </summary>
		public object[] SendOrderPicking(BoCall call)
		{
			Document doc = Find(call.Str(1), call.Str(2));
			bool isAgree = call.Bool(3), isCanceled = call.Bool(4);
			List<List<string>> rows = call.Fields(9).Select(Wire.Split).ToList();
			List<List<string>> marks = call.Fields(10).Select(Wire.Split).ToList();
			string path = Office.ResolveFile(Path.Combine("orderpicking", doc.DocType + "_" + doc.Id + ".txt"), true);
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			List<string> lines = new List<string> { string.Join("\t", call.Str(0), call.Session.Database.Name, call.Session.Location.Id,
				call.Session.User.Login, doc.DocType, doc.Id, isAgree, isCanceled, call.Str(5), call.Str(6), call.Str(7), call.Str(8)) };
			lines.AddRange(rows.Select(r => "spec\t" + string.Join("\t", r)));
			lines.AddRange(marks.Select(m => "mark\t" + string.Join("\t", m.Select(f => f.Replace('\t', ' ')))));
			lock (Office)
			{
				File.WriteAllLines(path, lines);
				lock (_picked)
					_picked[doc.DocType + "|" + doc.Id] = rows.ToDictionary(r => int.Parse(r[0], CultureInfo.InvariantCulture),
						r => decimal.Parse(r[3], NumberStyles.Number, CultureInfo.InvariantCulture));
				if (isCanceled)
					doc.State = Cancelled;
				else if (isAgree)
				{
					doc.SupplyDate = Wire.ParseDate(call.Str(5));
					doc.SupplyTime = call.Int(6);
				}
				doc.LastChange = DateTime.Now;
			}
			return new object[] { true, string.Format(CultureInfo.InvariantCulture, "{0} № {1} {2}. Строк: {3}, марок: {4}",
				doc.DocType == "SO" ? "Требование" : "Заказ", doc.Id, isCanceled ? "отменён" : "собран", rows.Count, marks.Count) };
		}

		Document Find(string docType, string id)
		{
			Document doc = Office.Documents.FirstOrDefault(d => d.DocType == docType && d.Id == id);
			if (doc == null)
				throw new ServerError(string.Format("Документ {0} № {1} не найден", docType, id));
			return doc;
		}
	}
}
