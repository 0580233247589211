/*
 * Holds three choices for checking scanned marks as radio-button data keyed 0 to 2: no check, only
 * new-format marks, or all marks. It also holds the selected key, which starts at 0.
 */
using System.ComponentModel;
using System.Collections.Generic;
using DraneRex.Controls;

namespace DraneRex.ALCC
{
    public partial class ALCCIsByUTMModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public Dictionary<int, RadioButtonData> OptionsList
        {
            get { return _optionsList; }
            set
            {
                _optionsList = value;
                NotifyPropertyChanged("OptionsList");
            }
        }

        public int SelectedIndex
        {
            get { return _selectedIndex; }
            set
            {
                // Setting the same key again raises nothing. A real change also notifies
                // IsIncludeOnlyValidEnable, so controls bound to it re-evaluate.
                if (value == _selectedIndex)
                    return;

                _selectedIndex = value;
                NotifyPropertyChanged("SelectedIndex");
                NotifyPropertyChanged("IsIncludeOnlyValidEnable");
            }
        }

        public bool IsIncludeOnlyValidEnable
        {
            // This is true for keys 1 and 2 and false for 0, so the dependent option is enabled
            // only when some check is chosen.
            get { return _selectedIndex == 0 ? false : true; }
        }

        public ALCCIsByUTMModel()
        {
            _optionsList = new Dictionary<int, RadioButtonData>();
            _selectedIndex = 0;
            LoadData();
        }

        public void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void LoadData()
        {
            // The keys match SelectedIndex values. Items are added through the getter, so no
            // OptionsList change is raised. LoadData runs once from the constructor, so Add never
            // meets a duplicate key.
            OptionsList.Add(0,
                new RadioButtonData("не проверять", true, DraneRex.Droid.MainActivity.BaseControl.MinSizeButton));
            OptionsList.Add(1,
                new RadioButtonData("проверять только марки нового образца", true, DraneRex.Droid.MainActivity.BaseControl.MinSizeButton));
            OptionsList.Add(2,
                new RadioButtonData("проверять все марки", true, DraneRex.Droid.MainActivity.BaseControl.MinSizeButton));
        }
    }
}
