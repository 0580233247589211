using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace StubServer.BO
{
	/// <summary>
	/// PickRequisitionBO: picking goods by a pick requisition (SW) (SWPI). The requisitions of data/requisitions.json (their
	/// operation, destination location, selection date, lines and marks) are given by location, one with the cards and
	/// barcodes of its goods; what a terminal picks is kept in requisitionpicking/&lt;job GUID&gt;.txt and counts on the
	/// requisition's lines (a repeated sending of the same job replaces its count).
	/// </summary>
	public class PickRequisitionBO : GoodsBO
	{
		/// <summary>A pick requisition: a document with its operation and selection date.</summary>
		public class Requisition : Document { public int OpCode; public string OpName; public DateTime SelectDate; }

		readonly List<Requisition> _docs;
		/// <summary>The quantities by article each job sent, by job GUID.</summary>
		readonly Dictionary<string, Dictionary<string, decimal>> _sent = new Dictionary<string, Dictionary<string, decimal>>();

		public PickRequisitionBO(BackOffice office) : base(office)
		{
			string path = Path.Combine(office.DataDir, "requisitions.json");
			_docs = File.Exists(path)
				? JsonSerializer.Deserialize<List<Requisition>>(File.ReadAllText(path), new JsonSerializerOptions { PropertyNameCaseInsensitive = true, IncludeFields = true })
				: new List<Requisition>();
		}

		/// <summary>
		/// GetRequisitions(locId, deltaDays): the requisitions of the location created in the last days and not picked in
		/// full, SmtDocSWPI(id, docType, docState, createDate, opCode, opName, locNameTo, selectDate)[].
		/// </summary>
		public object[] GetRequisitions(BoCall call)
		{
			int locId = call.Int(0);
			DateTime from = DateTime.Today.AddDays(-call.Int(1));
			lock (_docs)
				return new object[] { _docs.Where(d => d.Location == locId && d.CreateDate >= from && d.Spec.Any(l => l.Received < l.Quantity))
					.OrderBy(d => d.CreateDate).Select(Header).ToArray() };
		}

		/// <summary>
		/// GetRequisition(docId): the requisition SmtDocSWPI, its lines SmtSpecOR(id, specItem, displayItem, article, quantity,
		/// quantityDeviation, price, maxPrice, quantityPicked)[], its marks (string[]) with the line of each (int[]), the cards
		/// and barcodes of its goods at the session's location.
		/// </summary>
		public object[] GetRequisition(BoCall call)
		{
			Requisition doc = Find(call.Str(0));
			int locId = call.Session.Location.Id;
			HashSet<string> articles = new HashSet<string>(doc.Spec.Select(l => l.Article));
			List<Goods> goods = Office.Goods.Where(g => articles.Contains(g.Article)).ToList();
			lock (_docs)
				return new object[] { Header(doc),
					doc.Spec.Select((l, i) => new Rec(doc.Id, i + 1, i + 1, l.Article, l.Quantity, l.Deviation, l.Price, string.Empty, l.Received)).ToArray(),
					doc.Spec.SelectMany(l => l.Marks).ToArray(),
					doc.Spec.SelectMany((l, i) => l.Marks.Select(m => i + 1)).ToArray(),
					goods.Select(g => CardRecord(g, locId)).ToArray(),
					goods.SelectMany(g => g.Barcodes.Select(b => BarcodeRecord(g, b))).ToArray() };
		}

		/// <summary>
		/// SendRequisitionPicking(guid, docId, startTime, endTime, SmtLogSWPI(barcode, article, subArticle, quantityBarcode,
		/// quantityScan, dateScan, docPK, markCode)[]): done, message.
		/// </summary>
		public object[] SendRequisitionPicking(BoCall call)
		{
			string guid = call.Str(0);
			if (string.IsNullOrEmpty(guid) || guid.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
				throw new ServerError("Неверный идентификатор задания");
			Requisition doc = Find(call.Str(1));
			List<List<string>> rows = call.Fields(4).Select(Wire.Split).ToList();
			string path = Office.ResolveFile(Path.Combine("requisitionpicking", guid + ".txt"), true);
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			List<string> lines = new List<string> { string.Join("\t", guid, call.Session.Database.Name, call.Session.Location.Id,
				call.Session.User.Login, doc.DocType, doc.Id, call.Str(2), call.Str(3)) };
			lines.AddRange(rows.Select(r => string.Join("\t", r.Select(f => f.Replace('\t', ' ')))));
			Dictionary<string, decimal> picked = rows.GroupBy(r => r[1]).ToDictionary(g => g.Key, g => g.Sum(r => Dec(r[3]) * Dec(r[4])));
			lock (_docs)
			{
				File.WriteAllLines(path, lines);
				if (_sent.TryGetValue(guid, out Dictionary<string, decimal> before))
					Count(doc, before, -1);
				Count(doc, picked, 1);
				_sent[guid] = picked;
				doc.LastChange = DateTime.Now;
			}
			return new object[] { true, string.Format(CultureInfo.InvariantCulture, "Комплектация требования {0} принята. Записей: {1}", doc.Id, rows.Count) };
		}

		/// <summary>Adds (sign 1) or takes back (-1) picked quantities on the first line of each article.</summary>
		static void Count(Requisition doc, Dictionary<string, decimal> picked, int sign)
		{
			foreach (KeyValuePair<string, decimal> article in picked)
			{
				DocLine line = doc.Spec.FirstOrDefault(l => l.Article == article.Key);
				if (line != null)
					line.Received += sign * article.Value;
			}
		}

		static Rec Header(Requisition d)
		{
			return new Rec(d.Id, d.DocType, d.State, d.CreateDate, d.OpCode, d.OpName, d.LocToName, d.SelectDate);
		}

		Requisition Find(string id)
		{
			Requisition doc = _docs.FirstOrDefault(d => d.Id == id);
			if (doc == null)
				throw new ServerError(string.Format("Требование на отбор № {0} не найдено", id));
			return doc;
		}

		static decimal Dec(string value)
		{
			return decimal.Parse(value, NumberStyles.Number, CultureInfo.InvariantCulture);
		}
	}
}
