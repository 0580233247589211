/*
 * Row model for one processing entry shown in a bound list. It holds the document identifiers, the
 * type and the start, end and send times, and exposes display values: times as text (blank when
 * unset), a background color from the current flag and an image chosen by ProcType. Changes are
 * raised for BackColor, IsShowCheck and IsSelect.
 */
using DraneRex.Controls;
using System.ComponentModel;
using Xamarin.Forms;

namespace DraneRex.Objects
{
    public partial class Sm_PROCInfo : INotifyPropertyChanged
    {
        private bool _isCurrent;
        private bool _isSelect;
        private bool _isShowCheck;
        public string GUID { get; set; }
        public string DocID { get; set; }
        public string DocType { get; set; }
        public System.DateTime StartTime { get; set; }
        public System.DateTime EndTime { get; set; }
        public System.DateTime SendTime { get; set; }
        public string ProcType { get; set; }
        public Color BackColor
        {
            get
            {
                // Entries not marked current use EditColor; the current one uses BackGroundColor.
                if (!_isCurrent)
                    return BaseControl.EditColor;

                else
                    return BaseControl.BackGroundColor;
            }
        }

        public bool IsCurrent
        {
            get
            {
                return _isCurrent;
            }
        }

        /// <summary>
        /// IsCurrent has no setter, so this toggle is the only way to change it. Only BackColor is
        /// announced, so bindings to IsCurrent are not refreshed.
        /// </summary>
        public void ChangeCurrent()
        {
            _isCurrent = !_isCurrent;
            OnPropertyChanged("BackColor");
        }

        private string TimeStr(System.DateTime time)
        {
            // DateTime.MinValue marks an unset time and prints as an empty string.
            if (time != System.DateTime.MinValue)
                return Core.ServiceFunc.DateTimeToStr(time);

            return string.Empty;
        }

        public string StartTimeStr
        {
            get
            {
                string str = TimeStr(this.StartTime);

                if (!string.IsNullOrEmpty(str))
                    return str;

                return string.Empty;
            }
        }

        public string EndTimeStr
        {
            get
            {
                string str = TimeStr(this.EndTime);

                if (!string.IsNullOrEmpty(str))
                    return str;

                return string.Empty;
            }
        }

        public string SendTimeStr
        {
            get
            {
                string str = TimeStr(this.SendTime);

                if (!string.IsNullOrEmpty(str))
                    return str;

                return string.Empty;
            }
        }

        public bool IsShowCheck
        {
            get
            {
                return _isShowCheck;
            }
            set
            {
                _isShowCheck = value;
                // Hiding the check box also clears IsSelect, which raises its own change before
                // IsShowCheck's.
                if (!_isShowCheck)
                {
                    IsSelect = false;
                }
                if(PropertyChanged != null)
                    OnPropertyChanged("IsShowCheck");
            }
        }

        public bool IsSelect
        {
            get
            {
                return _isSelect;
            }
            set
            {
                _isSelect = value;
                if(PropertyChanged!=null)
                    OnPropertyChanged("IsSelect");
            }
        }

        public void OnPropertyChanged(string prop = "")
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(prop));
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public ImageSource DocImage
        {
            get
            {
                // Each of the four ProcType codes maps to an image file through the
                // string-to-ImageSource conversion; any other value gives null, so no image is
                // shown.
                if (ProcType == "ORCV")
                    return "doc_OR.png";
                if (ProcType == "IWFR")
                    return "doc_IW.png";
                if (ProcType == "ORSH")
                    return "doc_OC.png";
                if (ProcType == "IWTO")
                    return "doc_SO.png";
                return null;
            }
        }
    }
}
