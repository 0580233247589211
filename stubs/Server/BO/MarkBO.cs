using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace StubServer.BO
{
	/// <summary>A counterparty (supplier) of the back office.</summary>
	public class Client { public int Id; public string Name; }

	/// <summary>A document whose marks are counted: a supplier invoice (WE), a transfer (IW) or a UPD (UI).</summary>
	public class MarkDoc
	{
		public string DocType; public string Id; public int State; public DateTime CreateDate; public decimal DocSum;
		/// <summary>The supplier's number of the invoice or UPD, its invoice and the supplier (Clients).</summary>
		public string SupplierDoc; public string SupplierInvoice; public int ClientId; public string ClientName;
		/// <summary>The receiving location and its name.</summary>
		public int Location; public string LocToName;
		public List<MarkLine> Spec = new List<MarkLine>();
	}

	/// <summary>A line of a document: the goods, their quantity and their marks.</summary>
	public class MarkLine { public string Article; public decimal Quantity; public List<string> Marks = new List<string>(); }

	/// <summary>The data of data/mark.json.</summary>
	public class MarkData { public List<Client> Clients = new List<Client>(); public List<MarkDoc> Documents = new List<MarkDoc>(); }

	/// <summary>
	/// MarkBO: the counting of marking codes (MARK). It gives the supplier invoices (WE), transfers (IW) and UPDs (UI) of a
	/// location with their lines and marks (and the cards and barcodes of their goods, GoodsBO's records), the goods of a
	/// job's basis (GoodsBO, SmtCardMARKFilter), the counterparties (documents and counterparties: data/mark.json), and keeps the count a terminal sends in
	/// mark/&lt;job GUID&gt;.txt, a repeated sending of the same job replacing it.
	/// </summary>
	public class MarkBO : GoodsBO
	{
		readonly MarkData _data;

		public MarkBO(BackOffice office) : base(office)
		{
			JsonSerializerOptions options = new JsonSerializerOptions { PropertyNameCaseInsensitive = true, IncludeFields = true };
			string path = office.ResolveFile("mark.json");
			_data = File.Exists(path) ? JsonSerializer.Deserialize<MarkData>(File.ReadAllText(path), options) : new MarkData();
		}

		/// <summary>SmtCardMARKFilter(locId, barCode, isOnlyNullRemain, jobBase, ids, planogram).</summary>
		protected override List<string> Basis(List<string> filter)
		{
			return new List<string> { filter.ElementAtOrDefault(0), filter.ElementAtOrDefault(3), filter.ElementAtOrDefault(4), filter.ElementAtOrDefault(5) };
		}

		/// <summary>GetWEHeaders(partId, locId, deltaDays): SmtDocWE(docID, docSuppID, docSum, createDate, supplierInvoice, status, null)[].</summary>
		public object[] GetWEHeaders(BoCall call)
		{
			return new object[] { Headers("WE", call).Select(d => WE(d, null)).ToArray() };
		}

		/// <summary>GetWE(locId, docId): the invoice with its lines and marks, the cards and barcodes of its goods, a message.</summary>
		public object[] GetWE(BoCall call)
		{
			return Doc("WE", call, "Накладная поставщика № {0} не найдена", (d, spec) => WE(d, spec));
		}

		/// <summary>GetIWHeaders(partId, locId, deltaDays): SmtDocIW(docID, docSum, createDate, status, locToID, locToName, null)[].</summary>
		public object[] GetIWHeaders(BoCall call)
		{
			return new object[] { Headers("IW", call).Select(d => IW(d, null)).ToArray() };
		}

		public object[] GetIW(BoCall call)
		{
			return Doc("IW", call, "Накладная на перемещение № {0} не найдена", (d, spec) => IW(d, spec));
		}

		/// <summary>GetUIHeaders(partId, locId, deltaDays): SmtDocUI(docID, supplierDoc, createDate, clientIndex, clientName, status, null)[].</summary>
		public object[] GetUIHeaders(BoCall call)
		{
			return new object[] { Headers("UI", call).Select(d => UI(d, null)).ToArray() };
		}

		public object[] GetUI(BoCall call)
		{
			return Doc("UI", call, "УПД на приход № {0} не найден", (d, spec) => UI(d, spec));
		}

		/// <summary>GetClientsCount: the number of counterparties and a control value that changes with them.</summary>
		public object[] GetClientsCount(BoCall call)
		{
			return new object[] { _data.Clients.Count, string.Join(";", _data.Clients.Select(c => c.Id + " " + c.Name)) };
		}

		/// <summary>ReadClientsFirst: whether it is the last batch, SmtClient(id, name)[] (all in one batch).</summary>
		public object[] ReadClientsFirst(BoCall call)
		{
			return new object[] { true, _data.Clients.Select(c => new Rec(c.Id, c.Name)).ToArray() };
		}

		public object[] ReadClientsNext(BoCall call)
		{
			return new object[] { true, new Rec[0] };
		}

		/// <summary>
		/// SendMarkData(guid, docId, docType, docSupplID, isCreateBeforeUI, startTime, endTime, SmtLogMARK(barcode, article,
		/// subArticle, quantityBarcode, quantityScan, dateScan, comment, mark)[]): done, message; of a count by a document
		/// the message tells how many of its marks were not counted.
		/// </summary>
		public object[] SendMarkData(BoCall call)
		{
			string guid = call.Str(0);
			if (string.IsNullOrEmpty(guid) || guid.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
				throw new ServerError("Неверный идентификатор подсчёта кодов КИЗ");
			List<List<string>> rows = call.Fields(7).Select(Wire.Split).ToList();
			string message = string.Format(CultureInfo.InvariantCulture, "Принято записей: {0}", rows.Count);
			MarkDoc doc = _data.Documents.FirstOrDefault(d => d.DocType == call.Str(2) && d.Id == call.Str(1));
			if (!string.IsNullOrEmpty(call.Str(1)))
			{
				if (doc == null)
					throw new ServerError(string.Format("Документ {0} № {1} не найден", call.Str(2), call.Str(1)));
				HashSet<string> counted = new HashSet<string>(rows.Select(r => r.ElementAtOrDefault(7)));
				message += string.Format(CultureInfo.InvariantCulture, ", марок документа не подсчитано: {0}",
					doc.Spec.SelectMany(l => l.Marks).Count(m => !counted.Contains(m)));
			}
			string path = Office.ResolveFile(Path.Combine("mark", guid + ".txt"), true);
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			List<string> lines = new List<string> { string.Join("\t", guid, call.Session.Database.Name, call.Session.Location.Id, call.Session.User.Login,
				call.Str(1), call.Str(2), call.Str(3), call.Str(4), call.Str(5), call.Str(6)) };
			lines.AddRange(rows.Select(r => string.Join("\t", r.Select(f => f.Replace('\t', ' ')))));
			lock (Office)
				File.WriteAllLines(path, lines);
			return new object[] { true, message };
		}

		/// <summary>The documents of a type at the location created in the last days whose number (or the supplier's) holds partId.</summary>
		IEnumerable<MarkDoc> Headers(string docType, BoCall call)
		{
			string part = call.Str(0) ?? string.Empty;
			int locId = call.Int(1);
			DateTime from = DateTime.Today.AddDays(-call.Int(2));
			return _data.Documents.Where(d => d.DocType == docType && d.Location == locId && d.CreateDate >= from
				&& (d.Id.IndexOf(part, StringComparison.OrdinalIgnoreCase) >= 0 || (d.SupplierDoc ?? string.Empty).IndexOf(part, StringComparison.OrdinalIgnoreCase) >= 0))
				.OrderBy(d => d.CreateDate);
		}

		/// <summary>A document of the location with its lines: doc, cards, barcodes, message (the error when there is none).</summary>
		object[] Doc(string docType, BoCall call, string notFound, Func<MarkDoc, Rec[], Rec> record)
		{
			int locId = call.Int(0);
			MarkDoc doc = _data.Documents.FirstOrDefault(d => d.DocType == docType && d.Location == locId && d.Id == call.Str(1));
			if (doc == null)
				return new object[] { null, new Rec[0], new Rec[0], string.Format(notFound, call.Str(1)) };
			HashSet<string> articles = new HashSet<string>(doc.Spec.Select(l => l.Article));
			List<Goods> goods = Office.Goods.Where(g => articles.Contains(g.Article)).ToList();
			Rec[] spec = doc.Spec.Select((l, i) => new Rec(i + 1, l.Article, l.Quantity, l.Marks.Select(m => new Rec(i + 1, m)).ToArray())).ToArray();
			return new object[] { record(doc, spec), goods.Select(g => CardRecord(g, locId)).ToArray(),
				goods.SelectMany(g => g.Barcodes.Select(b => BarcodeRecord(g, b))).ToArray(), string.Empty };
		}

		static Rec WE(MarkDoc d, Rec[] spec)
		{
			return new Rec(d.Id, d.SupplierDoc ?? string.Empty, d.DocSum, d.CreateDate, d.SupplierInvoice ?? string.Empty, d.State, spec);
		}

		static Rec IW(MarkDoc d, Rec[] spec)
		{
			return new Rec(d.Id, d.DocSum, d.CreateDate, d.State, d.Location, d.LocToName ?? string.Empty, spec);
		}

		static Rec UI(MarkDoc d, Rec[] spec)
		{
			return new Rec(d.Id, d.SupplierDoc ?? string.Empty, d.CreateDate, d.ClientId, d.ClientName ?? string.Empty, d.State, spec);
		}
	}
}
