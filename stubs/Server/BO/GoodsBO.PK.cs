using System.Collections.Generic;
using System.Linq;

namespace StubServer.BO
{
	/// <summary>Packing lists (PackingLists of the data), as every process BO gives them to the terminal.</summary>
	public abstract partial class GoodsBO
	{
		/// <summary>
		/// GetPK(barcode "PK|id", locId): SmtDocPK(id, createDat, docState, location, locationName, commentary, length, width,
		/// height, idMeasDim, weight, idMeasWeight, grossWeight, grossForFilter, locationFirstDestTo, locationFirstDestToName,
		/// SmtSpecPK(specItem, displayItem, article, quantity, barcode, country, gtd, excise, certNum, complexArt,
		/// complexQuantity, itemGrossWeight, totalGrossWeight, packName, exciseGTDCertTBL)[], SmtSpecTobaccoPK(specItem,
		/// markCode, barcode, quantity)[]), the cards and the barcodes of its goods; nothing when there is no such list.
		/// </summary>
		public object[] GetPK(BoCall call)
		{
			string code = call.Str(0) ?? string.Empty;
			string id = code.Length > 3 ? code.Substring(3) : string.Empty;
			PackingList pk = Office.PackingLists.FirstOrDefault(p => string.Equals(p.Id, id, System.StringComparison.OrdinalIgnoreCase));
			if (pk == null)
				return new object[] { null, null, null };
			int locId = call.Int(1) > 0 ? call.Int(1) : call.Session.Location.Id;
			string locName = Office.Databases.SelectMany(d => d.Locations).FirstOrDefault(l => l.Id == pk.Location)?.Name ?? string.Empty;
			List<Goods> goods = Office.Goods.Where(g => pk.Spec.Any(l => l.Article == g.Article)).ToList();
			Rec[] spec = pk.Spec.Select((l, i) => new Rec(i + 1, i + 1, l.Article, l.Quantity,
				goods.FirstOrDefault(g => g.Article == l.Article)?.Barcodes.FirstOrDefault()?.Code ?? string.Empty,
				string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, 0m, string.Empty, string.Empty, string.Empty, string.Empty)).ToArray();
			Rec[] marks = pk.Spec.SelectMany((l, i) => l.Marks.Select(m => new Rec(i + 1, m, string.Empty, 1m))).ToArray();
			return new object[] { new Rec(pk.Id, pk.CreateDate, pk.State, pk.Location, locName, string.Empty, 0m, 0m, 0m, 0, 0m, 0, 0m, 0m, 0, string.Empty, spec, marks),
				goods.Select(g => CardRecord(g, locId)).ToArray(),
				goods.SelectMany(g => g.Barcodes.Select(b => BarcodeRecord(g, b))).ToArray() };
		}
	}
}
