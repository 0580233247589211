/*
 * Backs the seven-option radio selector for how goods are loaded into an inventory job.
 * OptionsList holds the labels keyed 0 to 6, SelectedIndex holds the chosen key, and LoadBase
 * converts between that index and SmJobBase in both directions. Setting LoadBase goes through
 * SelectedIndex, so only a real change raises a notification. The constructor takes a count of
 * stored articles for the last option's label, and the index stays at -1 until LoadBase is set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using ScannerHT380KLib;

using Xamarin.Forms;

using DraneRex.Objects;
using DraneRex.Core;
using DraneRex.Controls;
using DraneRex.Droid;

namespace DraneRex.INVT
{
    public partial class INVTSettingsModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public Dictionary<int, RadioButtonData> OptionsList
        {
            get { return _optionsList; }
            set
            {
                _optionsList = value;
                // Only a replacement is announced; the Add calls in LoadData change the dictionary
                // without raising anything.
                NotifyPropertyChanged("OptionsList");
            }
        }

        public int SelectedIndex
        {
            get { return _selectedIndex; }
            set
            {
                // Repeated assignments of the current index are dropped without a notification.
                if (value == _selectedIndex)
                {
                    return;
                }
                _selectedIndex = value;
                NotifyPropertyChanged("SelectedIndex");
            }
        }

        /// <summary>
        /// Index-to-mode mapping must match the keys in LoadData and the setter below; any other
        /// index, including -1, reads as All.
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
                    return SmJobBase.ByMatrixClassifs;
                }

                if (_selectedIndex == 3)
                {
                    return SmJobBase.ByInventoryZones;
                }

                if (_selectedIndex == 4)
                {
                    return SmJobBase.ByPGUnits;
                }

                // OnLine is index 5 here, and index 6 adds ByOldData, which has no option in
                // GHLPSettingsModel.
                if (_selectedIndex == 5)
                {
                    return SmJobBase.OnLine;
                }

                if (_selectedIndex == 6)
                {
                    return SmJobBase.ByOldData;
                }

                return SmJobBase.All;
            }
            // Assigns through SelectedIndex so that a change is announced. For example, with the
            // index at -1, assigning ByPGUnits sets 4 and notifies; assigning ByPGUnits again
            // leaves 4 and raises nothing.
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
                    case SmJobBase.ByMatrixClassifs:
                        {
                            SelectedIndex = 2;
                            break;
                        }
                    case SmJobBase.ByInventoryZones:
                        {
                            SelectedIndex = 3;
                            break;
                        }
                    case SmJobBase.ByPGUnits:
                        {
                            SelectedIndex = 4;
                            break;
                        }
                    case SmJobBase.OnLine:
                        {
                            SelectedIndex = 5;
                            break;
                        }

                    case SmJobBase.ByOldData:
                        {
                            SelectedIndex = 6;
                            break;
                        }
                    // Enum values without an option here select "all goods", index 0.
                    default:
                        {
                            SelectedIndex = 0;
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// countCard is used only in the label of option 6 and is not stored, so a zero or negative
        /// count is shown as given.
        /// </summary>
        public INVTSettingsModel(int countCard)
        {
            _optionsList = new Dictionary<int, RadioButtonData>();
            // -1 leaves nothing selected until LoadBase is assigned.
            _selectedIndex = -1;
            // Must come after the dictionary is created, since LoadData adds through the
            // OptionsList getter.
            LoadData(countCard);
        }

        public void NotifyPropertyChanged(string propertyName)
        {
            // With no subscriber yet, such as before a view binds, no event is raised.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        private void LoadData(int countCard)
        {
            // Keys 0 to 6 must stay in the order LoadBase maps them. Options 0 to 5 pass 0 as the
            // last argument, while option 6 passes MinSizeButton, and its label spans two lines
            // through the embedded newline.
            OptionsList.Add(0, new RadioButtonData("Загружать все товары", true, 0));
            OptionsList.Add(1, new RadioButtonData("по группам товаров", true, 0));
            OptionsList.Add(2, new RadioButtonData("по номенклатурам", true, 0));
            OptionsList.Add(3, new RadioButtonData("по зонам инвентаризации", true, 0));
            OptionsList.Add(4, new RadioButtonData("по элементам планограммы", true, 0));
            OptionsList.Add(5, new RadioButtonData("загрузка в ходе работы", true, 0));
            // Shows how many articles the stored data holds, e.g. 250 gives "(артикулов: 250)".
            OptionsList.Add(6, new RadioButtonData(String.Format("по ранее считанным данным \n(артикулов: {0})", countCard), true, MainActivity.BaseControl.MinSizeButton));
        }
    }
}
