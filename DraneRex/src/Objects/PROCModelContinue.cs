/*
 * Presents one job (ProcData) on the screen for continuing work, with the owning PROCModel. When
 * no job is given, the captions fall back to the main model's values or to fixed placeholder text,
 * and the state flags read false. All values are computed on each read. Refresh raises change
 * events so bound views read the job's time and state again after it changes.
 */
using DraneRex.Controls;
using DraneRex.Core;
using DraneRex.Droid;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace DraneRex.Objects
{
    public partial class PROCModelContinue : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        public void OnPropertyChanged([CallerMemberName] string prop = "")
        { PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(prop)); }

        /// <summary>
        /// Read through PROCModel each time, so it follows whatever main model PROCModel holds.
        /// </summary>
        private MainModel MainModel
        {
            get { return PROCModel.MainModel; }
        }
        public string BDAndUser
        {
            get
            {
                if (ProcData != null) return ProcData.BDAndUser;
                return MainModel.BDAndUser;
            }
        }
        public string NameStore
        {
            get
            {
                if (ProcData != null) return ProcData.LocName;
                return MainModel.NameStore;
            }
        }

        /// <summary>
        /// Without a job the time caption reads "Не начато".
        /// </summary>
        public string ProcTime
        { get {
                if (ProcData != null)
                    return ProcData.ProcTime;
                return "Не начато";
            }
        }

        public string SendTimeStr
        { get
            {
                if (ProcData != null)
                    return ServiceFunc.DateTimeToStrShort(ProcData.SendTime);
                return "Не отослано";
            }
        }

        /// <summary>
        /// These flags are false when there is no job, so the views treat a missing job as not
        /// started, not ended and not sent.
        /// </summary>
        public bool IsEnded
        {
            get { return (ProcData != null && ProcData.IsEnded); }
        }
        public bool IsSended
        {
            get { return (ProcData != null && ProcData.IsSended); }
        }
        public bool IsStarted
        {
            get { return (ProcData != null && ProcData.IsStarted); }
        }
        public string BaseHeader
        {
            get { return ProcData.GetBasesHeader(); }
        }
        public List<ListItem> BasesList
        {
            get { return ProcData.GetBasesList(); }
        }

        /// <summary>
        /// Uses the main colour once the job has started and the disabled-button colour before
        /// that.
        /// </summary>
        public virtual Color ColorInfo
        {
            get
            {
                if (IsStarted)
                {
                    return BaseControl.MainColor;
                }

                return BaseControl.BtDisableColor;
            }
        }

        public PROCModelContinue(PROCModel model, Smt_Job job)
        {
            PROCModel = model;
            ProcData = job; 
        }

        /// <summary>
        /// Only raises events. Bound views then call the getters again, which read the job's
        /// current values.
        /// </summary>
        public virtual void Refresh()
        {
            OnPropertyChanged("ProcTime");
            OnPropertyChanged("EndTimeStr");
            OnPropertyChanged("SendTimeStr");
            OnPropertyChanged("IsStarted");
            OnPropertyChanged("IsEnded");
            OnPropertyChanged("IsSended");
            OnPropertyChanged("IsNew");
        }
    }
}
