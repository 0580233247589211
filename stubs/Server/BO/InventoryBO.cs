using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace StubServer.BO
{
	/// <summary>
	/// InventoryBO: the stock take (INVT, INVTF). The goods of the count come from the catalogue (GoodsBO); the count a
	/// terminal sends is kept in inventory/&lt;job GUID&gt;.txt, a repeated sending of the same job replacing it.
	/// </summary>
	public class InventoryBO : GoodsBO
	{
		public InventoryBO(BackOffice office) : base(office) { }

		/// <summary>
		/// SendInventoryData(guid, jobId, startTime, endTime, jobBase, SmtLogINVT[] (barcode, article, subArticle,
		/// quantityBarcode, quantityScan, dateScan, comment, markCode)): done, message.
		/// </summary>
		public object[] SendInventoryData(BoCall call)
		{
			string guid = call.Str(0);
			if (string.IsNullOrEmpty(guid) || guid.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
				throw new ServerError("Неверный идентификатор сессии инвентаризации");
			List<List<string>> rows = call.Fields(5).Select(Wire.Split).ToList();
			string path = Office.ResolveFile(Path.Combine("inventory", guid + ".txt"), true);
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			List<string> lines = new List<string> { string.Join("\t", guid, call.Str(1), call.Session.Database.Name, call.Session.Location.Id,
				call.Session.User.Login, call.Str(2), call.Str(3), call.Str(4)) };
			lines.AddRange(rows.Select(r => string.Join("\t", r.Select(f => f.Replace('\t', ' ')))));
			lock (Office)
				File.WriteAllLines(path, lines);
			return new object[] { true, string.Format(CultureInfo.InvariantCulture, "Принято записей: {0}", rows.Count) };
		}
	}
}
