using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace StubServer
{
	public class ServerInfo
	{
		public string Version;
		public int ServicePack;
		public int Legislation;
		public bool IsRegMark;
		public bool IsRegMarkMoving;
		public string MarkUrl;
		/// <summary>The port listened to unless the program's argument names another.</summary>
		public int Port;
	}

	public class Location { public int Id; public string Name; }

	public class Database
	{
		public string Name;
		public string Guid;
		public bool Active;
		public List<Location> Locations = new List<Location>();
	}

	public class User
	{
		public string Login;
		public string Password;
		public List<string> Rights = new List<string>();
		public List<string> Databases = new List<string>();
	}

	public class Staff { public int Id; public string Name; public int Location; }

	public class Printer { public int Location; public int Type; public string Name; public string Comment; }

	public class Measure
	{
		public int Id; public string Name; public string Abbrev; public int Prec; public bool MesType; public string UnitName;
		public int IdParent; public decimal RateParent; public int BaseType; public string Code; public string CodeISO;
	}

	public class Document
	{
		public string DocType; public string Id; public int State; public DateTime CreateDate; public string ClientName; public decimal DocSum;
		public DateTime SupplyDate; public int SupplyTime; public string LocFromName; public string LocToName;
		/// <summary>The location the document is found by (the receiving one for IW) and its last change.</summary>
		public int Location; public DateTime LastChange;
		/// <summary>Receiving flags of a supplier order (OR) and the document's lines.</summary>
		public bool IsConfidentReceive; public bool IsNotCheckORQty;
		/// <summary>A supplier order whose supplier is the company itself: it is shipped (ORSH), not received.</summary>
		public bool IsOwnClient;
		/// <summary>A supplier's waybill (WE) or UPD (UI): the order it delivers, the supplier's number and invoice.</summary>
		public string BaseId; public string SupplierDoc; public string SupplierInvoice;
		public List<DocLine> Spec = new List<DocLine>();
	}

	/// <summary>A line of a document: the goods, their quantity and price; of an order also the maximum price, the deviation allowed and what is already received; of a transfer the marks moved.</summary>
	public class DocLine
	{
		public string Article; public decimal Quantity; public decimal Price; public decimal? MaxPrice; public decimal Deviation; public decimal Received;
		public List<string> Marks = new List<string>();
	}

	/// <summary>
	/// A packing list (scanned as "PK|" + Id): where it was packed and its lines; a line's marks are the marked units in it.
	/// </summary>
	public class PackingList
	{
		public string Id; public DateTime CreateDate; public int State; public int Location;
		public List<DocLine> Spec = new List<DocLine>();
	}

	/// <summary>A group of the goods classifier; Tree is the group's path ("1.", "1.2."), a subgroup's starts with its parent's.</summary>
	public class Classif { public int Id; public string Tree; public string Name; }

	/// <summary>A prefix of weight barcodes and the length of such a barcode.</summary>
	public class WeightPrefix { public string Prefix; public int Length; }

	/// <summary>A barcode of a goods card; Quantity is the goods in it (empty: asked on the terminal). A weight article's barcode is the 7-digit key of its weight barcodes.</summary>
	public class GoodsBarcode { public string Code; public decimal? Quantity; }

	/// <summary>
	/// A goods card of the catalogue: names, unit (Measures), price, classifier group, remains by location, barcodes,
	/// and the matrices, inventory zones and planogram units it belongs to.
	/// </summary>
	public class Goods
	{
		public string Article; public string SubArticle = string.Empty; public string Name; public string Country; public int MeasureId; public decimal Price;
		public int ClassId; public bool IsWeight; public bool IsMarked; public bool IsAlcohol; public string CodeTNVED;
		public Dictionary<int, decimal> Remains = new Dictionary<int, decimal>();
		public List<GoodsBarcode> Barcodes = new List<GoodsBarcode>();
		public List<int> Matrixes = new List<int>(); public List<int> InvZones = new List<int>(); public List<int> PgUnits = new List<int>();

		public decimal Remain(int locId) { return Remains.TryGetValue(locId, out decimal r) ? r : 0; }
	}

	/// <summary>
	/// The back office's data (data/backoffice.json) and what terminals send to it.
	/// </summary>
	public class BackOffice
	{
		public ServerInfo Server;
		/// <summary>Names of the rights in the order of the client's SmtRights.</summary>
		public List<string> RightsOrder = new List<string>();
		public List<Database> Databases = new List<Database>();
		public List<User> Users = new List<User>();
		public List<Staff> Staff = new List<Staff>();
		public List<Staff> OfficeStaff = new List<Staff>();
		public List<Printer> Printers = new List<Printer>();
		public List<Measure> Measures = new List<Measure>();
		public List<Document> Documents = new List<Document>();
		/// <summary>The goods catalogue (shared by the process BOs through GoodsBO).</summary>
		public List<Goods> Goods = new List<Goods>();
		public List<Classif> Classifs = new List<Classif>();
		/// <summary>The matrix classifier (the assortment matrices whose ids goods list in Matrixes).</summary>
		public List<Classif> MatrixClassifs = new List<Classif>();
		public List<WeightPrefix> WeightPrefixes = new List<WeightPrefix>();
		/// <summary>Packing lists, read by any process BO (GoodsBO.GetPK).</summary>
		public List<PackingList> PackingLists = new List<PackingList>();

		/// <summary>Folder of the data files (read).</summary>
		[System.Text.Json.Serialization.JsonIgnore] public string DataDir;
		/// <summary>Folder where what terminals send is kept.</summary>
		[System.Text.Json.Serialization.JsonIgnore] public string KeepDir;

		public static BackOffice Load(string dataDir, string keepDir)
		{
			JsonSerializerOptions options = new JsonSerializerOptions { PropertyNameCaseInsensitive = true, IncludeFields = true };
			BackOffice office = JsonSerializer.Deserialize<BackOffice>(File.ReadAllText(Path.Combine(dataDir, "backoffice.json")), options);
			office.DataDir = Path.GetFullPath(dataDir);
			office.KeepDir = Path.GetFullPath(keepDir);
			Directory.CreateDirectory(office.KeepDir);
			return office;
		}

		public Database FindDatabase(string name)
		{
			return Databases.FirstOrDefault(d => d.Active && string.Equals(d.Name, name, StringComparison.OrdinalIgnoreCase));
		}

		/// <summary>Appends a line to a file of the kept folder.</summary>
		public void Keep(string file, params object[] values)
		{
			lock (this)
				File.AppendAllText(Path.Combine(KeepDir, file), string.Join("\t", values) + Environment.NewLine);
		}

		/// <summary>A file under the kept (first) or the data folder, or one to write in the kept folder; a name leading out of them is refused.</summary>
		public string ResolveFile(string name, bool toWrite = false)
		{
			string path = null;
			foreach (string root in toWrite ? new[] { KeepDir } : new[] { KeepDir, DataDir })
			{
				path = Path.GetFullPath(Path.Combine(root, name.Replace('\\', '/')));
				if (!path.StartsWith(root + Path.DirectorySeparatorChar, StringComparison.Ordinal))
					throw new InvalidOperationException(string.Format("Файл \"{0}\" недоступен", name));
				if (File.Exists(path))
					break;
			}
			return path;
		}
	}
}
