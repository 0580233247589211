using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.Json;

namespace StubServer.BO
{
	/// <summary>The sales floor's data of an article (data/pricecontrol.json): price, levels, sales, supply, label texts, image.</summary>
	public class ShelfData
	{
		public string Article; public decimal? MarketingPrice; public DateTime? LastPriceChange;
		public decimal ShowLevel; public decimal MinLevel; public decimal MaxLevel; public decimal SaleRate; public decimal SaleYesterday;
		public decimal PackSize = 1; public decimal MinQuantity; public decimal SupplRemain; public bool IsInMatrix;
		public DateTime? SupplyDate; public decimal OrderOffer; public string Manufacturer; public string Composition; public string Image;
	}

	/// <summary>The label template the terminals print with: its name in the back office, its file under data/, its print options.</summary>
	public class LabelTemplate { public string FilePath; public string File; public bool UseShortName; public bool UpperMode; public bool AnsiCoding; }

	public class PriceCategory { public int Id; public string Category; }

	public class PriceData
	{
		public List<PriceCategory> PriceCategories = new List<PriceCategory>();
		public LabelTemplate Label = new LabelTemplate();
		public List<ShelfData> Shelf = new List<ShelfData>();
	}

	/// <summary>
	/// The goods catalogue (GoodsBO) with the price data of the sales floor (data/pricecontrol.json): price categories, marketing
	/// prices, last price changes, show levels and remains, images, the label template, the printing of price cards on the back
	/// office's printers (kept in pricecards/&lt;printer&gt;.txt) and of labels on a LAN label printer. Base of the BOs that
	/// check and print prices (PriceControlBO, HallControlBO).
	/// </summary>
	public abstract class PriceLabelBO : GoodsBO
	{
		protected readonly PriceData Prices;
		/// <summary>The last price-card printing of each session, answered by PrintPriceCardEnd.</summary>
		readonly ConditionalWeakTable<Session, Rec> _printed = new ConditionalWeakTable<Session, Rec>();

		protected PriceLabelBO(BackOffice office) : base(office)
		{
			string path = Path.Combine(office.DataDir, "pricecontrol.json");
			Prices = File.Exists(path)
				? JsonSerializer.Deserialize<PriceData>(File.ReadAllText(path), new JsonSerializerOptions { PropertyNameCaseInsensitive = true, IncludeFields = true })
				: new PriceData();
		}

		protected ShelfData Shelf(string article)
		{
			return Prices.Shelf.FirstOrDefault(s => s.Article == article) ?? new ShelfData { Article = article };
		}

		/// <summary>The price on the floor: the marketing price while there is one.</summary>
		protected decimal Price(Goods g)
		{
			return Shelf(g.Article).MarketingPrice ?? g.Price;
		}

		/// <summary>The goods of a barcode or an article, and the barcode found (null for an article).</summary>
		protected Goods FindGoods(string code, out GoodsBarcode barcode)
		{
			barcode = null;
			foreach (Goods goods in Office.Goods)
			{
				barcode = goods.Barcodes.FirstOrDefault(b => b.Code == code);
				if (barcode != null || goods.Article == code)
					return goods;
			}
			return null;
		}

		/// <summary>SmtCardRecord1: SmtCardRecord with the marketing-price flag after the unit's id, the floor's price in place of the price.</summary>
		protected Rec CardRecord1(Goods g, int locId)
		{
			List<object> fields = CardRecord(g, locId).Fields.ToList();
			fields[5] = Price(g);
			fields.Insert(8, Shelf(g.Article).MarketingPrice.HasValue);
			return new Rec(fields.ToArray());
		}

		/// <summary>SmtCardProperties, SmtManufacturer and SmtPriceDateSet of an article.</summary>
		protected object[] CardExtras(Goods g)
		{
			ShelfData s = Shelf(g.Article);
			return new object[] { new Rec(g.Article, "Sys.Composition", s.Composition ?? string.Empty, "Состав"),
				new Rec(g.Article, s.Manufacturer ?? string.Empty), s.LastPriceChange.HasValue ? new Rec(g.Article, s.LastPriceChange.Value) : null };
		}

		/// <summary>GetPriceCategoryes: SmtPriceCategory[] (id, category).</summary>
		public object[] GetPriceCategoryes(BoCall call)
		{
			return new object[] { Prices.PriceCategories.Select(c => new Rec(c.Id, c.Category)).ToArray() };
		}

		/// <summary>GetLabelData(locId): SmtLabelInfo(LabelPrinterSettings(labelFilePath, useShortName, upperMode, ansiCoding), template bytes).</summary>
		public object[] GetLabelData(BoCall call)
		{
			LabelTemplate t = Prices.Label;
			string file = string.IsNullOrEmpty(t.File) ? null : Office.ResolveFile(t.File);
			byte[] data = file != null && File.Exists(file) ? File.ReadAllBytes(file) : null;
			return new object[] { new Rec(new Rec(t.FilePath ?? string.Empty, t.UseShortName, t.UpperMode, t.AnsiCoding), data) };
		}

