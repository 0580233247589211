/*
 * Two-option selection model for adding an SWPI document, keyed 0 and 1, with DocTypeName mapping
 * between the selected key and a type code. SelectedIndex starts at -1 and raises PropertyChanged
 * only on a real change.
 */
using System.Collections.Generic;
using System.ComponentModel;
using DraneRex.Controls;

namespace DraneRex.SWPI
{
    public partial class SWPIAddModel : INotifyPropertyChanged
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
        public string DocTypeName
        {
            get
            {
                // Any index other than 0, including the initial -1, reads as "SO".
                if (this._selectedIndex == 0)
                    return "OC";
                else
                    return "SO";
            }
            set
            {
                // Any value other than "OC" selects index 1. The change goes through
                // SelectedIndex, so PropertyChanged is raised for SelectedIndex, not for
                // DocTypeName.
                if (value == "OC")
                    this.SelectedIndex = 0;
                else
                    this.SelectedIndex = 1;
            }
        }
        #endregion

        #region Constructors
        public SWPIAddModel()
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
            // The size argument is 0 here, where the PORD and sort models pass MinSizeButton.
            this.OptionsList.Add(0, new RadioButtonData("заказ от клиента", true, 0));
            this.OptionsList.Add(1, new RadioButtonData("складское требование", true, 0));
        }
        #endregion

    }
}
