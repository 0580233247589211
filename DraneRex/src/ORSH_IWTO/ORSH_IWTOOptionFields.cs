using System.Collections.Generic;
using DraneRex.Controls;

namespace DraneRex.ORSH_IWTO
{
    /// <summary>Field part of ORSH_IWTOAddModel: the radio options (key = option index) and the chosen one, as Dialogs/ClientSettingsModel.cs holds them.</summary>
    public partial class ORSH_IWTOAddModel
    {
        Dictionary<int, RadioButtonData> _optionsList;
        int _selectedIndex;
    }

    /// <summary>Field part of ORSH_IWTOSortFieldsModel: the radio options (key = option index) and the chosen one, as Dialogs/ClientSettingsModel.cs holds them.</summary>
    public partial class ORSH_IWTOSortFieldsModel
    {
        Dictionary<int, RadioButtonData> _optionsList;
        int _selectedIndex;
    }

}
