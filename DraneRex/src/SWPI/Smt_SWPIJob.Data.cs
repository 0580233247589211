using System;
using System.Collections.Generic;
using DraneRex.Controls;

namespace DraneRex.SWPI
{
    /// <summary>
    /// Data half of Smt_SWPIJob (Smt_SWPIJob.cs holds the display half): the pick requisition the job picks, its
    /// operation, destination location and selection date.
    /// </summary>
    public partial class Smt_SWPIJob
    {
        public string DocID { get; set; } = string.Empty;
        public string DocType { get; set; } = string.Empty;
        /// <summary>Дата отбора</summary>
        public DateTime SelectDate { get; set; }
        /// <summary>Операция требования</summary>
        public int OpCode { get; set; }
        public string OpName { get; set; } = string.Empty;
        /// <summary>Место хранения назначения</summary>
        public string LocNameTo { get; set; } = string.Empty;
    }

    /// <summary>Field part of SWPIAddModel: the radio options (key = option index) and the chosen one.</summary>
    public partial class SWPIAddModel
    {
        Dictionary<int, RadioButtonData> _optionsList;
        int _selectedIndex;
    }

    /// <summary>Field part of SWPISortFieldsModel: the radio options (key = option index) and the chosen one.</summary>
    public partial class SWPISortFieldsModel
    {
        Dictionary<int, RadioButtonData> _optionsList;
        int _selectedIndex;
    }
}
