/*
 * Backs a radio-button choice of goods filter. Four options keyed 0 to 3 are built once, and on
 * creation the selected key is restored from the user settings. Replacing the option dictionary or
 * changing the selected key raises PropertyChanged by name, so bound controls re-read it.
 */
using System.Collections.Generic;
using System.ComponentModel;

using Xamarin.Forms;

using ScannerHT380KLib;

using DraneRex.Core;
using DraneRex.Controls;
using DraneRex.Droid;

namespace DraneRex.GHLP
{
    public partial class GHLPGoodsFilterModel : INotifyPropertyChanged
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
                // An unchanged key returns early, so writing back the current value raises no
                // event.
                if (value == _selectedIndex)
                {
                    return;
                }
                _selectedIndex = value;
                NotifyPropertyChanged("SelectedIndex");
            }
        }

        public GHLPGoodsFilterModel()
        {
            // Must come before LoadData, which adds through the OptionsList getter and would meet
            // a null dictionary otherwise.
            _optionsList = new Dictionary<int, RadioButtonData>();
            LoadData();
            decimal? valueFrom = null;
            decimal? valueTo = null;
            // The settings call also returns range bounds through the out parameters, but this
            // model keeps only the selected key.
            SelectedIndex = UserSettings.GHLP.GetGoodsFilter(out valueFrom, out valueTo);
        }

        public void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        private void LoadData()
        {
            OptionsList.Add(0, new RadioButtonData("Не задан", true, 0));
            OptionsList.Add(1, new RadioButtonData("с отрицательным остатком", true, 0));
            OptionsList.Add(2, new RadioButtonData("с неотрицательным остатком", true, 0));
            OptionsList.Add(3, new RadioButtonData("в диапазоне", true, 0));
        }
    }
}
