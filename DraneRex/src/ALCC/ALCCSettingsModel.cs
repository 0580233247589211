/*
 * Maps the radio-button choice of how the product base is loaded to an SmJobBase value and back.
 * Four options keyed 0 to 3 are created once, in the constructor. LoadBase translates between
 * those keys and All, ByClassifs, ByMatrixClassifs and OnLine, so the key order in LoadData and
 * both branches of LoadBase must stay aligned.
 */
using System.ComponentModel;
using System.Collections.Generic;
using DraneRex.Controls;
using DraneRex.Objects;

namespace DraneRex.ALCC
{
    public partial class ALCCSettingsModel : INotifyPropertyChanged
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
                // Setting the current key again raises no notification.
                if (value == _selectedIndex)
                    return;

                _selectedIndex = value;
                NotifyPropertyChanged("SelectedIndex");
            }
        }

        public SmJobBase LoadBase
        {
            get
            {
                // Any key outside 0 to 3, including the initial -1, reads as All.
                if (_selectedIndex == 0)
                    return SmJobBase.All;
                if (_selectedIndex == 1)
                    return SmJobBase.ByClassifs;
                if (_selectedIndex == 2)
                    return SmJobBase.ByMatrixClassifs;
                if (_selectedIndex == 3)
                    return SmJobBase.OnLine;

                return SmJobBase.All;
            }
            set
            {
                // As a round trip, assigning ByMatrixClassifs sets key 2, which the getter turns
                // back into ByMatrixClassifs. Any value not listed falls back to key 0.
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
                    case SmJobBase.ByMatrixClassifs:
                    {
                        SelectedIndex = 2;
                        break;
                    }
                    case SmJobBase.OnLine:
                    {
                        SelectedIndex = 3;
                        break;
                    }
                    default: SelectedIndex = 0;
                        break;
                }
            }
        }

        public ALCCSettingsModel()
        {
            _optionsList = new Dictionary<int, RadioButtonData>();
            // Starting at -1 means no option key is selected at first. A later assignment of 0
            // still counts as a change and raises SelectedIndex.
            _selectedIndex = -1;
            LoadData();
        }

        public void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void LoadData()
        {
            // Options are added through the getter, so no OptionsList change is raised. LoadData
            // runs only from the constructor, so Add never meets duplicate keys.
            OptionsList.Add(0, new RadioButtonData("Загружать все товары",
                true, 0d));
            OptionsList.Add(1, new RadioButtonData("по группам товаров",
                true, 0d));
            OptionsList.Add(2, new RadioButtonData("по номенклатурам",
                true, 0d));
            OptionsList.Add(3, new RadioButtonData("загрузка в ходе работы",
                true, 0d));
        }
    }
}
