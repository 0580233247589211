/*
 * View model for a two-option radio choice of client: a retail buyer or a chosen counterparty. It
 * exposes the options and the chosen index and raises PropertyChanged for the bindings.
 */
using System.Collections.Generic;

using Java.Lang;
using Newtonsoft.Json;

namespace DraneRex.Dialogs
{
    public partial class ClientSettingsModel : System.ComponentModel.INotifyPropertyChanged
    {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public Dictionary<int, Controls.RadioButtonData> OptionsList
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
                // Setting the same index again raises no change event.
                if (value == _selectedIndex) return;
                _selectedIndex = value;
                NotifyPropertyChanged("SelectedIndex");
            }
        }

        public ClientSettingsModel()
        {
            _optionsList = new Dictionary<int, Controls.RadioButtonData>();
            // -1 means nothing is selected until SelectedIndex is set.
            _selectedIndex = -1;
            LoadData();
        }

        public void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        private void LoadData()
        {
            // LoadData adds through the getter into the dictionary the constructor just created,
            // so no OptionsList event is raised. Dictionary.Add would throw on a repeated key.
            OptionsList.Add(0, new Controls.RadioButtonData("Розничный покупатель", true));
            OptionsList.Add(1, new Controls.RadioButtonData("Контрагент по выбору", true));
        }
    }
}
