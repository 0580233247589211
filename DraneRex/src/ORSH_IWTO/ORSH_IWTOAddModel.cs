/*
 * Backs the dialog that picks the document type for a new document. It offers two radio options,
 * client order and warehouse requisition, keyed 0 and 1 to match SelectedIndex. DocTypeName
 * converts the index to the type code and back.
 */
using DraneRex.Controls;
using System.Collections.Generic;
using System.ComponentModel;
using Xamarin.Forms;

namespace DraneRex.ORSH_IWTO
{
    public partial class ORSH_IWTOAddModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Список вариантов загрузки базы
        /// </summary>
        public Dictionary<int, RadioButtonData> OptionsList
        {
            get => _optionsList;
            set
            {
                _optionsList = value;
                NotifyPropertyChanged("OptionsList");
            }
        }
        /// <summary>
        /// Индекс выбранного варианта загрузки базы
        /// </summary>
        public int SelectedIndex
        {
            get => _selectedIndex;
            set
            {
                // Equal values return early, so no change event fires.
                if (value == _selectedIndex)
                    return;
                _selectedIndex = value;
                NotifyPropertyChanged("SelectedIndex");
            }
        }

        /// <summary>
        /// Тип документа
        /// </summary>
        public string DocTypeName
        {
            get 
            {
                // Only index 0 gives "OC"; every other index, including the initial −1, gives
                // "SO".
                if(_selectedIndex == 0)
                    return "OC";
                else
                    return "SO";
            }
            set 
            {
                // Any value other than "OC", null included, selects index 1.
                if (value == "OC")
                    SelectedIndex = 0;
                else
                    SelectedIndex = 1;
            }
        }

        public ORSH_IWTOAddModel()
        {
            _optionsList = new Dictionary<int, RadioButtonData>();
            // Starting at −1 leaves both options unselected while DocTypeName still reads "SO".
            _selectedIndex = -1;
            LoadData();
        }

        public void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        private void LoadData()
        {
            // Dictionary.Add throws on a repeated key, so LoadData runs once, from the
            // constructor.
            OptionsList.Add(0, new RadioButtonData("заказ от клиента", true));
            OptionsList.Add(1, new RadioButtonData("складское требование", true));
        }
    }
}
