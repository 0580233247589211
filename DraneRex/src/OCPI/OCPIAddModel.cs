/*
 * Holds the bindable state for the document-type choice, a two-entry option list and the selected
 * index, and raises PropertyChanged when either is replaced. DocTypeName maps between that index
 * and the type codes "OC" and "SO".
 */
using System.Collections.Generic;
using System.ComponentModel;
using DraneRex.Controls;

namespace DraneRex.OCPI
{
    public class OCPIAddModel : INotifyPropertyChanged
    {
        public OCPIAddModel()
        {
            _optionsList = new Dictionary<int, RadioButtonData>();
            // The constructor overrides the field's initializer, so nothing is selected until the
            // view or DocTypeName sets an index.
            _selectedIndex = -1;

            LoadData();
        }

        public event PropertyChangedEventHandler PropertyChanged;
        Dictionary<int, RadioButtonData> _optionsList;
        int _selectedIndex = 0;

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
                // Setting the same index again raises no notification.
                if (value == _selectedIndex)
                    return;

                _selectedIndex = value;
                NotifyPropertyChanged("SelectedIndex");
            }
        }

        public string DocTypeName
        {
            // Any index other than 0, including the initial -1, reads as "SO".
            get { return _selectedIndex == 0 ? "OC" : "SO"; }
            set
            {
                // Any value other than "OC", including null, selects index 1.
                if (value == "OC")
                    SelectedIndex = 0;
                else
                    SelectedIndex = 1;
            }
        }

        public void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void LoadData()
        {
            // The entries are added through the getter without a notification, which works only
            // because this runs in the constructor before anything is bound; a second call would
            // throw on the duplicate keys.
            OptionsList.Add(0, new RadioButtonData("заказ от клиента", true, 0));
            OptionsList.Add(1, new RadioButtonData("складское требование", true, 0));
        }
    }
}
