/*
 * Holds the radio options for choosing which document, if any, mark codes are loaded from,
 * together with the selected option index. Four options are keyed 0 to 3, and the last two are
 * enabled only when IsValidZentemexVersion("1.47") is true. When that check fails, the
 * SelectedIndex setter turns any index above 1 into 0.
 */
using System.Collections.Generic;
using System.ComponentModel;
using DraneRex.Controls;
using DraneRex.Droid;

namespace DraneRex.MARK
{

    public class MARKIsByDocModel: INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        #region Відомі Datasource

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
                // Replacing the dictionary raises a notification. The constructor writes the field
                // directly, so none is raised at construction.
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
                // Setting the same index again returns without notifying.
                if(value == _selectedIndex)
                   return;
                if (value > 3)
                    _selectedIndex = 0;
                // For example, asking for 2 when the version check fails stores 0 and still raises
                // SelectedIndex.
                if(!_model.IsValidZentemexVersion("1.47") && value > 1)
                    _selectedIndex = 0;
                else
                   _selectedIndex = value;

                this.NotifyPropertyChanged("SelectedIndex");
            }
        }
        
        #endregion

        MainModel _model;
        #region Constructors

        public MARKIsByDocModel(MainModel model)
        {
            // _model and the empty dictionary must exist before LoadData, which reads the version
            // through _model and adds to OptionsList.
            this._model = model;
            this._optionsList = new Dictionary<int, RadioButtonData>();
            this.SelectedIndex = 0;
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
        /// Uses Dictionary.Add, so a second call on the same dictionary throws on the duplicate
        /// keys.
        /// </summary>
        private void LoadData()
        {
            this.OptionsList.Add(0, new RadioButtonData("без документа - основания", true, MainActivity.BaseControl.MinSizeButton));
            this.OptionsList.Add(1, new RadioButtonData("загружать коды КИЗ из накладной поставщика", true, MainActivity.BaseControl.MinSizeButton));
            this.OptionsList.Add(2, new RadioButtonData("загружать коды КИЗ из накладной на перемещение", _model.IsValidZentemexVersion("1.47"), MainActivity.BaseControl.MinSizeButton));
            this.OptionsList.Add(3, new RadioButtonData("загружать коды КИЗ из УПД на приход", _model.IsValidZentemexVersion("1.47"), MainActivity.BaseControl.MinSizeButton));
        }

        #endregion

    }

}
