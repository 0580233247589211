/*
 * Sort-direction selector for SWPI lists with two options, keyed 0 for ascending and 1 for
 * descending. Unlike the other option models, SelectedIndex starts at 0, so ascending is chosen
 * from the start. Setting the same value again raises no notification.
 */
using System.Collections.Generic;
using System.ComponentModel;
using DraneRex.Controls;
using DraneRex.Droid;

namespace DraneRex.SWPI
{
    public partial class SWPISortFieldsModel : INotifyPropertyChanged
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
        #endregion

        #region Constructors
        public SWPISortFieldsModel()
        {
            this._optionsList = new Dictionary<int, RadioButtonData>();
            this._selectedIndex = 0;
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
            // Button size comes from MainActivity.BaseControl.MinSizeButton, so BaseControl has to
            // exist when this model is built.
            this.OptionsList.Add(0, new RadioButtonData("по возрастанию", true, MainActivity.BaseControl.MinSizeButton));
            this.OptionsList.Add(1, new RadioButtonData("по убыванию", true, MainActivity.BaseControl.MinSizeButton));
        }
        #endregion
    }
}
