/*
 * Radio-button option model for the PORD settings screen: three options keyed 0 to 2 are loaded at
 * construction, and SelectedIndex holds the chosen key. SelectedIndex starts at -1, with no option
 * chosen, and raises PropertyChanged only when the value actually changes.
 */
using System.Collections.Generic;
using DraneRex.Controls;
using DraneRex.Droid;
using System.ComponentModel;

namespace DraneRex.PORD
{
    public partial class PORDSettingsModel : INotifyPropertyChanged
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
                // Replacing the whole dictionary notifies even if the same instance is assigned.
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
                if (value == this._selectedIndex)
                {
                    return;
                }
                this._selectedIndex = value;
                NotifyPropertyChanged("SelectedIndex");                
            }
        }
		#endregion

		#region Constructors
		public PORDSettingsModel()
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
            BaseControl constRef = MainActivity.BaseControl;
            // Texts come from ORDERFORWARDING1 to ORDERFORWARDING3 and button size from
            // MainActivity.BaseControl.MinSizeButton, so that BaseControl has to be available
            // before this model is built.
            this.OptionsList.Add(0, new RadioButtonData(ORDERFORWARDING1, true, constRef.MinSizeButton));
            this.OptionsList.Add(1, new RadioButtonData(ORDERFORWARDING2, true, constRef.MinSizeButton));
            this.OptionsList.Add(2, new RadioButtonData(ORDERFORWARDING3, true, constRef.MinSizeButton));
        }
        #endregion

    }
}
