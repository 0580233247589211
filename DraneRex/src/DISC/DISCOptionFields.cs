using System.Collections.Generic;
using DraneRex.Controls;

namespace DraneRex.DISC
{
    /// <summary>Field part of DISCSettingsModel: the radio options (key = option index) and the chosen one, as Dialogs/ClientSettingsModel.cs holds them.</summary>
    public partial class DISCSettingsModel
    {
        Dictionary<int, RadioButtonData> _optionsList;
        int _selectedIndex;
    }

}
