using System.Collections.Generic;
using DraneRex.Controls;

namespace DraneRex.PORD
{
    /// <summary>
    /// Field part of PORDSettingsModel: the forwarding options (key = option index: not forwarded, the whole order, the
    /// missing goods) and the chosen one.
    /// </summary>
    public partial class PORDSettingsModel
    {
        public const string ORDERFORWARDING1 = "Не перенаправлять поставщику";
        public const string ORDERFORWARDING2 = "Перенаправить весь заказ поставщику";
        public const string ORDERFORWARDING3 = "Недостающий товар перенаправить поставщику";

        Dictionary<int, RadioButtonData> _optionsList;
        int _selectedIndex;
    }
}
