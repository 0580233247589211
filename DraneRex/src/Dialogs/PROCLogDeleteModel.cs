/*
 * Four dialog view models build a set of radio-button choices keyed from 0 upward, plus a default
 * SelectedIndex for a view to bind to. Three of them pick what to offer from their arguments:
 * PROCLogDeleteModel from log rows, PROCOldSendDlgModel and PROCOldDeleteDlgModel from jobs. Each
 * constructor sets _selectedIndex to -1 and then calls LoadData. LoadData enables only the options
 * that can apply, sets the narrowest enabled choice as the default, then adds the captions with
 * button sizes from MainActivity.BaseControl. NewProcFromOldDlgModel always offers the same two
 * choices.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Java.Lang;
using Newtonsoft.Json;

using DraneRex.Core;
using DraneRex.Objects;
using DraneRex.Droid;

namespace DraneRex.Dialogs
{
    public partial class PROCLogDeleteModel : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Raised only through NotifyPropertyChanged; it stays null until a view subscribes, so
        /// changes made inside the constructors reach no handler.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Keys are the values SelectedIndex takes. LoadData fills the existing dictionary through
        /// this getter, which raises nothing; only assigning a new dictionary notifies the view.
        /// </summary>
        public Dictionary<int, Controls.RadioButtonData> OptionsList
        {
            get { return _optionsList; }
            set
            {
                _optionsList = value;
                NotifyPropertyChanged("OptionsList");
            }
        }

        /// <summary>
        /// -1 means no choice has been made; LoadData checks for it before picking each fallback.
        /// </summary>
        public int SelectedIndex
        {
            get { return _selectedIndex; }
            set
            {
                // Assigning the current value again returns early, so no change event is raised
                // for it.
                if (value == _selectedIndex) return;
                _selectedIndex = value;
                NotifyPropertyChanged("SelectedIndex");
            }
        }

        /// <summary>
        /// Current and Selected may be null; their options are then disabled.
        /// </summary>
        public PROCLogDeleteModel(PROCLogRow current, IEnumerable<PROCLogRow> selected)
        {
            // Both are stored before LoadData runs, because LoadData reads them to enable options
            // and build captions.
            Current = current;
            Selected = selected;
            _optionsList = new Dictionary<int, Controls.RadioButtonData>();
            _selectedIndex = -1;
            LoadData();
        }

        public void NotifyPropertyChanged(string propertyName)
        {
            // The null-conditional call skips the event when no handler is attached, as during
            // construction.
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        private void LoadData()
        {
            // The default choice goes to the narrowest option that is possible: current row, then
            // the selected rows, then all rows.
            _selectedIndex = -1;
            bool canDelCurrent = Current != null;
            string caption = "Удалить текущую запись";
            // Count() walks Selected once; a null Selected counts as 0 rows.
            int selCount = Selected != null ? Selected.Count() : 0;
            if (canDelCurrent)
            {
                caption += " от " + Current.DateTimeOutStr;
                // Set through the property so the binding hears about the default choice.
                SelectedIndex = 0;
            }

            // With no current row and 3 selected rows, the caption ends in "(3 шт.)" and index 1
            // becomes the default.
            bool canDelSelected = Selected != null && selCount > 0;
            string captionSelected = "Удалить выделенные записи";
            if (canDelSelected)
            {
                captionSelected += " (" + selCount.ToString() + " шт.)";
                // Index 1 is taken only when the current row did not already claim index 0.
                if (_selectedIndex == -1) SelectedIndex = 1;
            }

            // With Current null and Selected null or empty, only "delete all" remains, so index 2
            // is chosen.
            if (_selectedIndex == -1) SelectedIndex = 2;

            // MinSizeButton from the shared base control sets the size of every option button in
            // this dialog.
            var ctrl = MainActivity.BaseControl;
            // Keys 0, 1 and 2 match the index values chosen above; a false flag shows that option
            // disabled.
            OptionsList.Add(0, new Controls.RadioButtonData(caption, canDelCurrent, ctrl.MinSizeButton));
            OptionsList.Add(1, new Controls.RadioButtonData(captionSelected, canDelSelected, ctrl.MinSizeButton));
            // "Delete all" is always enabled, so there is always an option to select.
            OptionsList.Add(2, new Controls.RadioButtonData("Удалить все записи", true, ctrl.MinSizeButton));
        }
    }

    public partial class PROCOldSendDlgModel : System.ComponentModel.INotifyPropertyChanged
    {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public Dictionary<int, Controls.RadioButtonData> OptionsList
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
                if (value == _selectedIndex) return;
                _selectedIndex = value;
                NotifyPropertyChanged("SelectedIndex");
            }
        }

        /// <summary>
        /// Only MainModel is kept; current and allRows are used only to build the options.
        /// </summary>
        public PROCOldSendDlgModel(MainModel model, Smt_Job current, IEnumerable<Smt_Job> allRows )
        {
            MainModel = model;
            _optionsList = new Dictionary<int, Controls.RadioButtonData>();
            _selectedIndex = -1;
            LoadData(current, allRows);
        }


        public void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Returns null, not an empty sequence, when allJobs is null.
        /// </summary>
        public IEnumerable<Smt_Job> GetNotSendedJobs(IEnumerable<Smt_Job> allJobs)
        {
            // Keeps allJobs and returns a filtered view of it rather than a copy, so later changes
            // to allJobs show through.
            if (allJobs != null)
            {
                // Deferred query; each Count() runs the filter again over allJobs.
                return allJobs.Where(x => !x.IsSended);
            }
            return null;
        }

        /// <summary>
        /// With no current job and 2 unsent jobs out of 4, the caption reads "(2 шт.)" and index 1
        /// is selected.
        /// </summary>
        private void LoadData(Smt_Job current, IEnumerable<Smt_Job> allRows)
        {
            _selectedIndex = -1;

            bool canSendCurrent = current != null;
            string caption = "Отослать текущую запись";
            if (canSendCurrent)
            {
                // The current job's number and start time go into the caption, and index 0 becomes
                // the default.
                caption += string.Format(" № {0} от {1}", current.JobID, ServiceFunc.DateTimeToStr(current.StartTime));
                SelectedIndex = 0;
            }

            var notSendedJobs = GetNotSendedJobs(allRows);
            int allRowsCount = 0;
            // The count is taken only when there is a sequence; a null allRows leaves it at 0 and
            // disables "send all".
            if (notSendedJobs != null)
                allRowsCount = notSendedJobs.Count();
            bool canSendAll = notSendedJobs != null && allRowsCount > 0;
            string captionAll = "Отослать все непереданные данные";
            if (canSendAll)
            {
                captionAll += " (" + allRowsCount.ToString() + " шт.)";
                if (_selectedIndex == -1) SelectedIndex = 1;
            }

            // With no current job and nothing unsent, index 1 is still selected even though that
            // option is disabled.
            if (_selectedIndex == -1) SelectedIndex = 1;


            var ctrl = MainActivity.BaseControl;
            // Only two options exist here, so SelectedIndex ends as 0 or 1.
            OptionsList.Add(0, new Controls.RadioButtonData(caption, canSendCurrent, ctrl.MinSizeButton));
            OptionsList.Add(1, new Controls.RadioButtonData(captionAll, canSendAll, ctrl.MinSizeButton));
        }

    }


    public partial class PROCOldDeleteDlgModel : System.ComponentModel.INotifyPropertyChanged
    {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public Dictionary<int, Controls.RadioButtonData> OptionsList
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
                if (value == _selectedIndex) return;
                _selectedIndex = value;
                NotifyPropertyChanged("SelectedIndex");
            }
        }

        /// <summary>
        /// Same pattern as the send dialog, with a third option that deletes every job.
        /// </summary>
        public PROCOldDeleteDlgModel(MainModel model, Smt_Job current, IEnumerable<Smt_Job> allRows)
        {
            MainModel = model;
            _optionsList = new Dictionary<int, Controls.RadioButtonData>();
            _selectedIndex = -1;
            LoadData(current, allRows);
        }

        public void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Returns null for a null argument; otherwise a deferred filter of the jobs already sent.
        /// </summary>
        public IEnumerable<Smt_Job> GetSendedJobs(IEnumerable<Smt_Job> allJobs)
        {
            if (allJobs != null)
            {
                return allJobs.Where(x => x.IsSended);
            }
            return null;
        }

        /// <summary>
        /// With no current job, 5 jobs and 3 of them sent, index 1 is selected; the captions end in
        /// "(3 шт.)" and "(5 шт.)".
        /// </summary>
        private void LoadData(Smt_Job current, IEnumerable<Smt_Job> allRows)
        {
            _selectedIndex = -1;

            bool canDelCurrent = current != null;
            string caption = "Удалить текущую запись";
            if (canDelCurrent)
            {
                // Index 0 wins whenever there is a current job, even if some jobs have been sent.
                caption += string.Format(" № {0} от {1}", current.JobID, ServiceFunc.DateTimeToStr(current.StartTime));
                SelectedIndex = 0;
            }

            var sendedJobs = GetSendedJobs(allRows);
            int sendedCount = 0;
            if (sendedJobs != null)
                sendedCount = sendedJobs.Count();
            // Both the null check and a positive count are needed before deleting sent jobs is
            // offered.
            bool canDelSended = sendedJobs != null && sendedCount > 0;
            string captionSended = "Удалить все переданные данные";
            if (canDelSended)
            {
                captionSended += " (" + sendedCount.ToString() + " шт.)";
                if(_selectedIndex == -1) SelectedIndex = 1;
            }


            // allRows is counted with no null check, unlike GetSendedJobs.
            int rowsCount = allRows.Count();
            // rowsCount counts every job, sent or not, for the "delete all" caption.
            string captionAll = "Удалить все записи (" + rowsCount.ToString() + " шт.)";
            // Falls to "delete all" only when neither the current job nor any sent jobs exist.
            if (_selectedIndex == -1) SelectedIndex = 2;

            var ctrl = MainActivity.BaseControl;
            OptionsList.Add(0, new Controls.RadioButtonData(caption, canDelCurrent, ctrl.MinSizeButton));
            OptionsList.Add(1, new Controls.RadioButtonData(captionSended, canDelSended, ctrl.MinSizeButton));
            // The third option's enabled flag is always true.
            OptionsList.Add(2, new Controls.RadioButtonData(captionAll, true, ctrl.MinSizeButton));
        }
    }








    public partial class NewProcFromOldDlgModel : System.ComponentModel.INotifyPropertyChanged
    {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public Dictionary<int, Controls.RadioButtonData> OptionsList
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
                if (value == _selectedIndex) return;
                _selectedIndex = value;
                NotifyPropertyChanged("SelectedIndex");
            }
        }

        /// <summary>
        /// caption names the process that leads option 0; lastDate and isStrictList only change
        /// that option's text.
        /// </summary>
        public NewProcFromOldDlgModel(string caption, DateTime lastDate, bool isStrictList)
        {
            _optionsList = new Dictionary<int, Controls.RadioButtonData>();
            _selectedIndex = -1;
            LoadData(caption, lastDate, isStrictList);
        }

        public void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Unlike the other models, both options are always enabled and the default choice does not
        /// depend on the data.
        /// </summary>
        private void LoadData(string caption, DateTime lastDate, bool isStrictList)
        {
            _selectedIndex = -1;

            // "\n\r" puts the strict-list note on a line of its own.
            string fromString = string.Format("{0} на основании ранее принятых данных от {1}", caption, ServiceFunc.DateTimeToStr(lastDate));
            if (isStrictList) fromString += "\n\r(строгий список)";
            // The second caption is fixed text that warns earlier processes will be deleted.
            string toString = "Удалить ранее принятые данные о товарах и выбрать новые (ранее созданные процессы будут удалены)";
            // Always true here, so index 1 (discard old data and choose anew) is the default.
            if (_selectedIndex == -1) SelectedIndex = 1;
            var ctrl = MainActivity.BaseControl;
            // Both captions are long, so the buttons get twice the minimum height.
            OptionsList.Add(0, new Controls.RadioButtonData(fromString, true, ctrl.MinSizeButton * 2));
            // Key 1 matches the default SelectedIndex set above.
            OptionsList.Add(1, new Controls.RadioButtonData(toString, true, ctrl.MinSizeButton * 2));
        }
    }
}
