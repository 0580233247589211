/*
 * Immutable planogram element from the server, with its type, size, position, rotation and title;
 * SmtPlanogrammaInfo carries these as Units for drawing. TitleStr falls back to TypeName when
 * Title is null or empty, so a unit with no title shows its type name instead.
 */
namespace DraneRex.Objects
{
    /// <summary>
    /// Элемент планограммы (сервер)
    /// </summary>
    public class SmtPlanogrammaUnit1
    {
        public SmtPlanogrammaUnit1(int id, int typeId, string typeName, decimal dimX, decimal dimY, decimal posX, decimal posY, int rotation, string title)
        {
            Id = id;
            TypeId = typeId;
            TypeName = typeName;
            DimX = dimX;
            DimY = dimY;
            PosX = posX;
            PosY = posY;
            Rotation = rotation;
            Title = title;
        }

        public int Id { get; }
        public int TypeId { get; }
        public string TypeName { get; }
        public decimal DimX { get; }
        public decimal DimY { get; }
        public decimal PosX { get; }
        public decimal PosY { get; }
        /// <summary>
        /// Rotation is stored exactly as received; this class neither checks nor converts its
        /// range.
        /// </summary>
        public int Rotation { get; }
        public string Title { get; }

        /// <summary>
        /// Надпись элемента
        /// </summary>
        public string TitleStr => string.IsNullOrEmpty(Title) ? TypeName : Title;
    }
}
