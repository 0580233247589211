/*
 * Shows the spec rows of a process in a list view, and lets the user pick a row, search it and
 * sort it. Tapping a row opens a modal dialog: a barcode choice if the row's article has several
 * barcodes, or a quantity dialog if it has one or none. Some results are handed to the parent
 * dialog's scan page instead. SetModel must run before any reload, selection or search, because
 * they all read _model. Reloads happen only when the parent IWFRProcDlg sets its IsNeedReloadSpec
 * flag.
 */
using System;
using DraneRex.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace DraneRex.IWFR
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class IWFRProcPageSpec : ContentPage
    {
        /// <summary>
        /// Null until SetModel is called.
        /// </summary>
        private IWFRProcModel _model;
        private IWFRSpecRow _currentItem;
        /// <summary>
        /// Non-null only while that modal dialog is open, so a second tap cannot push another one;
        /// each dialog's callback resets it.
        /// </summary>
        private IWFRSelectBarcodeDlg _selBCDlg;
        private IWFRSelectQuantityDlg _selQtyDlg;

        public IWFRProcDlg ParentDlg
        {
            get
            {
                // Direct cast, so this throws if the page is not hosted directly by an
                // IWFRProcDlg.
                return (IWFRProcDlg) Parent;
            }
        }

        public IWFRSpecRow CurrentItem
        {
            get { return _currentItem; }
            // Keeps at most one row flagged IsSelected: the old row is cleared before the new one
            // is set, and assigning null only clears.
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

        public System.Collections.ObjectModel.ObservableCollection<IWFRSpecRow> SpecRows
        {
            get
            {
                // The as-cast yields null when no collection of this type has been bound yet.
                return SpecRowsView.ItemsSource as System.Collections.ObjectModel.ObservableCollection<IWFRSpecRow>;
            }
            set
            {
                SpecRowsView.ItemsSource = value;
                // Keeps the sort control's position count equal to the row count, or 0 for a null
                // collection.
                lSort.Positions = value == null ? 0: value.Count;
            }
        }

        public IWFRProcPageSpec()
        {
            InitializeComponent();
        }

        public void SetModel(IWFRProcModel model)
        {
            _model = model;
            SpecRowsView.SeparatorColor = BaseControl.BackGroundColor;
            BodyStack.BackgroundColor = BaseControl.BtDisableColor;
            SpecRowsView.HasUnevenRows = false;
            // Convert.ToInt32 rounds to the nearest integer, with ties going to even: a TextHeight
            // of 15 gives 52.5, so rows are 52 high.
            SpecRowsView.RowHeight = Convert.ToInt32(model.BaseControl.TextHeight * 3.5);
        }

        public void ReloadSpec()
        {
            if (ParentDlg.IsNeedReloadSpec)
            {
                // Clears the selection first, so the old row loses its IsSelected flag and no
                // reference to a row from the replaced list remains.
                CurrentItem = null;

                var res = _model.GetSpec();

                SpecRows = new System.Collections.ObjectModel.ObservableCollection<IWFRSpecRow>(res);
                // Reapplies the sort chosen in the sort control, which replaces the collection set
                // just above with a sorted copy.
                SortSpec(lSort.SortString);
                // Reset so later calls do nothing until the parent marks the spec stale again.
                ParentDlg.IsNeedReloadSpec = false;
            }
        }

        private void OnCellClicked(object sender, EventArgs e)
        {
            try
            {
                if (sender != null)
                {
                    var parent = (StackLayout)sender;

                    if (parent != null)
                    {
                        // Assumes the tapped StackLayout sits two levels below its ViewCell; any
                        // other layout throws, and the empty catch turns the tap into a no-op.
                        var cell = (ViewCell)parent.Parent.Parent;
                        if (cell.View != null)
                        {
                            // If the binding context is not a spec row, v is null, the selection
                            // is cleared and OnSelectListView does nothing.
                            var v = cell.BindingContext as IWFRSpecRow;

                            CurrentItem = v;
                            if (SpecRowsView.SelectedItem != v)
                            {
                                SpecRowsView.SelectedItem = v;
                            }
                            OnSelectListView();
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private bool OnSelectListView()
        {
            // Acts only when no barcode dialog is open, a row is chosen and the process is not
            // ended. The method always returns false.
            if (_selBCDlg == null && CurrentItem != null && !_model.ProcData.IsEnded)
            {
                Core.ServiceFunc.PlayButtonClick();

                var barcodes = _model.IWFRModel.MainModel.GetArticleBarcodesBD(CurrentItem.Article, string.Empty, false);
                // Several barcodes mean the user must choose one; with exactly one, the quantity
                // dialog opens directly; with none, the article itself is used.
                if (barcodes != null && barcodes.Count > 1)
                {
                    _selBCDlg = new IWFRSelectBarcodeDlg(_model, CurrentItem, barcodes, (sndr, ev) =>
                    {
                        Navigation.PopModalAsync();
                        _selBCDlg = null;

                        // A non-null ev means the user confirmed. For a marked row that is not OSU
                        // and not NonMarkRemain, while mark moving is on, the chosen barcode is
                        // fed to the scan page as if scanned. Otherwise the spec reloads, though
                        // only if the parent has flagged it.
                        if (ev != null && Droid.MainActivity.Instance.IsMarkMoving && CurrentItem.IsMarked && !CurrentItem.IsOSU && !CurrentItem.IsNonMarkRemain)
                        {
                            ParentDlg.CurrentPage = ParentDlg.ScanPage;
                            ParentDlg.OnScan(this, ev.Barcode);
                        }
                        else
                            if (ev != null){
                                ReloadSpec();
                            }
                    });

                    Navigation.PushModalAsync(_selBCDlg);
                }
                else
                {
                    // With one barcode but a quantity dialog already open, nothing happens.
                    if (barcodes != null && barcodes.Count == 1 && _selQtyDlg == null)
                    {
                        _selQtyDlg = new IWFRSelectQuantityDlg(_model, CurrentItem, barcodes[0], (sndr, ev) =>
                        {
                            Navigation.PopModalAsync();
                            _selQtyDlg = null;

                            if (ev != null && Droid.MainActivity.Instance.IsMarkMoving && CurrentItem.IsMarked && !CurrentItem.IsOSU && !CurrentItem.IsNonMarkRemain)
                            {

                                ParentDlg.CurrentPage = ParentDlg.ScanPage;
                                ParentDlg.OnScan(this, ev.Barcode);
                            }
                            else
                                if (ev != null)
                                {
                                    ReloadSpec();
                                }
                        });

                        Navigation.PushModalAsync(_selQtyDlg);
                    }
                    else
                        if (barcodes == null || barcodes.Count == 0)
                        {
                            if (_selQtyDlg == null)
                            {
                                // In mark moving, a marked row with no barcodes passes its article
                                // to the scan page as the scanned code.
                                if (Droid.MainActivity.Instance.IsMarkMoving && CurrentItem.IsMarked)
                                {
                                    ParentDlg.CurrentPage = ParentDlg.ScanPage;
                                    ParentDlg.OnScan(this, CurrentItem.Article);
                                }
                                else
                                {
                                    // Builds a stand-alone barcode from the article, with type 0
                                    // and quantity 1, so the quantity dialog has something to work
                                    // on.
                                    var bc = new Objects.Smt_Barcode();
                                    bc.Type = 0;
                                    bc.Barcode = CurrentItem.Article;
                                    bc.Quantity = 1;

                                    _selQtyDlg = new IWFRSelectQuantityDlg(_model, CurrentItem, bc, (sndr, ev) =>
                                    {
                                        Navigation.PopModalAsync();
                                        _selQtyDlg = null;

                                        // Unlike the other callbacks, this one has no marking
                                        // check: a confirmed result only reloads.
                                        if (ev != null)
                                        {
                                            ReloadSpec();
                                        }
                                    });

                                    Navigation.PushModalAsync(_selQtyDlg);
                                }
                            }
                        }
                }
            }
            return false;
        }

        private void OnFind(object sender, EventArgs e)
        {
            {
                // Empty or whitespace-only input shows a warning and leaves the selection
                // unchanged.
                if (string.IsNullOrEmpty(ctrlFind.Text.Trim()))
                {
                    Dialogs.MessageBox.Show("Введите строку поиска", "Внимание!", Dialogs.MessageBoxButtons.OK, Dialogs.MessageBoxIcon.Exclamation);
                }
                else
                {
                    // A null result also clears the previous selection.
                    CurrentItem = FindInSpec();
                    if (CurrentItem != null)
                    {
                        SpecRowsView.ScrollTo(CurrentItem, ScrollToPosition.Start, false);
                    }
                    else
                    {
                        Dialogs.MessageBox.Show("Элемент спецификации с установленными параметрами поиска не найден!", "Внимание!"
                            , Dialogs.MessageBoxButtons.OK, Dialogs.MessageBoxIcon.Asterisk);
                    }
                }
            }
        }

        /// <summary>
        /// Searches the rows in a circle, starting just after the current row. With 5 rows and the
        /// current row at index 2, it checks 3 and 4, then 0, 1 and 2. With no current row it
        /// checks 1 to 4, then 0. Each row is matched on the raw text first, then on the article
        /// looked up from that text as a barcode.
        /// </summary>
        private IWFRSpecRow FindInSpec()
        {
            var indx = 0;
            if (_currentItem != null)
            {
                // IndexOf gives -1 when the current row is not in the list. The first loop then
                // starts at 0 and the second loop does not run.
                indx = SpecRows.IndexOf(_currentItem);
            }

            var str = ctrlFind.Text.Trim();
            // An empty result means only the raw text is compared.
            var art = _model.IWFRModel.MainModel.GetArticleByBarcodeBD(str);

            for (var idx = indx + 1; idx < SpecRows.Count; idx++)
            {
                var item = SpecRows[idx];
                if (item.FindRow(str))
                {
                    return item;
                }
                else
                {
                    if (!string.IsNullOrEmpty(art))
                    {
                        if (item.FindRow(art))
                        {
                            return item;
                        }
                    }
                }
            }

            for (var i = 0; i <= indx; i++)
            {
                var item = SpecRows[i];
                if (item.FindRow(str))
                {
                    return item;
                }
                else
                {
                    if (!string.IsNullOrEmpty(art))
                    {
                        if (item.FindRow(art))
                        {
                            return item;
                        }
                    }
                }
            }

            // Falls back to a barcode-key lookup without a message; on success that call has
            // already set and scrolled to CurrentItem.
            if (FindInSpec(str, false))
            {
                return CurrentItem;
            }

            return null;
        }

        /// <summary>
        /// Turns the input into a barcode key, then looks up its barcode data. If data is found,
        /// the first row matching that data's article becomes current and is scrolled to the top.
        /// Without data, no row is searched at all. The message shows the key, not the raw input.
        /// </summary>
        public bool FindInSpec(string b, bool isShowMess)
        {
            var barcode = _model.MainModel.GetBCArticleKey(b);
            var art = barcode;
            var bcData = _model.IWFRModel.MainModel.GetBCDataDB(barcode);
            if (bcData != null)
            {
                art = bcData.Article;
                for (var indx = 0; indx < SpecRows.Count; indx++)
                {
                    var item = SpecRows[indx];
                    if (item.FindRow(art))
                    {
                        CurrentItem = item;
                        SpecRowsView.ScrollTo(item, ScrollToPosition.Start, false);
                        return true;
                    }
                }
            }

            if (isShowMess)
            {
                Dialogs.MessageBox.Show(string.Format("Элемент спецификации с штрихкодом {0} не найден!", barcode),
                    "Внимание!", Dialogs.MessageBoxButtons.OK, Dialogs.MessageBoxIcon.Asterisk);
            }
            return false;
        }
        
        public bool FindInSpec(string b)
        {
            // The same search, with the not-found message turned on.
            return FindInSpec(b, true);
        }

        private void OnSort(object sender, string value)
        {
            SortSpec(value);
        }

        /// <summary>
        /// Compares the value against fixed sort labels; any other value leaves the order
        /// unchanged. Each branch rebuilds the collection through SpecRows, which refreshes the
        /// position count. The row objects stay the same, so CurrentItem stays valid. OrderBy is
        /// stable, so rows with equal keys keep their previous order.
        /// </summary>
        private void SortSpec(string valueSort)
        {
            if (SpecRows != null)
            {
                if (valueSort == "№ п/п")
                {
                    SpecRows = new System.Collections.ObjectModel.ObservableCollection<IWFRSpecRow>(System.Linq.Enumerable.OrderBy(SpecRows, x => x.NumRow));
                    return;
                }
                if (valueSort == "артикул")
                {
                    SpecRows = new System.Collections.ObjectModel.ObservableCollection<IWFRSpecRow>(System.Linq.Enumerable.OrderBy(SpecRows, x => x.Article));
                    return;
                }
                if (valueSort == "название")
                {
                    SpecRows = new System.Collections.ObjectModel.ObservableCollection<IWFRSpecRow>(System.Linq.Enumerable.OrderBy(SpecRows, x => x.Title));
                }
            }
        }
    }
}
