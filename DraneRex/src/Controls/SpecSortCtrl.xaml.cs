/*
 * Shows the current sort choice for one process type and a position count, and lets the user pick
 * a new sort through a picker dialog. Setting ProcessType loads that type's saved sort into the
 * label, a new choice is saved back under the same type and announced through SortChanged.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraneRex.Core;
using DraneRex.Dialogs;

namespace DraneRex.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SpecSortCtrl : ContentView
    {
        ProcessTypes _processType = ProcessTypes.UNKNOWN;

        public string SortString => lSort.Text;
        /// <summary>
        /// Setting this replaces the displayed sort with the one saved for the new process type,
        /// keyed by the enum's integer value.
        /// </summary>
        public ProcessTypes ProcessType
        {
            get { return _processType; }
            set
            {
                _processType = value;
                lSort.Text = UserSettings.GetSpecSort(Convert.ToInt32(value));
            }
        }

        public int Positions
        {
            // Parses the count label's text, and an empty or null label reads as 0.
            get { return string.IsNullOrEmpty(lPosCountVal.Text) ? 0 : Convert.ToInt32(lPosCountVal.Text); }
            set { lPosCountVal.Text = value.ToString(); }
        }

        public event EventHandler<string> SortChanged;

        public SpecSortCtrl()
        {
            InitializeComponent();
        }
        void OnSort(object sender, EventArgs e)
        {
            var oldSort = lSort.Text;

            // The callback ignores an empty pick and one equal to the sort shown when the tap
            // happened, so SortChanged fires only for a real change.
            var pickerSpecSortDlg = new PickerSpecSortDlg((s, val) =>
            {
                if (!string.IsNullOrEmpty(val) && val != oldSort)
                {
                    lSort.Text = val;
                    UserSettings.SetSpecSort(val, Convert.ToInt32(ProcessType));
                    // Passes on the sender of the tap rather than this control.
                    if (SortChanged != null)
                        SortChanged(sender, val);
                }
            });
        }
    }
}
