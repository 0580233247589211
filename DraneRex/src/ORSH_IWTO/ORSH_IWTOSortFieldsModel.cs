/*
 * Holds the ascending or descending choice for sorting as two radio options keyed 0 and 1,
 * matching SelectedIndex.
 */
using System.ComponentModel;
using DraneRex.Controls;
using System.Collections.Generic;
using DraneRex.Droid;
using DraneRex.Core;

namespace DraneRex.ORSH_IWTO
{
    public partial class ORSH_IWTOSortFieldsModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Список вариантов загрузки базы
        /// </summary>
        public Dictionary<int, RadioButtonData> OptionsList
        {
            get => _optionsList;
            // Replacing the whole dictionary notifies the view; adding to it, as LoadData does,
            // raises no event.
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
                // Setting the same index returns without notifying.
                if (value == _selectedIndex)
                    return;
                _selectedIndex = value;
                NotifyPropertyChanged("SelectedIndex");
            }
        }

        public ORSH_IWTOSortFieldsModel()
        {
            _optionsList = new Dictionary<int, RadioButtonData>();
            // Starting at 0 preselects ascending.
            _selectedIndex = 0;
            LoadData();
        }

        public void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        private void LoadData()
        {
            // The third argument passes the shared minimum button size from
            // MainActivity.BaseControl.
            OptionsList.Add(0, new RadioButtonData("по возрастанию", true, MainActivity.BaseControl.MinSizeButton));
            OptionsList.Add(1, new RadioButtonData("по убыванию", true, MainActivity.BaseControl.MinSizeButton));
        }
    }
}
