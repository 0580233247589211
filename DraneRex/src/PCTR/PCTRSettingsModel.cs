/*
 * Backs the settings form for the price-tag control job, where the base-loading mode is chosen
 * among five radio options keyed 0 to 4, matching SelectedIndex. LoadBase maps the index to an
 * SmJobBase value and back, so the view binds the index while callers work with the enum.
 */
using System.ComponentModel;
using DraneRex.Controls;
using System.Collections.Generic;
using DraneRex.Objects;
using DraneRex.Core;

namespace DraneRex.PCTR
{
    public partial class PCTRSettingsModel : INotifyPropertyChanged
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
                // Equal assignments return early, so the radio group is not notified twice.
                if (value == _selectedIndex)
                    return;
                _selectedIndex = value;
                NotifyPropertyChanged("SelectedIndex");
            }
        }

        /// <summary>
        /// Вариант загрузки базы
        /// </summary>
        public SmJobBase LoadBase
        {
            get
            {
                // Indices 0 to 3 select the preloaded bases; any other index, including 4 and the
                // initial −1, yields SmJobBase.OnLine.
                if (_selectedIndex == 0)
                {
                    return SmJobBase.ByClassifs;
                }
                else if (_selectedIndex == 1)
                {
                    return SmJobBase.ByMatrixClassifs;
                }
                else if (_selectedIndex == 2)
                {
                    return SmJobBase.ByInventoryZones;
                }
                else if (_selectedIndex == 3)
                {
                    return SmJobBase.ByPGUnits;
                }
                return SmJobBase.OnLine;
            }
            set
            {
                // OnLine maps to index 4, which reads back as OnLine. Any mode without its own
                // case, such as All, selects index 0 and reads back as ByClassifs.
                switch (value)
                {
                    case SmJobBase.ByClassifs:
                        SelectedIndex = 0;
                        break;
                    case SmJobBase.ByMatrixClassifs:
                        SelectedIndex = 1;
                        break;
                    case SmJobBase.ByInventoryZones:
                        SelectedIndex = 2;
                        break;
                    case SmJobBase.ByPGUnits:
                        SelectedIndex = 3;
                        break;
                    case SmJobBase.OnLine:
                        SelectedIndex = 4;
                        break;
                    default:
                        SelectedIndex = 0;
                        break;
                }
            }
        }

        public PCTRSettingsModel()
        {
            _optionsList = new Dictionary<int, RadioButtonData>();
            // −1 leaves no option selected, while LoadBase already reports OnLine.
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
            // Dictionary.Add throws on a repeated key, so this fill runs only from the
            // constructor, on an empty dictionary.
            OptionsList.Add(0, new RadioButtonData("по группам товаров", true));
            OptionsList.Add(1, new RadioButtonData("по номенклатурам", true));
            OptionsList.Add(2, new RadioButtonData("по зонам инвентаризации", true));
            OptionsList.Add(3, new RadioButtonData("по элементам планограммы", true));
            OptionsList.Add(4, new RadioButtonData("загрузка в ходе работы", true));
        }
    }
}
