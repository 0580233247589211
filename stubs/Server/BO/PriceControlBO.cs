using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace StubServer.BO
{
	/// <summary>
	/// PriceControlBO: the price check (PCTR). Goods and price data come from PriceLabelBO; the checked labels a terminal sends
	/// are kept in pricecontrol/&lt;job GUID&gt;.txt, a repeated sending of the same job replacing it.
	/// </summary>
	public class PriceControlBO : PriceLabelBO
	{
		public PriceControlBO(BackOffice office) : base(office) { }

		/// <summary>
		/// GetCardByBarCode(SmtCardFilter(locId, jobBase, isOnlyNullRemain, barcode)): SmtCardRecord1, SmtBarCodeRecord1, int[],
		/// SmtCardProperties (composition), SmtManufacturer, SmtPriceDateSet (last price change); nothing when unknown.
		/// </summary>
		public override object[] GetCardByBarCode(BoCall call)
		{
			List<string> filter = call.Fields(0);
			Goods g = FindGoods(filter.ElementAtOrDefault(3) ?? string.Empty, out GoodsBarcode barcode);
			if (g == null)
				return new object[] { null, null };
			return new object[] { CardRecord1(g, LocId(call.Session, filter)), barcode == null ? null : BarcodeRecord(g, barcode), new int[0] }
				.Concat(CardExtras(g)).ToArray();
		}

		/// <summary>
		/// SendPriceControlData(guid, startTime, endTime, SmtLogPriceControl[] (barcode, categoryId, dateScan)): done, message with
		/// the number of labels and of those whose goods are unknown.
		/// </summary>
		public object[] SendPriceControlData(BoCall call)
		{
			string guid = call.Str(0);
			if (string.IsNullOrEmpty(guid) || guid.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
				throw new ServerError("Неверный идентификатор контроля цен");
			List<List<string>> rows = call.Fields(3).Select(Wire.Split).ToList();
			int unknown = rows.Count(r => FindGoods(r[0], out _) == null);
			string path = Office.ResolveFile(Path.Combine("pricecontrol", guid + ".txt"), true);
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			List<string> lines = new List<string> { string.Join("\t", guid, call.Session.Database.Name, call.Session.Location.Id,
				call.Session.User.Login, call.Str(1), call.Str(2)) };
			lines.AddRange(rows.Select(r => string.Join("\t", r)));
			lock (Office)
				File.WriteAllLines(path, lines);
			return new object[] { true, string.Format(CultureInfo.InvariantCulture, "Принято ценников: {0}, неизвестных товаров: {1}", rows.Count, unknown) };
		}
	}
}
