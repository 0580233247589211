/*
 * Lists the planogram zones for the goods row currently selected on the parent dialog's goods
 * page, and serves them through the IShowPG methods to the planogram dialogs it opens. ReloadZones
 * fetches the zones for the current item's article from the main model and rebinds the list, and
 * tapping a cell makes that zone current. SetModel must run before ReloadZones or GetModel, since
 * both read GHLPProcModel. Each button opens at most one modal dialog at a time, and the dialog's
 * callback pops it and clears the stored reference.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraneRex.Dialogs;
using DraneRex.Interfaces;
using DraneRex.Objects;
using DraneRex.Controls;

namespace DraneRex.GHLP
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class GHLPProcPagePGZones : ContentPage, IShowPG
	{
        /// <summary>
        /// Throws InvalidCastException unless the page is hosted directly inside a GHLPProcDlg.
        /// </summary>
        public GHLPProcDlg ParentDlg => (GHLPProcDlg)Parent;
        
        public GHLPGoodRow CurrentItem => ParentDlg.GoodsPage.CurrentItem;

        BaseControl BaseControl => Droid.MainActivity.BaseControl;

        public GHLPProcModel GHLPProcModel { get; set; }

        private Smt_PGZone _currentZone;

        /// <summary>
        /// The setter keeps IsSelected true only on the current zone: it clears the old zone's flag
        /// before flagging the new one, and null leaves no zone flagged.
        /// </summary>
        public Smt_PGZone CurrentZone {
            get {
                return _currentZone;
            }
            set {
                if (_currentZone != null)
                {
                    _currentZone.IsSelected = false;
                }
                _currentZone = value;
                if (_currentZone != null)
                {
                    _currentZone.IsSelected = true;
                }
            }
        }

        /// <summary>
        /// Backed by the list's ItemsSource, so the getter yields null until ReloadZones assigns a
        /// collection.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<Smt_PGZone> PropRows
        {
            get
            {
                return ZonesView.ItemsSource as System.Collections.ObjectModel.ObservableCollection<Smt_PGZone>;
            }
            set
            {
                ZonesView.ItemsSource = value;
            }
        }

        public MainModel GetModel()
        {
            return GHLPProcModel.MainModel;
        }

        public Smt_PGZone GetPGZone()
        {
            return CurrentZone;
        }

        public System.Collections.ObjectModel.ObservableCollection<Smt_PGZone> GetPropRows()
        {
            return PropRows;
        }

        /// <summary>
        /// Returns 0 when no row matches on unit, shelf, article, class and position, 1 when the
        /// matching row has an empty article, and 2 otherwise. If several rows match, the last one
        /// sets title and type, and isSelected is true if any match is the current zone. PropRows
        /// must already be loaded, or the loop has nothing to enumerate.
        /// </summary>
        public int GetZoneInfo(SmtPlanogrammaZone zone, out bool isSelected, out string title)
        {
            int type=0;
            isSelected = false;
            title = zone.Title;

            foreach (var pgZone in PropRows)
            {
                if (zone.UnitId == pgZone.UnitId && zone.ShelfId == pgZone.ShelfID && zone.Article == pgZone.Article
                    && zone.IdClass == pgZone.IdClass && zone.PosX == pgZone.PosX && zone.PosY == pgZone.PosY)
                {
                    title = pgZone.Title;

                    if (string.IsNullOrEmpty(pgZone.Article))
                    {
                        type = 1;
                    }
                    else
                    {
                        type = 2;
                    }

                    if(pgZone == _currentZone)
                    {
                        isSelected = true;
                    }
                }
            }

            return type;
        }

        public GHLPProcPagePGZones()
		{
			InitializeComponent();
		}

        public void SetModel(GHLPProcModel model)
        {
            GHLPProcModel = model;

            BodyStack.BackgroundColor = BaseControl.BtDisableColor;
            // Each row is four text heights tall, for example a TextHeight of 17.5 gives 70.
            ZonesView.RowHeight = Convert.ToInt32(model.BaseControl.TextHeight * 4);
            ZonesView.SeparatorColor = BaseControl.BackGroundColor;
        }

        private void OnShowOnUnit(object sender, EventArgs e)
        {
            // With no zone chosen there is no unit to show, so the user gets a warning instead.
            if(_currentZone == null)
            {
                MessageBox.Show("Выберите зону товара", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // The null check stops a second tap from stacking another dialog. The callback resets
            // the field so a later tap can open a fresh one.
            if (_pgDlgUnit == null)
            {
                _pgDlgUnit = new PGUnitDlg(this, _currentZone.UnitId, (object sndr, string res) => {
                    ParentDlg.Navigation.PopModalAsync();
                    _pgDlgUnit = null;
                });

                ParentDlg.Navigation.PushModalAsync(_pgDlgUnit);
            }
        }

        PGDlg _pgDlg;
        PGUnitDlg _pgDlgUnit;

        private void OnShowPG(object sender, EventArgs e)
        {
            if (_pgDlg == null)
            {
                _pgDlg = new PGDlg(this, (object sndr, string res) => {
                    ParentDlg.Navigation.PopModalAsync();
                    _pgDlg = null;
                });

                ParentDlg.Navigation.PushModalAsync(_pgDlg);
            }
        }

        private void OnCellClicked(object sender, EventArgs e)
        {
            try
            {
                if (sender != null)
                {
                    var stackLayout = (StackLayout)sender;
                    if (stackLayout != null)
                    {
                        // The tapped StackLayout sits two levels below its ViewCell, and the
                        // cell's binding context is the zone row.
                        var viewCell = (ViewCell)stackLayout.Parent.Parent;
                        var grid = viewCell.View;
                        if (grid != null)
                        {
                            var item = viewCell.BindingContext as Smt_PGZone;

                            // Setting CurrentZone first updates the IsSelected flags, and
                            // SelectedItem is only written when it differs, so the list is not
                            // told to reselect the same row.
                            CurrentZone = item;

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

        public void ReloadZones()
        {
            // Without a current goods item only the text label is shown.
            BottomStack.IsVisible = CurrentItem != null;
            BodyStack.IsVisible = CurrentItem != null;
            TextLB.IsVisible = CurrentItem == null;

            if (CurrentItem != null)
            {
                // Clearing the current zone before replacing the rows unflags the old row, so no
                // stale zone remains current against the new list.
                CurrentZone = null;
                PropRows = new System.Collections.ObjectModel.ObservableCollection<Smt_PGZone>(GHLPProcModel.MainModel.GetZones(CurrentItem.Article));
            }
        }
    }
}
