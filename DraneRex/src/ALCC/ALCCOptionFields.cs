using System.Collections.Generic;
using DraneRex.Controls;

namespace DraneRex.ALCC
{
    /// <summary>Field part of ALCCIsByUTMModel: the radio options (key = option index) and the chosen one, as Dialogs/ClientSettingsModel.cs holds them.</summary>
    public partial class ALCCIsByUTMModel
    {
        Dictionary<int, RadioButtonData> _optionsList;
        int _selectedIndex;
    }

    /// <summary>Field part of ALCCSettingsModel: the radio options (key = option index) and the chosen one, as Dialogs/ClientSettingsModel.cs holds them.</summary>
    public partial class ALCCSettingsModel
    {
        Dictionary<int, RadioButtonData> _optionsList;
        int _selectedIndex;
    }

}
