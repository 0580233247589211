/*
 * Backs a three-option radio selector for how goods are loaded. OptionsList holds the labels keyed
 * 0 to 2, SelectedIndex holds the chosen key, and LoadBase converts between that index and a
 * SmJobBase value in both directions. Setting LoadBase goes through SelectedIndex, so a change is
 * announced only when the index actually differs. The constructor fills the options and leaves the
 * index at -1, which LoadBase reads as All until a value is assigned.
 */
using System.Collections.Generic;
using System.ComponentModel;

using ScannerHT380KLib;

using Xamarin.Forms;

using DraneRex.Objects;
using DraneRex.Core;
using DraneRex.Controls;
using DraneRex.Droid;

namespace DraneRex.GHLP
{
    public partial class GHLPSettingsModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public Dictionary<int, RadioButtonData> OptionsList
        {
            get { return _optionsList; }
            set
            {
                _optionsList = value;
                // Replacing the dictionary raises a change; adding to it in place, as LoadData
                // does, raises none.
                NotifyPropertyChanged("OptionsList");
            }
        }

        public int SelectedIndex
        {
            get { return _selectedIndex; }
            set
            {
                // An equal value raises nothing, so assigning LoadBase the mode that is already
                // chosen is silent.
                if (value == _selectedIndex)
                {
                    return;
                }
                _selectedIndex = value;
                NotifyPropertyChanged("SelectedIndex");
            }
        }

        /// <summary>
        /// Only three modes are offered here; index 2 is online loading, unlike index 2 in
        /// INVTSettingsModel. Unknown values fall back to All.
        /// </summary>
        public SmJobBase LoadBase
        {
            get
            {
                if (_selectedIndex == 0)
                {
                    return SmJobBase.All;
                }

                if (_selectedIndex == 1)
                {
                    return SmJobBase.ByClassifs;
                }

                if (_selectedIndex == 2)
                {
                    return SmJobBase.OnLine;
                }

                return SmJobBase.All;
            }
            set
            {
                switch (value)
                {
                    case SmJobBase.All:
                        {
                            SelectedIndex = 0;
                            break;
                        }
                    case SmJobBase.ByClassifs:
                        {
                            SelectedIndex = 1;
                            break;
                        }
                    case SmJobBase.OnLine:
                        {
                            SelectedIndex = 2;
                            break;
                        }
                    // Enum values with no option here, such as ByMatrixClassifs, select index 0,
                    // so reading LoadBase back then gives All.
                    default:
                        {
                            SelectedIndex = 0;
                            break;
                        }
                }
            }
        }

        public GHLPSettingsModel()
        {
            _optionsList = new Dictionary<int, RadioButtonData>();
            // -1 means no option is chosen until LoadBase is set.
            _selectedIndex = -1;
            // Runs only after _optionsList is created, because LoadData adds through the
            // OptionsList getter.
            LoadData();
        }

        public void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        private void LoadData()
        {
            // Keys 0 to 2 must match the indices used by LoadBase; Dictionary.Add throws if the
            // same key is added twice.
            OptionsList.Add(0, new RadioButtonData("Загружать все товары", true, 0));
            OptionsList.Add(1, new RadioButtonData("По группам товаров", true, 0));
            OptionsList.Add(2, new RadioButtonData("Загрузка в ходе работы", true, 0));
        }
    }
}
