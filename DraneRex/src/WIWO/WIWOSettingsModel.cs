/*
 * Load-mode selector for WIWO jobs with six radio options keyed 0 to 5. LoadBase translates
 * between the selected key and SmJobBase values. SelectedIndex starts at -1 and notifies only when
 * it actually changes.
 */
using System.Collections.Generic;
using System.ComponentModel;
using DraneRex.Controls;
using DraneRex.Objects;

namespace DraneRex.WIWO
{
    public partial class WIWOSettingsModel : INotifyPropertyChanged
    {
        #region Notify events
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Public properties
        public Dictionary<int, RadioButtonData> OptionsList
        { 
            get
            {
                return this._optionsList;
            }
            set
            {
                this._optionsList = value;
                NotifyPropertyChanged("OptionsList");
            }
        }
        public int SelectedIndex
        {
            get
            {
                return this._selectedIndex;
            }
            set
            {
                if (value != this._selectedIndex)
                {
                    this._selectedIndex = value;
                    NotifyPropertyChanged("SelectedIndex");
                }
            }
        }
        public SmJobBase LoadBase
        {
            get
            {
                // Keys follow the LoadData order. -1 or any unknown key falls back to
                // SmJobBase.All, so the initial -1 reads as All even though no option is selected.
                switch (this._selectedIndex)
                {
                    case 0: return SmJobBase.All;
                    case 1: return SmJobBase.ByClassifs;
                    case 2: return SmJobBase.ByMatrixClassifs;
                    case 3: return SmJobBase.ByInventoryZones;
                    case 4: return SmJobBase.ByPGUnits;
                    case 5: return SmJobBase.OnLine;
                    default:
                        return SmJobBase.All;
                }
            }
            set
            {                
                // Setting goes through SelectedIndex, so a change raises PropertyChanged for
                // SelectedIndex but not for LoadBase; any unlisted value selects index 0.
                switch (value)
                {
                    case SmJobBase.All: this.SelectedIndex = 0; break;
                    case SmJobBase.ByClassifs: this.SelectedIndex = 1; break;
                    case SmJobBase.ByMatrixClassifs: this.SelectedIndex = 2; break;
                    case SmJobBase.ByInventoryZones: this.SelectedIndex = 3; break;
                    case SmJobBase.ByPGUnits: this.SelectedIndex = 4; break;
                    case SmJobBase.OnLine: this.SelectedIndex = 5; break;
                    default: this.SelectedIndex = 0; break;
                }
            }
        }
        #endregion

        #region Constructors
        public WIWOSettingsModel()
        {
            this._optionsList = new Dictionary<int, RadioButtonData>();
            this._selectedIndex = -1;
            this.LoadData();
        }
        #endregion

        #region Public & Private methods

        public void NotifyPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private void LoadData()
        {
            // These keys have to match the switch cases in LoadBase. Reordering the options
            // without updating both switches would map a selection to a different SmJobBase.
            this.OptionsList.Add(0, new RadioButtonData("Загружать все товары", true, 0));
            this.OptionsList.Add(1, new RadioButtonData("по группам товаров", true, 0));
            this.OptionsList.Add(2, new RadioButtonData("по номенклатурам", true, 0));
            this.OptionsList.Add(3, new RadioButtonData("по зонам инвентаризации", true, 0));
            this.OptionsList.Add(4, new RadioButtonData("по элементам планограммы", true, 0));
            this.OptionsList.Add(5, new RadioButtonData("загрузка в ходе работы", true, 0));
        }
        #endregion
    }
}
