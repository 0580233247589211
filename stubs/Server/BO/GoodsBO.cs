using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;

namespace StubServer.BO
{
	/// <summary>
	/// The goods catalogue as every process BO gives it to the terminal: weight prefixes, classifier groups, and the cards
	/// and barcodes of a job's basis (count, then First/Next batches), and one card by its barcode. A process BO derives
	/// from it and adds its own methods. Records in the client's constructor order: SmtCardRecord, SmtBarCodeRecord1,
	/// SmtCardClassRecord.
	/// </summary>
	public abstract partial class GoodsBO : BusinessObject
	{
		const int BatchSize = 50;
		/// <summary>SmJobBase values of the client.</summary>
		const int ByClassifs = 0, ByMatrixClassifs = 1, ByInventoryZones = 2, ByPGUnits = 3;

		/// <summary>Batches not yet read by each session, by kind (Cards, BarCodes, Classifs).</summary>
		readonly ConditionalWeakTable<Session, Dictionary<string, Queue<Rec>>> _batches = new ConditionalWeakTable<Session, Dictionary<string, Queue<Rec>>>();

		protected GoodsBO(BackOffice office) : base(office) { }

		/// <summary>GetWeigthPrefix: prefixes and lengths (TAB-joined), flags Weight18, Weight20, WeightNoPrefix, EgaisBox.</summary>
		public object[] GetWeigthPrefix(BoCall call)
		{
			return new object[] { string.Join("\t", Office.WeightPrefixes.Select(p => p.Prefix)),
				string.Join("\t", Office.WeightPrefixes.Select(p => p.Length.ToString(CultureInfo.InvariantCulture))),
				new[] { false, false, false, true } };
		}

		/// <summary>GetCardsCount(SmtCardFilter2): the number of cards of the job's basis.</summary>
		public object[] GetCardsCount(BoCall call)
		{
			return new object[] { CardGoods(call).Count };
		}

		public object[] ReadCardsFirst(BoCall call)
		{
			int locId = LocId(call.Session, call.Fields(0));
			return First(call.Session, "Cards", CardGoods(call).Select(g => ListCard(g, locId)));
		}

		/// <summary>The goods whose cards GetCardsCount and ReadCardsFirst give: the basis' goods, unless a process BO chooses.</summary>
		protected virtual List<Goods> CardGoods(BoCall call)
		{
			return SelectGoods(call.Session, call.Fields(0));
		}

		/// <summary>A card as ReadCardsFirst gives it: SmtCardRecord, unless a process BO reads its own record.</summary>
		protected virtual Rec ListCard(Goods g, int locId)
		{
			return CardRecord(g, locId);
		}

		public object[] ReadCardsNext(BoCall call)
		{
			return Next(call.Session, "Cards");
		}

		/// <summary>GetBarCodesCount(SmtCardFilter2): the number of barcodes of the basis' cards.</summary>
		public object[] GetBarCodesCount(BoCall call)
		{
			return new object[] { SelectGoods(call.Session, call.Fields(0)).Sum(g => g.Barcodes.Count) };
		}

		public object[] ReadBarCodesFirst(BoCall call)
		{
			return First(call.Session, "BarCodes", SelectGoods(call.Session, call.Fields(0))
				.SelectMany(g => g.Barcodes.Select(b => BarcodeRecord(g, b))));
		}

		public object[] ReadBarCodesNext(BoCall call)
		{
			return Next(call.Session, "BarCodes");
		}

		/// <summary>GetClassifsCount: the number of groups and a control value that changes with them (their ids and paths).</summary>
		public object[] GetClassifsCount(BoCall call)
		{
			return new object[] { Office.Classifs.Count, string.Join(";", Office.Classifs.Select(c => c.Id + " " + c.Tree)) };
		}

		public object[] ReadClassifsFirst(BoCall call)
		{
			return First(call.Session, "Classifs", Office.Classifs.Select(c => new Rec(c.Id, c.Tree, c.Name)));
		}

		public object[] ReadClassifsNext(BoCall call)
		{
			return Next(call.Session, "Classifs");
		}

		/// <summary>GetMatrixClassifsCount: the number of matrices and a control value that changes with them.</summary>
		public object[] GetMatrixClassifsCount(BoCall call)
		{
			return new object[] { Office.MatrixClassifs.Count, string.Join(";", Office.MatrixClassifs.Select(c => c.Id + " " + c.Tree)) };
		}

		public object[] ReadMatrixClassifsFirst(BoCall call)
		{
			return First(call.Session, "MatrixClassifs", Office.MatrixClassifs.Select(c => new Rec(c.Id, c.Tree, c.Name)));
		}

		public object[] ReadMatrixClassifsNext(BoCall call)
		{
			return Next(call.Session, "MatrixClassifs");
		}

