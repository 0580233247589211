using System.Collections.Generic;
using DraneRex.Controls;

namespace DraneRex.GHLP
{
    /// <summary>Field part of GHLPGoodsFilterModel: the radio options (key = option index) and the chosen one, as Dialogs/ClientSettingsModel.cs holds them.</summary>
    public partial class GHLPGoodsFilterModel
    {
        Dictionary<int, RadioButtonData> _optionsList;
        int _selectedIndex;
    }

    /// <summary>Field part of GHLPSettingsModel: the radio options (key = option index) and the chosen one, as Dialogs/ClientSettingsModel.cs holds them.</summary>
    public partial class GHLPSettingsModel
    {
        Dictionary<int, RadioButtonData> _optionsList;
        int _selectedIndex;
    }

}
