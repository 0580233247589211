/*
 * Holds a bindable set of two radio-button options keyed 0 and 1, plus the chosen key, and raises
 * PropertyChanged when the dictionary is replaced or the selection changes. The constructor fills
 * the dictionary through LoadData without any change notification. SelectedIndex starts at -1,
 * which matches no key.
 */
using DraneRex.Controls;
using System.Collections.Generic;
using System.ComponentModel;

namespace DraneRex.Dialogs
{
    public partial class ClientSettingsModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        public void NotifyPropertyChanged(string propertyName)
        {
            // Without subscribers the event field is null, so the check keeps the call from
            // throwing.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        Dictionary<int, RadioButtonData> _optionsList;
        public Dictionary<int, RadioButtonData> OptionsList 
        {
            get { return _optionsList; }
            set
            {
                // Notifies even when the same dictionary is assigned again; adding entries to the
                // existing dictionary raises nothing.
                _optionsList = value;
                NotifyPropertyChanged("OptionsList");
            }
        }
        int _selectedIndex;
        public int SelectedIndex 
        {
            get { return _selectedIndex; }
            set
            {
                // Setting the current value returns early, so bound views get no redundant event.
                if (value == _selectedIndex)
                    return;

                _selectedIndex = value;
                NotifyPropertyChanged("SelectedIndex");
            }
        }
        public ClientSettingsModel()
        {
            _optionsList = new Dictionary<int, RadioButtonData>();
            _selectedIndex = -1;
            LoadData();
        }

        void LoadData()
        {
            // Keys follow insertion order. Dictionary.Add throws on a duplicate key, so LoadData
            // must run only once per instance.
            OptionsList.Add(0, new RadioButtonData("Розничный покупатель", true, 0));
            OptionsList.Add(1, new RadioButtonData("Контрагент по выбору", true, 0));
        }
    }
}
