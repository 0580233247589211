/*
 * Backs the settings form where the base-loading mode for a new supplier-order job is chosen as a
 * radio-button option. SelectedIndex holds the chosen option, and LoadBase translates it to and
 * from an SmJobBase value, so the form binds the index while callers read or set the enum.
 * LoadData fills the options and consults MainModel, which is reached through the creating model.
 * For that reason the constructor assigns that model before calling LoadData. The fifth option is
 * offered only when the version check on MainModel passes.
 */
using System.ComponentModel;
using DraneRex.Controls;
using System.Collections.Generic;
using DraneRex.Objects;
using DraneRex.Core;

namespace DraneRex.ORDZ
{
    public partial class ORDZSettingsModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Модель главного окна
        /// </summary>
        private MainModel MainModel
        {
            get => _model.GetModel();
        }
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
                // Reassigning the current index returns early, so no redundant notification
                // reaches the bound radio group.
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
                // Indices 0 to 4 map to the five specific modes; any other index, including the
                // initial −1, yields SmJobBase.All.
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
                else if (_selectedIndex == 4)
                {
                    return SmJobBase.ByDocsCQ;
                }
                return SmJobBase.All;
            }
            set
            {
                // Modes without their own case, All among them, select index 0, so assigning All
                // and reading it back gives ByClassifs.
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
                    case SmJobBase.ByDocsCQ:
                        SelectedIndex = 4;
                        break;
                    default:
                        SelectedIndex = 0;
                        break;
                }
            }
        }

        public ORDZSettingsModel(ORDZModelCreate model)
        {
            _optionsList = new Dictionary<int, RadioButtonData>();
            // −1 means no option is chosen yet; through LoadBase this reads as SmJobBase.All until
            // something is selected.
            _selectedIndex = -1;
            _model = model;
            LoadData();
        }

        public void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        private void LoadData()
        {
            // Dictionary.Add throws on a repeated key, so LoadData must run only once per
            // dictionary, which the constructor ensures by creating it just before.
            OptionsList.Add(1, new RadioButtonData("по группам товаров", true));
            OptionsList.Add(2, new RadioButtonData("по номенклатурам", true));
            OptionsList.Add(3, new RadioButtonData("по зонам инвентаризации", true));
            OptionsList.Add(4, new RadioButtonData("по элементам планограммы", true));
            if (MainModel.IsValidZentemexVersion("1.45"))
                OptionsList.Add(5, new RadioButtonData("по соглашениям о поставках", true));
        }
    }
}
