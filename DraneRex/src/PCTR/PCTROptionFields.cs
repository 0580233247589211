using System.Collections.Generic;
using DraneRex.Controls;

namespace DraneRex.PCTR
{
    /// <summary>Field part of PCTRSettingsModel: the radio options (key = option index) and the chosen one, as Dialogs/ClientSettingsModel.cs holds them.</summary>
    public partial class PCTRSettingsModel
    {
        Dictionary<int, RadioButtonData> _optionsList;
        int _selectedIndex;
    }

}
