/*
 * Read-only view model for resuming an SWPI job. The display properties read through the wrapped
 * SWPIModel's ProcData on each access, so nothing is cached and ProcData has to be non-null
 * whenever a bound view reads them. Refresh announces only the values that change as the job
 * progresses: end and send times, the ended and sent flags, and processing time. Store name,
 * header, operator, destination and selection date are not re-announced.
 */
using System;
using System.ComponentModel;
using DraneRex.Core;
using DraneRex.Objects;
using Xamarin.Forms;

namespace DraneRex.SWPI
{
    public partial class SWPIContinueModel : INotifyPropertyChanged
    {
        #region Public properties
        private MainModel MainModel
        {
            get
            {
                return this._model.MainModel;
            }
        }
        public string NameStore
        {
            get 
            {
                return this._model.ProcData.LocName; 
            }
        }
        public string BDAndUser
        {
            get
            {
                return this._model.ProcData.BDAndUser;
            }
        }
        public string StartTimeStr
        {
            get
            {
                return ServiceFunc.DateTimeToStr(this._model.ProcData.StartTime);
            }
        }
        public string EndTimeStr
        {
            get
            {
                return ServiceFunc.DateTimeToStr(this._model.ProcData.EndTime);
            }
        }
        public string SendTimeStr
        {
            get
            {
                return ServiceFunc.DateTimeToStr(this._model.ProcData.SendTime);
            }
        }
        public string SelectDateTimeStr
        {
            get
            {
                return ServiceFunc.DateTimeToStrShort(this._model.ProcData.SelectDate);
            }
        }
        public string OpName
        {
            get
            {
                return this._model.ProcData.OpName;          
            }
        }
        public string LocNameTo
        {
            get
            {
                return this._model.ProcData.LocNameTo;
            }
        }
        public string ProcTime
        {
            get
            {
                return this._model.ProcData.ProcTime; 
            }
        }
        public bool IsEnded
        {
            get
            {
                return this._model.ProcData.IsEnded;
            }
        }
        public bool IsSended
        {
            get
            {
                return this._model.ProcData.IsSended;
            }
        }
        public string HeaderText
        {
            get
            {
                // The document ID goes on a second line after a CRLF break.
                return "Приступить к комплектации требования на отбор\r\n" + this._model.ProcData.DocID;
            }
        }
        public SWPIModel SWPIModel
        {
            get
            {
                return this._model;
            }
        }
        public bool IsOper
        {
            get
            {
                // Both null and empty names yield false.
                return !string.IsNullOrEmpty(this.OpName);
            }
        }
        public bool IsLocNameTo
        {
            get
            {
                return !string.IsNullOrEmpty(this.LocNameTo);
            }
        }
        public bool IsSelectDate
        {
            get
            {
                // DateTime.MinValue marks an unset selection date.
                return this._model.ProcData.SelectDate != DateTime.MinValue;
            }
        }
        #endregion

        #region Notify events
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// An empty name is the INotifyPropertyChanged convention for all properties having
        /// changed.
        /// </summary>
        public void OnPropertyChanged(string prop = "")
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(prop));
            }
        }
        #endregion

        #region Constructors
        public SWPIContinueModel(SWPIModel model)
        {
            this._model = model;
        }
        #endregion

        #region Public & Private methods
        /// <summary>
        /// Call after ProcData's end, send or state values change so bound views re-read them.
        /// </summary>
        public void Refresh()
        {
            OnPropertyChanged("EndTimeStr");
            OnPropertyChanged("SendTimeStr");
            OnPropertyChanged("IsEnded");
            OnPropertyChanged("IsSended");
            OnPropertyChanged("ProcTime");
        }
        #endregion
    }
}
