/*
 * View model bound to the add dialog: it holds two radio options, order to supplier at key 0 and
 * transfer note at key 1, and maps the selected index to a document type code. Setting DocTypeName
 * moves SelectedIndex, and reading it converts back, so the dialog can start from the saved type.
 */
using DraneRex.Controls;
using System.Collections.Generic;
using System.ComponentModel;

namespace DraneRex.ORCV_IWFR
{
    public class ORCV_IWFRAddModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private Dictionary<int, RadioButtonData> _optionsList;

        public Dictionary<int, RadioButtonData> OptionsList
        {
            get { return _optionsList; }
            set
            {
                _optionsList = value;
                NotifyPropertyChanged("OptionsList");
            }
        }

        private int _selectedIndex;
        public int SelectedIndex
        {
            get
            {
                return _selectedIndex;
            }
            set
            {
                if (value != _selectedIndex)
                {
                    _selectedIndex = value;
                    NotifyPropertyChanged("SelectedIndex");
                }
            }
        }

        public string DocTypeName
        {
            get
            {
                // Any index other than 0, including the initial -1, reads as "IW".
                return _selectedIndex == 0 ? "OR" : "IW";
            }
            set
            {
                if (value == "OR")
                    SelectedIndex = 0; 
                else SelectedIndex = 1; 
            }
        }


        public ORCV_IWFRAddModel()
        {
            _optionsList = new Dictionary<int, RadioButtonData>();
            // Starting at -1 makes the first DocTypeName assignment always a change, so
            // SelectedIndex raises its notification even for index 0.
            _selectedIndex = -1;
            LoadData();
        }

        public void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        private void LoadData()
        {
            // Options are added through the getter, so no OptionsList change notification is
            // raised.
            OptionsList.Add(0, new RadioButtonData("заказ поставщику", true, 0d));
            OptionsList.Add(1, new RadioButtonData("накладная на перемещение", true, 0d));
        }

    }
}
