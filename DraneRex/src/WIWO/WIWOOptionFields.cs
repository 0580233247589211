using System.Collections.Generic;
using DraneRex.Controls;

namespace DraneRex.WIWO
{
    /// <summary>Field part of WIWOSettingsModel: the radio options (key = option index) and the chosen one, as Dialogs/ClientSettingsModel.cs holds them.</summary>
    public partial class WIWOSettingsModel
    {
        Dictionary<int, RadioButtonData> _optionsList;
        int _selectedIndex;
    }
}