		/// <summary>GetCardByBarCode(SmtCardFilter(locId, jobBase, isOnlyNullRemain, barcode)): the card and the barcode record, or nothing when unknown.</summary>
		public virtual object[] GetCardByBarCode(BoCall call)
		{
			List<string> filter = call.Fields(0);
			int locId = LocId(call.Session, filter);
			string code = filter.ElementAtOrDefault(3) ?? string.Empty;
			foreach (Goods goods in Office.Goods)
			{
				GoodsBarcode barcode = goods.Barcodes.FirstOrDefault(b => b.Code == code);
				if (barcode != null)
					return new object[] { CardRecord(goods, locId), BarcodeRecord(goods, barcode) };
				if (goods.Article == code)
					return new object[] { CardRecord(goods, locId), null };
			}
			return new object[] { null, null };
		}

		/// <summary>The location of a filter (its first field), the session's when the filter names none.</summary>
		protected static int LocId(Session session, List<string> filter)
		{
			return filter.Count > 0 && int.TryParse(filter[0], out int locId) && locId > 0 ? locId : session.Location.Id;
		}

		/// <summary>
		/// Cards of a job's basis, SmtCardFilter2(locId, jobBase, ids, planogram): the classifier groups with their
		/// subgroups, the matrices, inventory zones or planogram units named; any other basis takes the whole catalogue.
		/// </summary>
		protected List<Goods> SelectGoods(Session session, List<string> filter)
		{
			filter = Basis(filter);
			int jobBase = filter.Count > 1 ? int.Parse(filter[1], CultureInfo.InvariantCulture) : -1;
			List<int> ids = Wire.Split(filter.ElementAtOrDefault(2)).Select(i => int.Parse(i, CultureInfo.InvariantCulture)).ToList();
			switch (jobBase)
			{
				case ByClassifs:
					List<string> trees = Office.Classifs.Where(c => ids.Contains(c.Id)).Select(c => c.Tree).ToList();
					return Office.Goods.Where(g => trees.Any(t => (Office.Classifs.FirstOrDefault(c => c.Id == g.ClassId)?.Tree ?? string.Empty).StartsWith(t, StringComparison.Ordinal))).ToList();
				case ByMatrixClassifs:
					return Office.Goods.Where(g => g.Matrixes.Any(ids.Contains)).ToList();
				case ByInventoryZones:
					return Office.Goods.Where(g => g.InvZones.Any(ids.Contains)).ToList();
				case ByPGUnits:
					return Office.Goods.Where(g => g.PgUnits.Any(ids.Contains)).ToList();
				default:
					return Office.Goods.ToList();
			}
		}

		/// <summary>The fields of a process's filter as SmtCardFilter2 orders them (locId, jobBase, ids, planogram).</summary>
		protected virtual List<string> Basis(List<string> filter)
		{
			return filter;
		}

		/// <summary>SmtCardRecord(idClass, article, shortName, country, measurement, price, remain, masurementId, isMarked, isNonMarkRemain, codeTNVED, isOSU, isWeight, isAlcohol, dataType, dataSubType).</summary>
		protected Rec CardRecord(Goods g, int locId)
		{
			string unit = Office.Measures.FirstOrDefault(m => m.Id == g.MeasureId)?.Abbrev ?? string.Empty;
			return new Rec(g.ClassId, g.Article, g.Name, g.Country ?? string.Empty, unit, g.Price, g.Remain(locId), g.MeasureId,
				g.IsMarked, false, g.CodeTNVED ?? string.Empty, false, g.IsWeight, g.IsAlcohol, 0, 0);
		}

		/// <summary>SmtBarCodeRecord1(barCode, article, subArticle, quantity).</summary>
		protected static Rec BarcodeRecord(Goods g, GoodsBarcode b)
		{
			return new Rec(b.Code, g.Article, g.SubArticle, b.Quantity);
		}

		protected object[] First(Session session, string kind, IEnumerable<Rec> records)
		{
			lock (_batches)
				_batches.GetOrCreateValue(session)[kind] = new Queue<Rec>(records);
			return Next(session, kind);
		}

		/// <summary>The next batch of a kind: whether it is the last, the records.</summary>
		protected object[] Next(Session session, string kind)
		{
			lock (_batches)
			{
				if (!_batches.GetOrCreateValue(session).TryGetValue(kind, out Queue<Rec> queue))
					throw new ServerError("Чтение данных не начато");
				List<Rec> batch = new List<Rec>();
				while (queue.Count > 0 && batch.Count < BatchSize)
					batch.Add(queue.Dequeue());
				return new object[] { queue.Count == 0, batch.ToArray() };
			}
		}
	}
}
