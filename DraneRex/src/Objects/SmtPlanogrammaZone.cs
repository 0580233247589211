/*
 * Zone on a planogram shelf from the server, holding either one article or a whole product group,
 * with its size, position, layers and an optional pack. The constructor sets everything except
 * Classif, which stays settable so the group name can be filled in later. Title shows Article and
 * uses Classif only when Article is null or empty, so a group zone has a null Title until Classif
 * is set.
 */
namespace DraneRex.Objects
{
    /// <summary>
    /// Зона полки элемента планограммы: товар или группа товаров (сервер)
    /// </summary>
    public class SmtPlanogrammaZone
    {
        /// <summary>
        /// packId and packQuantity are nullable, so a zone without a pack keeps null in them rather
        /// than zero.
        /// </summary>
        public SmtPlanogrammaZone(int unitId, int shelfId, int idClass, string article, decimal quantity, decimal dimX, decimal dimY, decimal posX, decimal posY, int layers, int? packId, string packName, decimal? packQuantity)
        {
            UnitId = unitId;
            ShelfId = shelfId;
            IdClass = idClass;
            Article = article;
            Quantity = quantity;
            DimX = dimX;
            DimY = dimY;
            PosX = posX;
            PosY = posY;
            Layers = layers;
            PackId = packId;
            PackName = packName;
            PackQuantity = packQuantity;
        }

        public int UnitId { get; }
        public int ShelfId { get; }
        public int IdClass { get; }
        public string Article { get; }
        public decimal Quantity { get; }
        public decimal DimX { get; }
        public decimal DimY { get; }
        public decimal PosX { get; }
        public decimal PosY { get; }
        public int Layers { get; }
        public int? PackId { get; }
        public string PackName { get; }
        public decimal? PackQuantity { get; }

        /// <summary>
        /// Группа товаров зоны
        /// </summary>
        public string Classif { get; set; }

        /// <summary>
        /// Надпись зоны: товар, а без товара - группа
        /// </summary>
        public string Title => string.IsNullOrEmpty(Article) ? Classif : Article;
    }
}
