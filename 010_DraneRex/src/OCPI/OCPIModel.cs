using System;
using System.ComponentModel;
using System.Collections.Generic;

using DraneRex.Droid;
using DraneRex.Core;
using DraneRex.Controls;
using DraneRex.Objects;

using ScannerHT380KLib;
using DraneRex.JSONRepository;

namespace DraneRex.OCPI
{

    public partial class OCPIContinueModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        public void OnPropertyChanged(string prop = "")
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(prop));
        }

        MainModel MainModel => _model.MainModel;

        public string NameStore
        {
            get { return _model.ProcData.LocName; }
        }

        public string BDAndUser
        {
            get { return _model.ProcData.BDAndUser; }
        }

        public string ProcTime
        {
            get { return _model.ProcData.ProcTime; }
        }

        public string SendTimeStr
        {
            get { return ServiceFunc.DateTimeToStrShort(_model.ProcData.SendTime); }
        }

        /// <summary>
        /// An unset supply date gives an empty string, which is shown as "Не задано".
        /// </summary>
        public string DeliveryTimeStr
        {
            get
            {
                string result = _model.ProcData.SupplyDateTimeStrShort;
                if (String.IsNullOrEmpty(result))
                {
                    result = "Не задано";
                }
                return result;
            }
        }


        public bool IsEnded
        {
            get { return _model.ProcData.IsEnded; }
        }

        public bool IsSended
        {
            get { return _model.ProcData.IsSended; }
        }


        public string HeaderText
        {
            get { return "Приступить к комплектации заказа" + "\r\n" + _model.ProcData.DocID; }
        }

        public string ClientName
        {
            get { return _model.ProcData.ClientName; }
        }


        public OCPIModel OCPIModel
        {
            get { return _model; }
        }

        public Xamarin.Forms.Color EndDateColor
        {
            get { return _model.ProcData.IsCanceled ? Xamarin.Forms.Color.Maroon : BaseControl.TextColor; }
        }

        public OCPIContinueModel(OCPIModel model)
        {
            _model = model;
        }

        public void Refresh()
        {
            // EndTimeStr is not a member of this class, so bindings to it only refresh when they
            // resolve it elsewhere.
            OnPropertyChanged("EndTimeStr");
            OnPropertyChanged("SendTimeStr");
            OnPropertyChanged("IsEnded");
            OnPropertyChanged("IsSended");
        }
    }

    public partial class OCPIAddModel : INotifyPropertyChanged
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
                if (value == _selectedIndex)
                {
                    return;
                }
                _selectedIndex = value;
                NotifyPropertyChanged("SelectedIndex");
            }
        }

        /// <summary>
        /// Index 0 maps to "OC"; any other index, including the initial -1, reads as "SO".
        /// Likewise, any name other than "OC" selects 1.
        /// </summary>
        public string DocTypeName
        {
            get
            {
                if (_selectedIndex == 0)
                {
                    return "OC";
                }
                else
                {
                    return "SO";
                }
            }
            set
            {
                if (value == "OC")
                {
                    SelectedIndex = 0;
                }
                else
                {
                    SelectedIndex = 1;
                }
            }
        }

        public OCPIAddModel()
        {
            _optionsList = new Dictionary<int, RadioButtonData>();
            // -1 leaves no option selected until DocTypeName or SelectedIndex is set.
            _selectedIndex = -1;
            LoadData();
        }

        public void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Keys match SelectedIndex values and the mapping in DocTypeName.
        /// </summary>
        private void LoadData()
        {

            OptionsList.Add(0, new RadioButtonData("заказ от клиента", true, 0));
            OptionsList.Add(1, new RadioButtonData("складское требование", true, 0));
        }

    }

    public partial class OCPISortFieldsModel : INotifyPropertyChanged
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
                if (value == _selectedIndex)
                {
                    return;
                }
                _selectedIndex = value;
                NotifyPropertyChanged("SelectedIndex");
            }
        }

        public OCPISortFieldsModel()
        {
            _optionsList = new Dictionary<int, RadioButtonData>();
            // Ascending sort, index 0, is preselected.
            _selectedIndex = 0;
            LoadData();
        }

        public void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        private void LoadData()
        {

            OptionsList.Add(0, new RadioButtonData("по возрастанию", true, MainActivity.BaseControl.MinSizeButton));
            OptionsList.Add(1, new RadioButtonData("по убыванию", true, MainActivity.BaseControl.MinSizeButton));
        }
    }
}
