using System.Collections.Generic;
using DraneRex.Controls;

namespace DraneRex.OCPI
{
    /// <summary>Field part of OCPISortFieldsModel: the radio options (key = option index) and the chosen one, as Dialogs/ClientSettingsModel.cs holds them.</summary>
    public partial class OCPISortFieldsModel
    {
        Dictionary<int, RadioButtonData> _optionsList;
        int _selectedIndex;
    }

}
