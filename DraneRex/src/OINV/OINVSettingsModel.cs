/*
 * Holds the options for choosing how an inventory job is loaded: four radio-button entries keyed 0
 * to 3, a selected index, and LoadBase, which maps that index to and from SmJobBase values.
 * Setting the options list or the index raises PropertyChanged so bound views update. Setting
 * LoadBase goes through SelectedIndex, so it notifies as well. The constructor starts the index at
 * -1, which matches no option key, so nothing is selected until a caller sets it.
 */
using DraneRex.Controls;
using DraneRex.Droid;
using DraneRex.Objects;
using DraneRex.OINV;
using System.Collections.Generic;
using System.ComponentModel;
using Xamarin.Forms;

namespace DraneRex.OINV
{
    public class OINVSettingsModel : INotifyPropertyChanged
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
                // An unchanged value returns early, so assigning the same index raises no
                // PropertyChanged.
                if (value == _selectedIndex)
                    return;
                _selectedIndex = value;
                NotifyPropertyChanged(nameof(SelectedIndex));
            }
        }

        public SmJobBase LoadBase
        {
            get
            {
                // Indexes 0 to 3 map in order to ByClassifs, ByMatrixClassifs, ByInventoryZones
                // and ByPGUnits. Any other index, including the initial -1, reads back as
                // ByClassifs.
                if (_selectedIndex == 0)
                    return SmJobBase.ByClassifs;
                else if (_selectedIndex == 1)
                    return SmJobBase.ByMatrixClassifs;
                else if (_selectedIndex == 2)
                    return SmJobBase.ByInventoryZones;
                else if (_selectedIndex == 3)
                    return SmJobBase.ByPGUnits;
                else
                    return SmJobBase.ByClassifs;
            }
            set
            {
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
                    // Any other SmJobBase value falls back to index 0, so reading LoadBase
                    // afterwards yields ByClassifs.
                    default:
                        SelectedIndex = 0;
                        break;
                }
            }
        }

        public OINVSettingsModel()
        {
            _optionsList = new Dictionary<int, RadioButtonData>();
            _selectedIndex = -1;
            LoadData();
        }

        public void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void LoadData()
        {
            // The keys are the same indexes that LoadBase maps. LoadData runs once from the
            // constructor; adding an existing key to the dictionary would throw.
            OptionsList.Add(0, new RadioButtonData("по группам товаров", true, 0));
            OptionsList.Add(1, new RadioButtonData("по номенклатурам", true, 0));
            OptionsList.Add(2, new RadioButtonData("по зонам инвентаризации", true, 0));
            OptionsList.Add(3, new RadioButtonData("по элементам планограммы", true, 0));
        }
    }
}
