/*
 * Display side of a SM_PROC_INFO row. It provides a current flag that toggles the background
 * color, time strings that show DateTime.MinValue as blank, check and select flags that raise
 * change notifications, and a document icon chosen by ProcType.
 */
using System;
using System.ComponentModel;
using Xamarin.Forms;
using DraneRex.Controls;
using DraneRex.Core;

namespace DraneRex.Objects
{

    /// <summary>
    /// Класс для работы с таблицей SM_PROC_INFO
    /// </summary>
    public partial class Sm_PROCInfo: INotifyPropertyChanged
    {
        public Color BackColor
		{
			get 
			{
                // Current rows take the background color, others the edit color.
                return _isCurrent ? Controls.BaseControl.BackGroundColor : Controls.BaseControl.EditColor; 
			}
		}

        bool _isCurrent = false;

        public bool IsCurrent
        {
            get { return _isCurrent; }
        }

        /// <summary>
        /// Toggles rather than sets, so two calls restore the state. Only BackColor is notified;
        /// IsCurrent is not.
        /// </summary>
        public void  ChangeCurrent()
        {
            _isCurrent = !_isCurrent;
            this.OnPropertyChanged("BackColor");
        }

        private string TimeStr(DateTime time)
        {
            // DateTime.MinValue stands for an unset time and yields an empty string.
            if (time != DateTime.MinValue)
                return ServiceFunc.DateTimeToStr(time);
            else
                return string.Empty;
        }

        public string StartTimeStr
        {
            get
            {
                string s = this.TimeStr(this.StartTime);
                if (!string.IsNullOrEmpty(s))
                    return s;
                else
                    return string.Empty;
            }
        }

        public string EndTimeStr
        {
            get
            {
                string s = this.TimeStr(this.EndTime);
                if (!string.IsNullOrEmpty(s))
                    return s;
                else
                    return string.Empty;
            }
        }

        public string SendTimeStr
        {
            get
            {
                string s = this.TimeStr(this.SendTime);
                if (!string.IsNullOrEmpty(s))
                    return s;
                else
                    return string.Empty;
            }
        }

        public bool IsShowCheck
        {
            get
            {
                return this._isShowCheck;
            }
            set
            {
                // Hiding the check also clears the selection, which raises IsSelect through that
                // setter.
                this._isShowCheck = value;
                if (!_isShowCheck)
                    IsSelect = false;
                if (PropertyChanged != null)
                    this.OnPropertyChanged("IsShowCheck");
            }
        }


        public bool IsSelect
        {
            get
            {
                return this._isSelect;
            }
            set
            {
                this._isSelect = value;
                if (PropertyChanged != null)
                    this.OnPropertyChanged("IsSelect");
            }
        }

		#region INotifyPropertyChanged Member

        /// <summary>
        /// An empty name, the default, tells listeners that all properties may have changed.
        /// </summary>
        public void OnPropertyChanged(string prop = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(prop));
        }

        public event PropertyChangedEventHandler PropertyChanged;
		#endregion

        public ImageSource DocImage
        {
            get
            {
                // Four process types map to image file names through ImageSource's implicit
                // conversion from string. Any other type gives null and so no image.
                if (this.ProcType == "ORCV")
                    return "doc_OR.png";
                else if (this.ProcType == "IWFR")
                    return "doc_IW.png";
                else if (this.ProcType == "ORSH")
                    return "doc_OC.png";
                else if (this.ProcType == "IWTO")
                    return "doc_SO.png";

                return null;
            }
        }
    }

}
