namespace DraneRex.Objects
{
    /// <summary>
    /// Планограмма для рисования (PGPaint): размеры зала и элементы планограммы
    /// </summary>
    public class SmtPlanogrammaInfo
    {
        public SmtPlanogrammaInfo(decimal dimX, decimal dimY, SmtPlanogrammaUnit1[] units)
        {
            DimX = dimX;
            DimY = dimY;
            Units = units;
        }

        public decimal DimX { get; }
        public decimal DimY { get; }
        public SmtPlanogrammaUnit1[] Units { get; }
    }
}