		/// <summary>GetCardRemain(locId, article): SmtRemain(article, subArticle, showLevel, remain, isInMatrix), nothing for an unknown article.</summary>
		public object[] GetCardRemain(BoCall call)
		{
			Goods g = Office.Goods.FirstOrDefault(x => x.Article == call.Str(1));
			if (g == null)
				return new object[] { null };
			ShelfData s = Shelf(g.Article);
			return new object[] { new Rec(g.Article, g.SubArticle, s.ShowLevel, g.Remain(call.Int(0)), s.IsInMatrix) };
		}

		/// <summary>GetArticleImage(article): ImageArticleData(bytes of the article's image file), nothing when it has none.</summary>
		public object[] GetArticleImage(BoCall call)
		{
			string image = Shelf(call.Str(0)).Image;
			string file = string.IsNullOrEmpty(image) ? null : Office.ResolveFile(image);
			return new object[] { file != null && File.Exists(file) ? new Rec(File.ReadAllBytes(file)) : null };
		}

		/// <summary>
		/// PrintPriceCardBeginEx(printer, locId, SmtLogPriceControl[] (barcode, categoryId, dateScan)): the price card of each row is
		/// printed on the back office's printer (a line in pricecards/&lt;printer&gt;.txt); SmtNotPrintedPrices(positions of the rows
		/// whose goods are unknown, message).
		/// </summary>
		public object[] PrintPriceCardBeginEx(BoCall call)
		{
			string printer = call.Str(0);
			if (string.IsNullOrEmpty(printer) || printer.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
				throw new ServerError("Не указан принтер ценников");
			int locId = call.Int(1);
			List<int> notPrinted = new List<int>();
			List<string> lines = new List<string>();
			List<List<string>> rows = call.Fields(2).Select(Wire.Split).ToList();
			for (int i = 0; i < rows.Count; i++)
			{
				Goods g = FindGoods(rows[i][0], out _);
				if (g == null)
				{
					notPrinted.Add(i);
					continue;
				}
				string category = Prices.PriceCategories.FirstOrDefault(c => c.Id.ToString(CultureInfo.InvariantCulture) == rows[i][1])?.Category ?? string.Empty;
				lines.Add(string.Join("\t", DateTime.Now.ToString("s", CultureInfo.InvariantCulture), locId, category, g.Article, g.Name,
					Price(g).ToString("0.00", CultureInfo.InvariantCulture), rows[i][0]));
			}
			string path = Office.ResolveFile(Path.Combine("pricecards", printer + ".txt"), true);
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			lock (Office)
				File.AppendAllLines(path, lines);
			Rec result = new Rec(notPrinted.ToArray(), notPrinted.Count == 0 ? string.Empty : "Товар не найден");
			_printed.AddOrUpdate(call.Session, result);
			return new object[] { result };
		}

		/// <summary>PrintPriceCardEnd: the result of the session's last price-card printing.</summary>
		public object[] PrintPriceCardEnd(BoCall call)
		{
			if (!_printed.TryGetValue(call.Session, out Rec result))
				throw new ServerError("Печать ценников не начата");
			return new object[] { result };
		}

		/// <summary>
		/// PrintLabel(ip, port, copies, article, locId): the back office fills its label template with the article's card and
		/// sends it to the LAN label printer; true when it was sent.
		/// </summary>
		public object[] PrintLabel(BoCall call)
		{
			Goods g = Office.Goods.FirstOrDefault(x => x.Article == call.Str(3));
			string file = string.IsNullOrEmpty(Prices.Label.File) ? null : Office.ResolveFile(Prices.Label.File);
			if (g == null || file == null || !File.Exists(file))
				return new object[] { false };
			string label = File.ReadAllText(file).Replace("%ARTICUL", g.Article).Replace("%NAME", g.Name)
				.Replace("%PRICERUB", Price(g).ToString("0.00", CultureInfo.InvariantCulture))
				.Replace("%BARCODE", g.Barcodes.FirstOrDefault()?.Code ?? g.Article).Replace("%COPIES", call.Str(2))
				.Replace("%COUNTRY", g.Country ?? string.Empty).Replace("%PRICEDATESET", Shelf(g.Article).LastPriceChange?.ToString("dd.MM.yyyy", CultureInfo.InvariantCulture) ?? string.Empty);
			SendToPrinter(call.Str(0), call.Int(1), Encoding.UTF8.GetBytes(label));
			return new object[] { true };
		}

		/// <summary>Sends a label to a LAN label printer (raw TCP).</summary>
		public static void SendToPrinter(string ip, int port, byte[] data)
		{
			try
			{
				using (TcpClient client = new TcpClient())
				{
					client.Connect(ip, port);
					client.GetStream().Write(data, 0, data.Length);
				}
			}
			catch (SocketException e)
			{
				throw new ServerError(string.Format("Принтер этикеток {0}:{1} недоступен: {2}", ip, port, e.Message));
			}
		}
	}
}
