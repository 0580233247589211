/*
 * Shows spec rows in a list view and keeps one row as the current, highlighted item. SetModel must
 * run before the other members, because it stores the model they read and sets up the list's
 * colours and row height. ReloadSpec rebuilds the rows from the model when the parent dialog asks
 * for a reload. It then selects the row whose AlcCode matches the log page's current item. Tapping
 * a cell updates both CurrentItem and the list view's SelectedItem.
 */
using System;
using System.Collections.ObjectModel;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraneRex.Droid;
using DraneRex.Interfaces;
using DraneRex.Controls;

namespace DraneRex.ALCC
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ALCCProcPageSpec : ContentPage
    {
        ALCCProcModel _model;
        public ALCCProcDlg ParentDlg => (ALCCProcDlg)Parent;
        MainModel MainModel => _model.MainModel;

        ALCCSpecRow _currentItem;

        public ALCCSpecRow CurrentItem 
        {
            get => _currentItem;
            // Moves the IsSelected flag from the previous row to the new one; assigning null just
            // clears the old row's flag.
            set
            {
                if (_currentItem != null)
                {
                    _currentItem.IsSelected = false;
                }
                _currentItem = value;
                if (_currentItem != null)
                {
                    _currentItem.IsSelected = true;
                }
            }
        }
        
        DraneRex.Controls.BaseControl BaseControl => MainActivity.BaseControl;

        public ObservableCollection<ALCCSpecRow> SpecRows
        {
            // This is null until an ObservableCollection of ALCCSpecRow is assigned, which is why
            // ReloadSpec checks it.
            get => SpecRowsView.ItemsSource as ObservableCollection<ALCCSpecRow>;
            set => SpecRowsView.ItemsSource = value;
        }

        public ALCCProcPageSpec()
        {
            InitializeComponent();
        }

        public void SetModel(ALCCProcModel model)
        {
            _model = model;
            BindingContext = _model;
            SpecRowsView.SeparatorColor = BaseControl.BackGroundColor;
            BodyStack.BackgroundColor = BaseControl.BtDisableColor;

            SpecRowsView.HasUnevenRows = false;
            // The row height is fixed at 4.5 text heights; for example, a TextHeight of 20 gives
            // 90.
            SpecRowsView.RowHeight = Convert.ToInt32(BaseControl.TextHeight * 4.5);
        }


        public void ReloadSpec()
        {
            if (ParentDlg.IsNeedReloadSpec)
            {
                // The selection is cleared first, so the outgoing row's flag is reset before the
                // list is replaced.
                this.CurrentItem = null;
                var list = _model.GetSpecBD();
                SpecRows = new ObservableCollection<ALCCSpecRow>(list);
            }
                
            // This runs even without a reload, so existing rows are still reselected to follow the
            // log page.
            var logRow = ParentDlg.LogPage.CurrentItem;

            if (logRow != null && SpecRows is not null)
            {
                foreach (var row in SpecRows)
                {
                    if (row.AlcCode == logRow.AlcCode )
                    {
                        SpecRowsView.SelectedItem = row;
                        CurrentItem = row;
                        // The first matching row wins; if none matches, the current selection is
                        // left unchanged.
                        return;
                    }
                }
            }
        }

        void OnCellClicked(object sender, EventArgs e)
        {

            try
            {
                if (sender != null)
                {
                    StackLayout ViewCellGrid = (StackLayout)sender;
                    if (ViewCellGrid != null)
                    {
                        // The tapped StackLayout is expected to sit two levels below its ViewCell;
                        // a failed cast ends in the catch block before any selection changes.
                        var viewCell = (ViewCell)ViewCellGrid.Parent.Parent;

                        if (viewCell.View != null)
                        {
                            ALCCSpecRow item = viewCell.BindingContext as ALCCSpecRow;
                            CurrentItem = item;
                            SpecRowsView.SelectedItem = item;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

        }

    }
}
