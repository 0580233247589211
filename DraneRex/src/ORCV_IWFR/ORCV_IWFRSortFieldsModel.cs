/*
 * Two-option ascending or descending choice, held as a keyed options list plus a selected index,
 * raising PropertyChanged when either changes.
 */
using DraneRex.Controls;
using DraneRex.Droid;
using System.Collections.Generic;
using System.ComponentModel;

namespace DraneRex.ORCV_IWFR
{
    public class ORCV_IWFRSortFieldsModel : INotifyPropertyChanged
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
                // An unchanged value returns early, so no notification is raised.
                if (value == _selectedIndex)
                    return;
                _selectedIndex = value;
                NotifyPropertyChanged(nameof(SelectedIndex));
            }
        }

        public ORCV_IWFRSortFieldsModel()
        {
            _optionsList = new Dictionary<int, RadioButtonData>();
            // Starts on key 0, ascending.
            _selectedIndex = 0;

            LoadData();
        }

        public void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void LoadData()
        {
            // Both options are sized with MainActivity.BaseControl.MinSizeButton, where some
            // selectors pass 0.
            OptionsList.Add(0, new RadioButtonData("по возрастанию", true, MainActivity.BaseControl.MinSizeButton));
            OptionsList.Add(1, new RadioButtonData("по убыванию", true, MainActivity.BaseControl.MinSizeButton));
        }
    }
}
