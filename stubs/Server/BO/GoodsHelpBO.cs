using System.Collections.Generic;
using System.Linq;

namespace StubServer.BO
{
	/// <summary>
	/// GoodsHelpBO: the goods reference (GHLP). It gives the catalogue's cards with the floor's prices (SmtCardRecord1),
	/// barcodes, classifier, properties, layouts, images and planogram (GoodsBO, PriceLabelBO), a card by its barcode with
	/// its properties and layout, and the current remain of an article. The terminal sends nothing back.
	/// </summary>
	public class GoodsHelpBO : PriceLabelBO
	{
		public GoodsHelpBO(BackOffice office) : base(office) { }

		protected override Rec ListCard(Goods g, int locId)
		{
			return CardRecord1(g, locId);
		}

		protected override bool HasImage(Goods g)
		{
			return !string.IsNullOrEmpty(Shelf(g.Article).Image);
		}

		/// <summary>
		/// GetCardByBarCode(SmtCardFilter(locId, jobBase, isOnlyNullRemain, barcode)): SmtCardRecord1, SmtBarCodeRecord1,
		/// SmtCardProperties[], SmtLayout; nothing when unknown.
		/// </summary>
		public override object[] GetCardByBarCode(BoCall call)
		{
			List<string> filter = call.Fields(0);
			Goods g = FindGoods(filter.ElementAtOrDefault(3) ?? string.Empty, out GoodsBarcode barcode);
			if (g == null)
				return new object[] { null, null };
			return new object[] { CardRecord1(g, LocId(call.Session, filter)), barcode == null ? null : BarcodeRecord(g, barcode),
				Info.Properties.Where(p => p.Article == g.Article).Select(PropertyRecord).ToArray(), LayoutRecord(g.Article) };
		}

		/// <summary>GetArticleRemain(locId, article, subArticle): the article's remain at the location.</summary>
		public object[] GetArticleRemain(BoCall call)
		{
			Goods g = Office.Goods.FirstOrDefault(x => x.Article == call.Str(1) && x.SubArticle == (call.Str(2) ?? string.Empty))
				?? throw new ServerError(string.Format("Товар {0} не найден", call.Str(1)));
			return new object[] { g.Remain(call.Int(0)) };
		}
	}
}
