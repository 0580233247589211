using System.Collections.ObjectModel;
using DraneRex.Objects;

namespace DraneRex.Interfaces
{
    /// <summary>
    /// A page or control that shows the planogram (PGPaint, PGUnit, PGUnitDlg draw through it).
    /// </summary>
    public interface IShowPG
    {
        MainModel GetModel();
        /// <summary>Текущая (выбранная) зона планограммы</summary>
        Smt_PGZone GetPGZone();
        /// <summary>Зоны планограммы, в которых размещён товар</summary>
        ObservableCollection<Smt_PGZone> GetPropRows();
        /// <summary>Уровень (слой) зоны, признак выбора и подпись</summary>
        int GetZoneInfo(SmtPlanogrammaZone zone, out bool isSelected, out string title);
    }
}
