using System.Collections.Generic;
using DraneRex.Controls;

namespace DraneRex.ORDZ
{
    /// <summary>Field part of ORDZSettingsModel: the radio options (key = option index) and the chosen one, as Dialogs/ClientSettingsModel.cs holds them.</summary>
    public partial class ORDZSettingsModel
    {
        Dictionary<int, RadioButtonData> _optionsList;
        int _selectedIndex;
        ORDZModelCreate _model;
    }

}
