namespace DraneRex.Objects
{
    /// <summary>
    /// Тип элемента планограммы (SmtPlanogrammaUnit1.TypeId). Стеллажи с полками (1, 3) и стеллаж с крючками (6)
    /// размещают товар по двум измерениям (Smt_PGZone).
    /// </summary>
    public enum PlanogrammaUnitType
    {
        Invalid = 0,
        Rack = 1,
        CoolingRack = 3,
        HooksRack = 6
    }
}
