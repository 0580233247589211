/*
 * Holds the choice of how goods are loaded for a count session as a list of radio-button options,
 * bound through property change events. The constructor fills six options keyed 0 to 5 and leaves
 * the index at -1. SelectedIndex stores the chosen key. LoadBase translates between that index and
 * SmJobBase in both directions, so setting LoadBase goes through SelectedIndex and its
 * notification. Reading LoadBase before any selection yields All.
 */
using System.Collections.Generic;
using System.ComponentModel;
using DraneRex.Controls;
using DraneRex.Core;
using DraneRex.Droid;
using DraneRex.Objects;

namespace DraneRex.MARK
{
    /// <summary>
    /// Choice of the goods load base for a count session.
    /// </summary>
    public class MARKSettingsModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        #region Відомі Datasource

        /// <summary>
        /// Keys are the option indices that SelectedIndex and LoadBase use; LoadData fills the
        /// dictionary once.
        /// </summary>
        Dictionary<int, RadioButtonData> _optionsList;
        /// <summary>Список пунктов выбора </summary>
        public Dictionary<int, RadioButtonData> OptionsList
        {
            get
            {
                return this._optionsList;
            }
            set
            {
                this._optionsList = value;
                // Only replacing the whole dictionary notifies the view. Adding entries, as
                // LoadData does, raises nothing, but that happens in the constructor before any
                // handler can attach.
                this.NotifyPropertyChanged("OptionsList");
            }
        }
        #endregion
        #region Private Field

        int _selectedIndex;
        /// <summary>Индекс выбранного пункта </summary>
        public int SelectedIndex
        {
            get 
            {
                return _selectedIndex;
            }
            set
            {
                // An equal value returns before notifying, so repeating a selection sends no
                // event. There is no range check: any int is stored, and LoadBase maps unknown
                // values to All.
                if(value == _selectedIndex)
                   return;
                _selectedIndex = value;

                this.NotifyPropertyChanged("SelectedIndex");
            }
        }
        
        #endregion

        #region Constructors

        public MARKSettingsModel()
        {
            this._optionsList = new Dictionary<int, RadioButtonData>();
            // -1 means nothing chosen yet, so the first assignment of 0 still notifies, and
            // LoadBase reads it as All.
            this._selectedIndex = -1;
            this.LoadData();
        }
        #endregion

        #region Public Methods

        public void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
        #region Private Methods
        /// <summary>
        /// Keys must match the index mapping in LoadBase: 0 All, 1 groups, 2 nomenclatures, 3
        /// zones, 4 planogram, 5 on-line loading.
        /// </summary>
        private void LoadData()
        {
            // All six options are passed true and so are enabled, with no server version check.
            this.OptionsList.Add(0, new RadioButtonData("Загружать все товары", true, 0));
            this.OptionsList.Add(1, new RadioButtonData("по группам товаров", true, 0));
            this.OptionsList.Add(2, new RadioButtonData("по номенклатурам", true, 0));
            this.OptionsList.Add(3, new RadioButtonData("по зонам инвентаризации", true, 0));
            this.OptionsList.Add(4, new RadioButtonData("по элементам планограммы", true, 0));
            this.OptionsList.Add(5, new RadioButtonData("загрузка в ходе работы", true, 0));
        }

        #endregion

        #region Public POroperties

        #region Model

        /// <summary>
        /// Keep this mapping in step with the options in LoadData. Out-of-range indices and
        /// unlisted enum values fall back to All or 0.
        /// </summary>
        public SmJobBase LoadBase
        {
            get
            {
                if (_selectedIndex == 0)
                    return SmJobBase.All;
                if (_selectedIndex == 1)
                    return SmJobBase.ByClassifs;
                if (_selectedIndex == 2)
                    return SmJobBase.ByMatrixClassifs;
                if (_selectedIndex == 3)
                    return SmJobBase.ByInventoryZones;
                if (_selectedIndex == 4)
                    return SmJobBase.ByPGUnits;
                if (_selectedIndex == 5)
                    return SmJobBase.OnLine;
                // Covers -1 before any selection and any index beyond 5.
                return SmJobBase.All;
            }
            set
            {
                switch (value)
                {
                    // Each case assigns through SelectedIndex, so setting the base already in
                    // effect raises no event; for example, OnLine selects 5.
                    case SmJobBase.All: SelectedIndex = 0; break;
                    case SmJobBase.ByClassifs: SelectedIndex = 1; break;
                    case SmJobBase.ByMatrixClassifs: SelectedIndex = 2; break;
                    case SmJobBase.ByInventoryZones: SelectedIndex = 3; break;
                    case SmJobBase.ByPGUnits: SelectedIndex = 4; break;
                    case SmJobBase.OnLine: SelectedIndex = 5; break;
                    // Values with no option here, such as ByDocsCQ, select index 0, so they read
                    // back as All.
                    default: SelectedIndex = 0; break;
                }
            }
        }

        #endregion

        #endregion
    }
}
