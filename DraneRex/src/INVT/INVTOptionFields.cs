using System.Collections.Generic;
using DraneRex.Controls;

namespace DraneRex.INVT
{
    /// <summary>Field part of INVTSettingsModel: the radio options (key = option index) and the chosen one, as Dialogs/ClientSettingsModel.cs holds them.</summary>
    public partial class INVTSettingsModel
    {
        Dictionary<int, RadioButtonData> _optionsList;
        int _selectedIndex;
    }

}
