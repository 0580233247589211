using System.Collections.Generic;
using DraneRex.Controls;
using DraneRex.Objects;

namespace DraneRex.Dialogs
{
    /// <summary>Field part of PROCLogDeleteModel: the radio options (key = option index) and the chosen one, as Dialogs/ClientSettingsModel.cs holds them.</summary>
    public partial class PROCLogDeleteModel
    {
        Dictionary<int, RadioButtonData> _optionsList;
        int _selectedIndex;

        /// <summary>Текущая строка журнала (может отсутствовать)</summary>
        public PROCLogRow Current { get; private set; }
        /// <summary>Выделенные строки журнала (могут отсутствовать)</summary>
        public IEnumerable<PROCLogRow> Selected { get; private set; }
    }

    /// <summary>Field part of PROCOldSendDlgModel: the radio options (key = option index) and the chosen one, as Dialogs/ClientSettingsModel.cs holds them.</summary>
    public partial class PROCOldSendDlgModel
    {
        Dictionary<int, RadioButtonData> _optionsList;
        int _selectedIndex;

        public MainModel MainModel { get; private set; }
    }

    /// <summary>Field part of PROCOldDeleteDlgModel: the radio options (key = option index) and the chosen one, as Dialogs/ClientSettingsModel.cs holds them.</summary>
    public partial class PROCOldDeleteDlgModel
    {
        Dictionary<int, RadioButtonData> _optionsList;
        int _selectedIndex;

        public MainModel MainModel { get; private set; }
    }

    /// <summary>Field part of NewProcFromOldDlgModel: the radio options (key = option index) and the chosen one, as Dialogs/ClientSettingsModel.cs holds them.</summary>
    public partial class NewProcFromOldDlgModel
    {
        Dictionary<int, RadioButtonData> _optionsList;
        int _selectedIndex;
    }

}
