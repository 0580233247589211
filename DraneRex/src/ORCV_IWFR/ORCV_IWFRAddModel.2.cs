/*
 * Two-option selector between an order to a supplier and a transfer invoice, exposed both as an
 * index and as a document type code, "OR" or "IW". Setting DocTypeName goes through SelectedIndex,
 * so the early return on an unchanged value and the notification both apply.
 */
using DraneRex.Controls;
using DraneRex.Droid;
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
            }
        }

        public string DocTypeName
        {
            get
            {
                // Only index 0 reads as "OR". Every other index, including the starting -1, reads
                // as "IW".
                if (_selectedIndex == 0)
                    return "OR";
                return "IW";
            }
            set
            {
                // Any string other than "OR", null included, selects index 1.
                if (value == "OR")
                    SelectedIndex = 0;
                else
                    SelectedIndex = 1;

            }
        }

        public ORCV_IWFRAddModel()
        {
            _optionsList = new Dictionary<int, RadioButtonData>();
            // -1 leaves both options unselected until a caller sets a value.
            _selectedIndex = -1;

            LoadData();
        }

        public void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void LoadData()
        {
            OptionsList.Add(0, new RadioButtonData("заказ поставщику", true, 0));
            OptionsList.Add(1, new RadioButtonData("накладная на перемещение", true, 0));
        }
    }
}
