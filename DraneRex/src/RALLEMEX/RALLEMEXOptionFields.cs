using System.Collections.Generic;
using DraneRex.Controls;

namespace DraneRex.RALLEMEX
{
    /// <summary>Field part of RALLEMEXSettingsModel: the radio options (key = option index) and the chosen one, as Dialogs/ClientSettingsModel.cs holds them.</summary>
    public partial class RALLEMEXSettingsModel
    {
        Dictionary<int, RadioButtonData> _optionsList;
        int _selectedIndex;
    }

}
