/*
 * View model for a three-way radio choice of order state, raising PropertyChanged when the options
 * or the selected index change. Keys 0 and 1 line up with the ORState values that
 * Smt_ORCVIWFRFilter.GetDescription reports as a single state.
 */
using DraneRex.Controls;
using DraneRex.Droid;
using System.Collections.Generic;
using System.ComponentModel;

namespace DraneRex.ORCV
{
    public class ORCVFilterORModel : INotifyPropertyChanged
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

        public ORCVFilterORModel()
        {
            _optionsList = new Dictionary<int, RadioButtonData>();
            // Starts on key 2 ("все"), the same value as the filter's default ORState of 2, which
            // restricts nothing.
            _selectedIndex = 2;
            LoadData();
        }

        public void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void LoadData()
        {
            OptionsList.Add(0, new RadioButtonData("размещен", true, 0));
            OptionsList.Add(1, new RadioButtonData("принят", true, 0));
            OptionsList.Add(2, new RadioButtonData("все", true, 0));
        }
    }
}
