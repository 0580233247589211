using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace StubServer.BO
{
	/// <summary>A property of a goods card (SmtCardProperties): its id, name and value.</summary>
	public class CardProperty { public string Article; public string Id; public string Name; public string Value; }

	/// <summary>Where goods lie on the sales floor (SmtLayout).</summary>
	public class CardLayout { public string Article; public string Description; }

	/// <summary>A unit of a planogram (a rack, a fridge...), its shelves and the zones of goods or goods groups on them.</summary>
	public class PlanogramUnit
	{
		public int Id; public int TypeId; public string TypeName; public decimal DimX; public decimal DimY; public decimal PosX; public decimal PosY;
		public int Rotation; public string Title;
	}

	public class PlanogramShelf { public int UnitId; public int ShelfId; public decimal Height; public decimal Depth; }

	/// <summary>A zone of a shelf: an article, or a goods group (IdClass) when Article is empty.</summary>
	public class PlanogramZone
	{
		public int UnitId; public int ShelfId; public int IdClass; public string Article; public decimal Quantity; public decimal DimX; public decimal DimY;
		public decimal PosX; public decimal PosY; public int Layers; public int? PackId; public string PackName; public decimal? PackQuantity;
	}

	/// <summary>The planogram in force at a location.</summary>
	public class Planogram
	{
		public string Id; public string Name; public int Location; public decimal DimX; public decimal DimY;
		public List<PlanogramUnit> Units = new List<PlanogramUnit>();
		public List<PlanogramShelf> Shelves = new List<PlanogramShelf>();
		public List<PlanogramZone> Zones = new List<PlanogramZone>();
		/// <summary>The inventory zones of the floor (the ids goods list in InvZones).</summary>
		public List<Classif> InvZones = new List<Classif>();
	}

	/// <summary>The data of data/goodsinfo.json.</summary>
	public class GoodsInfo
	{
		public List<CardProperty> Properties = new List<CardProperty>();
		public List<CardLayout> Layouts = new List<CardLayout>();
		public List<Planogram> Planograms = new List<Planogram>();
	}

	/// <summary>
	/// What the catalogue tells about its cards besides their records (data/goodsinfo.json): the cards' properties, their
	/// layouts on the floor, their images (the articles a process BO has images of) and the planograms of the locations,
	/// each read as a count, then First/Next batches.
	/// </summary>
	public abstract partial class GoodsBO
	{
		GoodsInfo _info;

		protected GoodsInfo Info
		{
			get
			{
				if (_info == null)
				{
					string path = Path.Combine(Office.DataDir, "goodsinfo.json");
					_info = File.Exists(path)
						? JsonSerializer.Deserialize<GoodsInfo>(File.ReadAllText(path), new JsonSerializerOptions { PropertyNameCaseInsensitive = true, IncludeFields = true })
						: new GoodsInfo();
				}
				return _info;
			}
		}

		/// <summary>SmtCardProperties(article, propId, propVal, propName).</summary>
		protected Rec PropertyRecord(CardProperty p)
		{
			return new Rec(p.Article, p.Id, p.Value ?? string.Empty, p.Name ?? string.Empty);
		}

		List<CardProperty> Properties(BoCall call)
		{
			List<string> articles = SelectGoods(call.Session, call.Fields(0)).Select(g => g.Article).ToList();
			return Info.Properties.Where(p => articles.Contains(p.Article)).ToList();
		}

		/// <summary>GetCardPropertiesCount(SmtCardFilter2): the number of properties of the basis' cards.</summary>
		public object[] GetCardPropertiesCount(BoCall call)
		{
			return new object[] { Properties(call).Count };
		}

		public object[] ReadCardPropertiesFirst(BoCall call)
		{
			return First(call.Session, "CardProperties", Properties(call).Select(PropertyRecord));
		}

		public object[] ReadCardPropertiesNext(BoCall call)
		{
			return Next(call.Session, "CardProperties");
		}

		/// <summary>The layout of an article, null when it has none.</summary>
		protected Rec LayoutRecord(string article)
		{
			CardLayout layout = Info.Layouts.FirstOrDefault(l => l.Article == article);
			return layout == null ? null : new Rec(layout.Article, layout.Description ?? string.Empty);
		}

		List<Rec> Layouts(BoCall call)
		{
			return SelectGoods(call.Session, call.Fields(0)).Select(g => LayoutRecord(g.Article)).Where(l => l != null).ToList();
		}

		/// <summary>GetLayoutCount(SmtCardFilter2): the number of the basis' cards with a layout.</summary>
		public object[] GetLayoutCount(BoCall call)
		{
			return new object[] { Layouts(call).Count };
		}

		/// <summary>ReadLayoutFirst(SmtCardFilter2): SmtLayout(article, description) batches.</summary>
		public object[] ReadLayoutFirst(BoCall call)
		{
			return First(call.Session, "Layout", Layouts(call));
		}

		public object[] ReadLayoutNext(BoCall call)
		{
			return Next(call.Session, "Layout");
		}

		/// <summary>Whether the process BO has an image of the goods (GetArticleImage gives it); none here.</summary>
		protected virtual bool HasImage(Goods g)
		{
			return false;
		}

		/// <summary>GetCardImageCount(SmtCardFilter2): the number of the basis' cards with an image.</summary>
		public object[] GetCardImageCount(BoCall call)
		{
			return new object[] { SelectGoods(call.Session, call.Fields(0)).Count(HasImage) };
		}

		/// <summary>ReadCardsImageFirst(SmtCardFilter2): ImageArticleData1(article) batches of the cards with an image.</summary>
		public object[] ReadCardsImageFirst(BoCall call)
		{
			return First(call.Session, "CardsImage", SelectGoods(call.Session, call.Fields(0)).Where(HasImage).Select(g => new Rec(g.Article)));
		}

		public object[] ReadCardsImageNext(BoCall call)
		{
			return Next(call.Session, "CardsImage");
		}

		/// <summary>
		/// GetPlanogrammaInfo(SmtCardFilter2): true, the id of the planogram in force at the filter's location, its name, its
		/// width and height; false and why when the location has none.
		/// </summary>
		public object[] GetPlanogrammaInfo(BoCall call)
		{
			int locId = LocId(call.Session, call.Fields(0));
			Planogram pg = Info.Planograms.FirstOrDefault(p => p.Location == locId);
			if (pg == null)
				return new object[] { false, "Для места хранения нет действующей планограммы", null, 0m, 0m };
			return new object[] { true, pg.Id, pg.Name ?? string.Empty, pg.DimX, pg.DimY };
		}

		/// <summary>GetPlanogrammaID(location id): the id of the planogram in force there, empty when there is none.</summary>
		public object[] GetPlanogrammaID(BoCall call)
		{
			return new object[] { Info.Planograms.FirstOrDefault(p => p.Location == call.Int(0))?.Id ?? string.Empty };
		}

		/// <summary>GetPGUnits(SmtPGFilter(planogram id, location id)): SmtPlanogrammaUnit(id, type, title)[] and an empty error text.</summary>
		public object[] GetPGUnits(BoCall call)
		{
			Planogram pg = PlanogramOf(call.Fields(0)[0]);
			return new object[] { pg.Units.Select(u => new Rec(u.Id, u.TypeId, u.Title ?? string.Empty)).ToArray(), string.Empty };
		}

		/// <summary>GetInvZones(SmtPGFilter(planogram id, location id)): SmtInventoryZone(id, name)[] and an empty error text.</summary>
		public object[] GetInvZones(BoCall call)
		{
			Planogram pg = PlanogramOf(call.Fields(0)[0]);
			return new object[] { pg.InvZones.Select(z => new Rec(z.Id, z.Name)).ToArray(), string.Empty };
		}

		Planogram PlanogramOf(BoCall call)
		{
			return PlanogramOf(call.Str(0));
		}

		Planogram PlanogramOf(string id)
		{
			return Info.Planograms.FirstOrDefault(p => p.Id == id) ?? throw new ServerError("Планограмма не найдена");
		}

		/// <summary>GetPlanogrammaUnitCount(planogram id): the number of its units.</summary>
		public object[] GetPlanogrammaUnitCount(BoCall call)
		{
			return new object[] { PlanogramOf(call).Units.Count };
		}

		/// <summary>ReadPlanogrammaUnitFirst(planogram id): SmtPlanogrammaUnit1(id, typeId, typeName, dimX, dimY, posX, posY, rotation, title) batches.</summary>
		public object[] ReadPlanogrammaUnitFirst(BoCall call)
		{
			return First(call.Session, "PlanogrammaUnit", PlanogramOf(call).Units.Select(u =>
				new Rec(u.Id, u.TypeId, u.TypeName ?? string.Empty, u.DimX, u.DimY, u.PosX, u.PosY, u.Rotation, u.Title ?? string.Empty)));
		}

		public object[] ReadPlanogrammaUnitNext(BoCall call)
		{
			return Next(call.Session, "PlanogrammaUnit");
		}

		public object[] GetPlanogrammaShelfCount(BoCall call)
		{
			return new object[] { PlanogramOf(call).Shelves.Count };
		}

		/// <summary>ReadPlanogrammaShelfFirst(planogram id): SmtPlanogrammaUnitShelf(unitId, shelfId, height, depth) batches.</summary>
		public object[] ReadPlanogrammaShelfFirst(BoCall call)
		{
			return First(call.Session, "PlanogrammaShelf", PlanogramOf(call).Shelves.Select(s => new Rec(s.UnitId, s.ShelfId, s.Height, s.Depth)));
		}

		public object[] ReadPlanogrammaShelfNext(BoCall call)
		{
			return Next(call.Session, "PlanogrammaShelf");
		}

		public object[] GetPlanogrammaZoneCount(BoCall call)
		{
			return new object[] { PlanogramOf(call).Zones.Count };
		}

		/// <summary>
		/// ReadPlanogrammaZoneFirst(planogram id): SmtPlanogrammaZone(unitId, shelfId, idClass, article, quantity, dimX, dimY, posX,
		/// posY, layers, packId, packName, packQuantity) batches.
		/// </summary>
		public object[] ReadPlanogrammaZoneFirst(BoCall call)
		{
			return First(call.Session, "PlanogrammaZone", PlanogramOf(call).Zones.Select(z => new Rec(z.UnitId, z.ShelfId, z.IdClass, z.Article ?? string.Empty,
				z.Quantity, z.DimX, z.DimY, z.PosX, z.PosY, z.Layers, z.PackId, z.PackName ?? string.Empty, z.PackQuantity)));
		}

		public object[] ReadPlanogrammaZoneNext(BoCall call)
		{
			return Next(call.Session, "PlanogrammaZone");
		}
	}
}
