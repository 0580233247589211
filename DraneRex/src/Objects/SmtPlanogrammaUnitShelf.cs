/*
 * Immutable shelf of a planogram element, with its height and depth. Its UnitId and ShelfId are
 * the same pair of keys that SmtPlanogrammaZone carries.
 */
namespace DraneRex.Objects
{
    /// <summary>
    /// Полка элемента планограммы (сервер)
    /// </summary>
    public class SmtPlanogrammaUnitShelf
    {
        public SmtPlanogrammaUnitShelf(int unitId, int shelfId, decimal height, decimal depth)
        {
            UnitId = unitId;
            ShelfId = shelfId;
            Height = height;
            Depth = depth;
        }

        public int UnitId { get; }
        public int ShelfId { get; }
        public decimal Height { get; }
        public decimal Depth { get; }
    }
}
