using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace StubServer.BO
{
	/// <summary>
	/// WaysInWaysOutBO: the free count (WIWO). Its goods are looked up one barcode at a time in the catalogue (GoodsBO); its
	/// user operations, price types and production zones are in data/waysinwaysout.json, the storage locations are the
	/// session's database's. A count a terminal sends becomes a document, kept in waysinwaysout/&lt;job GUID&gt;.txt (a
	/// repeated sending of the same count replaces it); its number is returned for the count's attachments.
	/// </summary>
	public class WaysInWaysOutBO : GoodsBO
	{
		public class UserOperation { public int Id; public string Title; public int SysOp; }
		public class NamedItem { public int Id; public string Name; }
		public class Lists
		{
			public List<UserOperation> UserOperations = new List<UserOperation>();
			public List<NamedItem> PriceTypes = new List<NamedItem>();
			public List<NamedItem> ProductZones = new List<NamedItem>();
		}

		/// <summary>System operations (client's Smt_WIWOJob): moves need a destination location, production a zone.</summary>
		static readonly int[] MoveOps = { 4, 5, -3 }, ProdOps = { 12, 13, 18 };

		readonly Lists _lists;

		public WaysInWaysOutBO(BackOffice office) : base(office)
		{
			string path = office.ResolveFile("waysinwaysout.json");
			_lists = File.Exists(path)
				? JsonSerializer.Deserialize<Lists>(File.ReadAllText(path), new JsonSerializerOptions { PropertyNameCaseInsensitive = true, IncludeFields = true })
				: new Lists();
		}

		/// <summary>GetUserOperations: SmtUserOp(id, title, sysOp)[], error text.</summary>
		public object[] GetUserOperations(BoCall call)
		{
			return new object[] { _lists.UserOperations.Select(o => new Rec(o.Id, o.Title, o.SysOp)).ToArray(), string.Empty };
		}

		/// <summary>GetPriceTypes(locId): SmtPriceType(id, name)[], error text.</summary>
		public object[] GetPriceTypes(BoCall call)
		{
			return new object[] { _lists.PriceTypes.Select(p => new Rec(p.Id, p.Name)).ToArray(), string.Empty };
		}

		/// <summary>GetProductZones(locId): SmtProductZone(zoneId, zoneName)[], error text.</summary>
		public object[] GetProductZones(BoCall call)
		{
			return new object[] { _lists.ProductZones.Select(z => new Rec(z.Id, z.Name)).ToArray(), string.Empty };
		}

		/// <summary>GetLocationsCount: the number of the database's locations and a control value that changes with them.</summary>
		public object[] GetLocationsCount(BoCall call)
		{
			List<Location> locs = call.Session.Database.Locations;
			return new object[] { locs.Count, string.Join(";", locs.Select(l => l.Id + l.Name)).GetHashCode().ToString(CultureInfo.InvariantCulture) };
		}

		/// <summary>ReadLocationsFirst: all locations at once, SmtLocation(id, name, classifId, locType, parentLoc).</summary>
		public object[] ReadLocationsFirst(BoCall call)
		{
			return new object[] { true, call.Session.Database.Locations.Select(l => new Rec(l.Id, l.Name, 0, 0, 0)).ToArray() };
		}

		public object[] ReadLocationsNext(BoCall call)
		{
			return new object[] { true, new Rec[0] };
		}

		/// <summary>GetCardByBarCode(SmtCardWIWOFilter(locId, barcode, ...)): the card and the barcode record, or nothing when unknown.</summary>
		public override object[] GetCardByBarCode(BoCall call)
		{
			List<string> filter = call.Fields(0);
			string code = filter.ElementAtOrDefault(1) ?? string.Empty;
			Goods goods = Office.Goods.FirstOrDefault(g => g.Article == code || g.Barcodes.Any(b => b.Code == code));
			if (goods == null)
				return new object[] { null, null };
			GoodsBarcode barcode = goods.Barcodes.FirstOrDefault(b => b.Code == code);
			return new object[] { CardRecord(goods, LocId(call.Session, filter)), barcode == null ? null : BarcodeRecord(goods, barcode) };
		}

		/// <summary>
		/// SendWaysInWaysOutData(guid, startTime, endTime, operId, userOp, locToId, zoneId, priceTypeId, clientId, orderNum,
		/// SmtLogWIWO[] (barcode, article, subArticle, quantityBarcode, quantityScan, dateScan, dateFitness, comment, docPK,
		/// markCode, alcoMark)): done, message, the document's number. A move without a destination of the database, a
		/// production without a known zone and a client order without a number are refused.
		/// </summary>
		public object[] SendWaysInWaysOutData(BoCall call)
		{
			string guid = call.Str(0);
			if (string.IsNullOrEmpty(guid) || guid.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
				throw new ServerError("Неверный идентификатор подсчёта");
			int oper = call.Int(3);
			if (MoveOps.Contains(oper) && !call.Session.Database.Locations.Any(l => l.Id == call.Int(5)))
				return new object[] { false, "Не найдено место хранения назначения", string.Empty };
			if (ProdOps.Contains(oper) && !_lists.ProductZones.Any(z => z.Id == call.Int(6)))
				return new object[] { false, "Не найден цех", string.Empty };
			if (oper == -2 && string.IsNullOrEmpty(call.Str(9)))
				return new object[] { false, "Не задан номер заказа", string.Empty };
			List<List<string>> rows = call.Fields(10).Select(Wire.Split).ToList();
			string docId = "ПП-" + guid.Substring(0, Math.Min(8, guid.Length)).ToUpperInvariant();
			string path = Office.ResolveFile(Path.Combine("waysinwaysout", guid + ".txt"), true);
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			List<string> lines = new List<string> { string.Join("\t", new object[] { docId, guid, call.Session.Database.Name, call.Session.Location.Id,
				call.Session.User.Login }.Concat(call.Args.Take(10))) };
			lines.AddRange(rows.Select(r => string.Join("\t", r)));
			lock (Office)
				File.WriteAllLines(path, lines);
			return new object[] { true, string.Format(CultureInfo.InvariantCulture, "Создан документ {0}, записей: {1}", docId, rows.Count), docId };
		}
	}
}
