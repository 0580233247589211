/*
 * Shows the planogram zones for the parent scan page's article as a list, tracks one selected
 * zone, and opens two modal dialogs. FillData loads the zones from the page's model into the list.
 * Tapping a row sets CurrentZone, which moves the IsSelected flag to that zone. Both dialogs are
 * given this control as IShowPG. GetZoneInfo walks PropRows, so FillData must run before it is
 * called.
 */
using DraneRex.Dialogs;
using DraneRex.Interfaces;
using DraneRex.Objects;
using System;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.RALLEMEX
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RALLEMEXPlanogrammaControl : ContentView, IShowPG
    {
        private RALLEMEXProcPageScan _parentPage;
        private Smt_PGZone _currentZone;
        /// <summary>
        /// Each dialog field is non-null only while its modal page is open; the close callback
        /// resets it, so repeated taps don't push a second copy.
        /// </summary>
        private PGDlg _pgDlg;
        private PGUnitDlg _pgDlgUnit;
        private DraneRex.Controls.BaseControl BaseControl { get { return DraneRex.Droid.MainActivity.BaseControl; } }
        public RALLEMEXPlanogrammaControl(RALLEMEXProcPageScan parentPage)
        {
            _parentPage = parentPage;

            InitializeComponent();
            BodyStack.BackgroundColor = DraneRex.Controls.BaseControl.BtDisableColor;           
            // Rows are four text heights tall, so a row's height scales with the platform text
            // size.
            ZonesView.RowHeight = Convert.ToInt32(BaseControl.TextHeight * 4);
            ZonesView.SeparatorColor = DraneRex.Controls.BaseControl.BackGroundColor;
        }

        public Smt_PGZone CurrentZone
        {
            get {
                return _currentZone;
            }
            set {
                // The previous zone is unflagged before the new one is flagged, so at most one
                // zone is marked through this property; assigning null just clears the mark.
                if (_currentZone != null)
                    _currentZone.IsSelected = false;
                _currentZone = value;
                if (_currentZone != null)
                    _currentZone.IsSelected = true;
            }
        }
        public ObservableCollection<Smt_PGZone> PropRows
        {
            // Yields null whenever ItemsSource is not an ObservableCollection, for example before
            // FillData has run.
            get { return ZonesView.ItemsSource as ObservableCollection<Smt_PGZone>; }
            set { ZonesView.ItemsSource = value; }
        }

        public MainModel GetModel()
        {
            return _parentPage.ProcModel.MainModel;
        }

        public Smt_PGZone GetPGZone()
        {
            return CurrentZone;
        }

        public ObservableCollection<Smt_PGZone> GetPropRows()
        {
            return PropRows;
        }

        /// <summary>
        /// Returns 0 when no row matches all six keys, 1 when the matching row has no article, and
        /// 2 when it has one. The title falls back to the zone's own title. If several rows match,
        /// the last one decides. For example, a match whose Article is empty gives 1 with that
        /// row's title.
        /// </summary>
        public int GetZoneInfo(SmtPlanogrammaZone zone, out bool isSelected, out string title)
        {
            int res = 0;
            isSelected = false;
            title = zone.Title;
            foreach (var row in PropRows)
            {
                if (zone.UnitId==row.UnitId && zone.ShelfId==row.ShelfID && 
                    zone.Article==row.Article && zone.IdClass==row.IdClass &&
                    zone.PosX ==row.PosX && zone.PosY==row.PosY)
                {
                    title = row.Title;
                    // проверка зоны на выделение цветом
                    if (string.IsNullOrEmpty(row.Article))
                        res = 1;
                    else
                        res = 2;
                    // This is a reference comparison, so only the very object held in CurrentZone
                    // counts as selected.
                    if (row == _currentZone)
                    { isSelected = true; }
                }
            }
            return res;
        }

        private void OnShowOnUnit(object sender, EventArgs e)
        {
            if (CurrentZone==null)
            {
                Dialogs.MessageBox.Show("Выберите зону товара", "Внимание!",
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            if (_pgDlgUnit == null)
            {
                // The unit dialog is built for the unit of the zone chosen at this moment.
                _pgDlgUnit = new PGUnitDlg(this, _currentZone.UnitId, (sndr, res) =>
                {
                    _parentPage.Navigation.PopModalAsync();
                    _pgDlgUnit = null;
                });
                _parentPage.Navigation.PushModalAsync(_pgDlgUnit);
            }
        }

        private void OnShowPG(object sender, EventArgs e)
        {
            if (_pgDlg == null)
            {
                _pgDlg = new PGDlg(this, (sndr, res) =>
                {
                    _parentPage.Navigation.PopModalAsync();
                    _pgDlg = null;
                });
                _parentPage.Navigation.PushModalAsync(_pgDlg);
            }
        }

        private void OnCellClicked(object sender, EventArgs e)
        {
            try
            {
                if (sender != null)
                {
                    var stack = sender as StackLayout;
                    if (stack != null)
                    {
                        // This expects the tapped StackLayout to sit two levels below its
                        // ViewCell. If the layout differs, the cast throws and the catch below
                        // drops the tap.
                        var cell = (ViewCell)stack.Parent.Parent;
                        if (cell.View != null)
                        {
                            var item = cell.BindingContext as Smt_PGZone;
                            CurrentZone = item;
                            // Keeps the list's own highlight in step with CurrentZone.
                            if (ZonesView.SelectedItem != item)
                            {
                                ZonesView.SelectedItem = item;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        public void FillData()
        {
            // The whole collection is replaced rather than refilled, and CurrentZone keeps
            // pointing at whatever zone it held before.
            PropRows = new ObservableCollection<Smt_PGZone>
                (_parentPage.ProcModel.MainModel.GetZones(_parentPage.ProcModel.Article));
        }
    }
}
