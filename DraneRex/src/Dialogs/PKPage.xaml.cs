/*
 * Lists the Smt_DocPK rows of one process and lets the user view or delete the selected row
 * through a modal PKDlg. SetData must run before ReloadData, because ReloadData reads the model,
 * process ID and type to fetch rows and rebind the list. A tapped row is highlighted and pushed
 * into the list's selection, which OnSelectItem keeps in _selectedItem for OnView and OnDelete to
 * read. The page does not delete anything itself: on OK it passes the row ID to the handler given
 * to SetData.
 */
using DraneRex.Controls;
using DraneRex.Objects;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.Dialogs
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PKPage : ContentPage
    {
        private MainModel _model = null;
        private string _procID;
        private string _procType;
        private Smt_DocPK _selectedItem = null;
        /// <summary>
        /// The one cell now highlighted, kept so the next tap can set its color back to EditColor.
        /// </summary>
        private ViewCell _oldCell = null;
        private EventHandler<string> _onDeleteHandler = null;
        
        //----------------------------------------------------------------------------------------
        public BaseControl BaseControl { get { return Droid.MainActivity.BaseControl; } }
        //----------------------------------------------------------------------------------------
        public ObservableCollection<Smt_DocPK> PKRows
        {
            // Setter only: each assignment replaces the list's whole ItemsSource.
            set
            {
                PKList.ItemsSource = value;
            }
        }
        //----------------------------------------------------------------------------------------
        public PKPage()
        {
            InitializeComponent();
            //----
            PKLayout.BackgroundColor = BaseControl.BtDisableColor;

            ///////
            PKList.SeparatorColor = BaseControl.BackGroundColor;
            PKList.HasUnevenRows = false;
            // With uneven rows off, every row gets the same height, TextHeight times 3.8, rounded
            // to an int; a TextHeight of 20 gives 76.
            PKList.RowHeight = Convert.ToInt32(BaseControl.TextHeight * 3.8);
        }
        //---------------------------------------------------------------------------------------------
        public void SetData(MainModel model, string procID, string procType, EventHandler<string> onDeleteHandler)
        {
            _model = model; 
            _procID = procID; 
            _procType = procType;
            _onDeleteHandler = onDeleteHandler;
        }
        //---------------------------------------------------------------------------------------------
        public void ReloadData()
        {
            // Throws a NullReferenceException if SetData has not supplied the model yet.
            List<Smt_DocPK> listPK = _model.GetProcPK(_procID, _procType);

            PKRows = new ObservableCollection<Smt_DocPK>(listPK);
            // Clears the stored choice, so View and Delete ask for a new row after a reload.
            _selectedItem = null;
        }
        //---------------------------------------------------------------------------------
        private void OnCellClicked(object sender, EventArgs e)
        {
            try
            {
                if (sender != null)
                {
                    // A sender of another type throws an InvalidCastException here, which the
                    // empty catch swallows, so the tap does nothing.
                    StackLayout stack = (StackLayout)sender;
                    //--------
                    if (_oldCell != null)
                    {
                        // The old highlight is undone first, so at most one cell shows
                        // BackGroundColor at a time.
                        _oldCell.View.BackgroundColor = BaseControl.EditColor;
                        _oldCell = null;
                    }
                    //---------
                    if (stack != null)
                    {
                        // Goes two parents up from the tapped StackLayout to its ViewCell, so it
                        // relies on the layout sitting exactly two levels inside the cell.
                        ViewCell viewCell = (ViewCell)stack.Parent.Parent;
                        //---------------------
                        if (viewCell.View != null)
                        {
                            Smt_DocPK objPK = viewCell.BindingContext as Smt_DocPK;
                            //----------------------
                            if (objPK != null)
                            {
                                // Setting SelectedItem raises the list's selection event, which
                                // stores the row in _selectedItem. The check skips a set that
                                // would change nothing.
                                if (PKList.SelectedItem != objPK)
                                {
                                    PKList.SelectedItem = objPK;
                                }
                            }
                            //----------------------
                            viewCell.View.BackgroundColor = BaseControl.BackGroundColor;
                            _oldCell = viewCell;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        //---------------------------------------------------------------------------------
        private void OnSelectItem(object sender, SelectedItemChangedEventArgs e)
        {
            // A null selection is ignored, so _selectedItem keeps the last chosen row even after
            // the list clears its selection; ReloadData resets it.
            if (e.SelectedItem != null)
            {
                _selectedItem = e.SelectedItem as Smt_DocPK;
            }
        }
        //---------------------------------------------------------------------------------
        private void OnDelete(object sender, EventArgs e)
        {
            if (_selectedItem == null)
            {
                MessageBox.Show(
                    "Выберите упаковочный лист для удаления.",
                    "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            //-------
            PKDlg dlg = new PKDlg(ModePKDlg.Delete, _selectedItem, _model.GetSpecPKDB(_selectedItem.ID), _model.GetMarkPKDB(_selectedItem.ID), (sndr1, dlgRes) =>
            {
                // The callback closes the modal itself. Neither the push nor the pop is awaited.
                Navigation.PopModalAsync();
                dlg = null;
                //-------
                if (dlgRes == DialogResult.OK)
                {
                    // Runs only when the user confirms. The handler receives this page and the row
                    // ID, and it does the actual delete.
                    _onDeleteHandler(this, _selectedItem.ID);
                }
            });
            //---------
            Navigation.PushModalAsync(dlg);
        }
        //---------------------------------------------------------------------------------
        private void OnView(object sender, EventArgs e)
        {
            if (_selectedItem == null)
            {
                MessageBox.Show(
                    "Выберите упаковочный лист для просмотра.",
                    "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            //-------
            PKDlg dlg = new PKDlg(ModePKDlg.Show, _selectedItem, _model.GetSpecPKDB(_selectedItem.ID), _model.GetMarkPKDB(_selectedItem.ID), (sndr1, dlgRes) =>
            {
                Navigation.PopModalAsync();
                dlg = null;
            });
            //---------
            Navigation.PushModalAsync(dlg);
        }
        //---------------------------------------------------------------------------------
        public void DisableDelete()
        {
            // Hides the delete button; nothing in this page shows it again.
            btDelete.IsVisible = false;
        }


    }
}
