using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace StubServer.BO
{
	/// <summary>
	/// OperInventoryBO: the stock control (OINV). The goods of the job come from the catalogue (GoodsBO); the count a
	/// terminal sends is kept in operinventory/&lt;job GUID&gt;.txt, a repeated sending of the same job replacing it.
	/// </summary>
	public class OperInventoryBO : GoodsBO
	{
		public OperInventoryBO(BackOffice office) : base(office) { }

		/// <summary>
		/// SendOperInventoryData(guid, startTime, endTime, jobBase, SmtLogOINV[] (barcode, article, subArticle, quantityBarcode,
		/// quantityScan, dateScan, remainStart, docPK, markCode)): done, message with the number of rows and of articles
		/// whose count differs from the catalogue's remain at the session's location.
		/// </summary>
		public object[] SendOperInventoryData(BoCall call)
		{
			string guid = call.Str(0);
			if (string.IsNullOrEmpty(guid) || guid.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
				throw new ServerError("Неверный идентификатор контроля остатков");
			List<List<string>> rows = call.Fields(4).Select(Wire.Split).ToList();
			int locId = call.Session.Location.Id;
			int deviations = rows.GroupBy(r => r[1]).Count(g => g.Sum(r => Dec(r[3]) * Dec(r[4])) !=
				(Office.Goods.FirstOrDefault(goods => goods.Article == g.Key)?.Remain(locId) ?? 0));
			string path = Office.ResolveFile(Path.Combine("operinventory", guid + ".txt"), true);
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			List<string> lines = new List<string> { string.Join("\t", guid, call.Session.Database.Name, call.Session.Location.Id,
				call.Session.User.Login, call.Str(1), call.Str(2), call.Str(3)) };
			lines.AddRange(rows.Select(r => string.Join("\t", r)));
			lock (Office)
				File.WriteAllLines(path, lines);
			return new object[] { true, string.Format(CultureInfo.InvariantCulture, "Принято записей: {0}, расхождений с остатком: {1}", rows.Count, deviations) };
		}

		static decimal Dec(string value)
		{
			return decimal.Parse(value, NumberStyles.Number, CultureInfo.InvariantCulture);
		}
	}
}
