/*
 * Lists locations built from the given records and lets the user tap one, filter the rows by text
 * against name and/or ID, and confirm. _currentLoc tracks the tapped row, and its IsSelected flag
 * moves from the old row to the new one. Every refilter clears it. The page never navigates away
 * itself. Back calls the caller's handler with (null, null), and OK calls it with this page and
 * the chosen location.
 */
using DraneRex.Controls;
using DraneRex.Core;
using DraneRex.Objects;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.Dialogs
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelectLocationsListDlg : ContentPage
    {
        /// <summary>
        /// Kept so that each filter pass starts again from the full record list.
        /// </summary>
        List<LoginLocationRecord> _databaseLocs;
        EventHandler<Smt_Location> _onSelectHandler;
        /// <summary>
        /// The highlighted row, or null when nothing is chosen or after a refilter.
        /// </summary>
        Smt_Location _currentLoc;

        public ObservableCollection<Smt_Location> LocationsRows
        {
            // The "as" cast yields null if ItemsSource holds some other collection type.
            get { return this.LocationsView.ItemsSource as ObservableCollection<Smt_Location>; }
            set { this.LocationsView.ItemsSource = value; }
        }

        public SelectLocationsListDlg(List<LoginLocationRecord> databaseLocs, EventHandler<Smt_Location> onSelectHandler)
        {
            _databaseLocs = databaseLocs;
            _onSelectHandler = onSelectHandler;

            InitializeComponent();

            LocationsView.SeparatorColor = BaseControl.BackGroundColor;
            BodyStack.BackgroundColor = BaseControl.BtDisableColor;
            LocationsView.HasUnevenRows = false;

            var _locs = new List<Smt_Location>();
            foreach (LoginLocationRecord loc in _databaseLocs)
            {
                _locs.Add(new Smt_Location()
                {
                    ID = loc.LocationId,
                    Name = loc.LocationName
                }
                );
            }
            // Only the first fill is sorted by ascending ID; RefreshData keeps the record order of
            // _databaseLocs.
            _locs.Sort((a, b) => { return a.ID.CompareTo(b.ID); });
            this.LocationsRows = new ObservableCollection<Smt_Location>(_locs);
        }

        void OnBack(object sender, EventArgs e)
        {
            // A null sender and null location tell the caller that the user backed out.
            _onSelectHandler(null, null);
        }

        void OnOK(object sender, EventArgs e)
        {
            // Without a selection, a warning box is shown and the handler is not called, so the
            // page stays open.
            if (_currentLoc == null)
                MessageBox.Show("Не выбрано место хранения", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            else
                _onSelectHandler(this, _currentLoc);
        }

        void OnSelectItem(object sender, SelectedItemChangedEventArgs e)
        {
            if (e.SelectedItem != null)
            {
                // Clears the previous row first, so at most one row carries IsSelected.
                if (_currentLoc != null)
                    _currentLoc.IsSelected = false;

                _currentLoc = e.SelectedItem as Smt_Location;
                _currentLoc.IsSelected = true;
            }
        }

        void OnIsByName(object sender, EventArgs e)
        {
            // Turning off the last active toggle switches the other one on, so at least one search
            // field stays active.
            if (!IsByID.IsToggled && !IsByName.IsToggled)
                IsByID.IsToggled = true;

            // With an empty filter the toggles don't change which rows match, so the list is left
            // as it is.
            if (!string.IsNullOrEmpty(FilterText.Text.Trim().ToLower()))
                RefreshData();
        }

        void OnIsByID(object sender, EventArgs e)
        {
            if (!IsByID.IsToggled && !IsByName.IsToggled)
                IsByName.IsToggled = true;

            if (!string.IsNullOrEmpty(FilterText.Text.Trim().ToLower()))
                RefreshData();
        }

        void OnFilterTextChanged(object sender, EventArgs e)
        {
            RefreshData();
        }

        void RefreshData()
        {
            // Trimmed and lowercased before being passed to IsContain together with both toggle
            // states.
            string _filterText = FilterText.Text.Trim().ToLower();

            var _locs = from c in _databaseLocs
                        where (c.IsContain(IsByName.IsToggled, IsByID.IsToggled, _filterText))
                        select c;

            // The rows are rebuilt as new objects, so the old selection no longer refers to a
            // listed item.
            _currentLoc = null;

            var srcLocs = new List<Smt_Location>();
            foreach (LoginLocationRecord loc in _locs)
            {
                srcLocs.Add(new Smt_Location()
                {
                    ID = loc.LocationId,
                    Name = loc.LocationName
                }
                );
            }
            // Replaces the whole collection rather than editing it, which resets the view to the
            // filtered rows.
            LocationsRows = new ObservableCollection<Smt_Location>(srcLocs);
        }
    }
}
