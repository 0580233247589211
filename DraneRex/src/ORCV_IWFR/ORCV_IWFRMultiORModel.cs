/*
 * Selector between receiving one order and receiving a group of orders, with two flags derived
 * from the selection. The constructor takes the order, starts on the single-order option and puts
 * the order's ID in that option's label. Changing the index also raises notifications for both
 * derived flags so their bindings follow.
 */
using DraneRex.Controls;
using DraneRex.Objects;
using DraneRex.Droid;
using System.Collections.Generic;
using System.ComponentModel;

namespace DraneRex.ORCV_IWFR
{
    public partial class ORCV_IWFRMultiORModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private Dictionary<int, RadioButtonData> _optionsList;
        public Dictionary<int, RadioButtonData> OptionsList
        {
            get { return _optionsList; }
            set
            {
                _optionsList = value;
                NotifyPropertyChanged(nameof(OptionsList));
            }
        }

        private int _selectedIndex;
        public int SelectedIndex
        {
            get { return _selectedIndex; }
            set
            {
                if (value == _selectedIndex)
                    return;
                _selectedIndex = value;
                NotifyPropertyChanged(nameof(SelectedIndex));
                // Both flags are computed from _selectedIndex, so without these calls bound views
                // would keep stale values.
                NotifyPropertyChanged(nameof(IsIncludeOnlyValidEnable));
                NotifyPropertyChanged(nameof(IsConfidentReceive));
            }
        }

        public bool IsIncludeOnlyValidEnable
        {
            // Enabled for every index other than 0, that is, for the group option.
            get { return _selectedIndex != 0; }
        }

        public bool IsConfidentReceive
        {
            // Offered only for the single-order option, only when DataOR is not null, and only
            // when that order allows confident receipt.
            get { return _selectedIndex == 0 && DataOR != null && DataOR.IsConfidentReceive; }
        }

        public ORCV_IWFRMultiORModel(Smt_OR dataOR)
        {
            _optionsList = new Dictionary<int, RadioButtonData>();
            _selectedIndex = 0;
            DataOR = dataOR;
            // dataOR.ID is read here, so a null dataOR throws before any option is added.
            LoadData(dataOR.ID);
        }

        public void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void LoadData(string orderID)
        {
            OptionsList.Add(0, new RadioButtonData($"приём по заказу № {orderID}", true, MainActivity.BaseControl.MinSizeButton));
            OptionsList.Add(1, new RadioButtonData("приём группы заказов", true, MainActivity.BaseControl.MinSizeButton));
        }
    }
}
