/*
 * Shows one page of up to 30 card records found by a search string, lets the user pick one, and
 * returns the choice through a callback given at construction. The constructor fills the list from
 * cards already fetched. The up and down buttons move the page offset by 30 and ask the process
 * model for the new page, replacing the list when it arrives. Tapping a cell highlights it and
 * selects its record, which becomes the current item. OK, Cancel or the back button end the dialog
 * by invoking the callback with that record or with null.
 */
using DraneRex.Controls;
using DraneRex.Dialogs;
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.PORD
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PORDSelectCardDlg : ContentPage
    {
        public BaseControl BaseControl => Droid.MainActivity.BaseControl;
        private PORDProcModel ProcModel { get; set; }
        private SmtCardRecordPORD CurrentItem { get; set; }

        public ObservableCollection<SmtCardRecordPORD> CardRows
        {
            set => CardView.ItemsSource = value;
            get => CardView.ItemsSource as ObservableCollection<SmtCardRecordPORD>;
        }
        
        /// <summary>
        /// Called with a null sender; a null record means the dialog was left without a choice.
        /// </summary>
        private EventHandler<SmtCardRecordPORD> _onExitHandler;
        /// <summary>
        /// Cell highlighted by the last tap, kept so the next tap can restore its colour; cleared
        /// on paging because the cells are replaced.
        /// </summary>
        private ViewCell _oldCell;
        
        private string _findStr;
        private int _countCards;
        /// <summary>
        /// Zero-based offset of the first shown card within the search results, moved in steps of
        /// 30.
        /// </summary>
        private int _startPos;
        public bool IsPrevEnabled => _startPos > 0;
        
        public PORDSelectCardDlg(PORDProcModel model, List<SmtCardRecordPORD> cards, string findStr, int countCards, int startPos, EventHandler<SmtCardRecordPORD> onExitHandler)
        {
            ProcModel = model;
            _findStr = findStr;
            _countCards = countCards;
            _startPos = startPos;

            _onExitHandler = onExitHandler;
            InitializeComponent();
            CardRows = new ObservableCollection<SmtCardRecordPORD>(cards);

            CardView.SeparatorColor = BaseControl.BackGroundColor;
            BodyStack.BackgroundColor = BaseControl.BtDisableColor;
            CardView.HasUnevenRows = false;
            CardView.RowHeight = Convert.ToInt32(BaseControl.TextHeight * 6);
            BindingContext = this;
            
            EnableDisable();
        }

        private void EnableDisable()
        {
            // The next page is offered while the total reaches past this page's end: with 75
            // cards, offset 30 gives 75 < 60 false so Down is enabled, and offset 60 gives 75 < 90
            // so it is disabled.
            if (_countCards < _startPos + 30)
            {
                DownBtn.IsEnabled = false;
            }
            else DownBtn.IsEnabled = true;

            UpBtn.IsEnabled = _startPos > 0;

            DownBtn.ImageSource = DownBtn.IsEnabled ? "arrowNext.png" : "arrowNext_D.png";
            UpBtn.ImageSource = UpBtn.IsEnabled ? "arrowPrev.png" : "arrowPrev_D.png";
            DownBtn.IsVisible = DownBtn.IsEnabled;
            UpBtn.IsVisible = UpBtn.IsEnabled;
        }
        
        private void OnCellClicked(object sender, EventArgs e)
        {
            try
            {
                if (sender != null)
                {
                    // The sender is expected to be the cell's StackLayout, two levels below the
                    // ViewCell; a failed cast is caught below and the tap is ignored.
                    var stackL = (StackLayout)sender;
                    if (_oldCell != null)
                    {
                        // Restores the previous cell first so only one cell stays highlighted.
                        _oldCell.View.BackgroundColor = BaseControl.EditColor;
                        _oldCell = null;
                    }

                    if (stackL != null)
                    {
                        var vCell = (ViewCell)stackL.Parent.Parent;
                        if (vCell.View != null)
                        {
                            var cardRow = vCell.BindingContext as SmtCardRecordPORD;

                            // Setting SelectedItem raises OnSelectItem, which records the current
                            // item.
                            if (cardRow != null && CardView.SelectedItem != cardRow)
                            {
                                CardView.SelectedItem = cardRow;
                            }

                            vCell.View.BackgroundColor = BaseControl.BackGroundColor;
                            _oldCell = vCell;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private void OnSelectItem(object sender, SelectedItemChangedEventArgs e)
        {
            // A cleared selection leaves CurrentItem unchanged.
            if (e.SelectedItem != null)
            {
                CurrentItem = e.SelectedItem as SmtCardRecordPORD;
            }
        }

        private void OnOK(object sender, EventArgs e)
        {
            // OK without a chosen record shows a warning and keeps the dialog open.
            if (CurrentItem == null)
            {
                MessageBox.Show("Выберите товар.", "Предупреждение!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            _onExitHandler.Invoke(null, CurrentItem);
        }

        private void OnCancel(object sender, EventArgs e)
        {
            _onExitHandler.Invoke(null, null);
        }

        protected override bool OnBackButtonPressed()
        {
            _onExitHandler.Invoke(null, null);
            // Returning true stops the default back navigation, leaving the close to the callback.
            return true;
        }

        private void OnUp(object sender, EventArgs e)
        {
            // Clamped at zero so Up never moves before the first result.
            _startPos = Math.Max(0, _startPos - 30);
            _oldCell = null;
            // The selection belongs to the page being left, so it is dropped.
            CurrentItem = null;

            // The list is replaced only when the model calls back with the page; the EnableDisable
            // call after this updates the arrows at once from the new offset.
            ProcModel.GetCardsSRV(_findStr, 30, _startPos, (sndr3, ev3) =>
            {
                CardRows = new ObservableCollection<SmtCardRecordPORD>(ev3);
                EnableDisable();
            });
            EnableDisable();
        }

        private void OnDown(object sender, EventArgs e)
        {
            // No upper clamp here; Down is only enabled while EnableDisable finds cards beyond
            // this page.
            _startPos += 30;
            _oldCell = null;
            CurrentItem = null;

            ProcModel.GetCardsSRV(_findStr, 30, _startPos, (sndr3, ev3) =>
            {
                CardRows = new ObservableCollection<SmtCardRecordPORD>(ev3);
                EnableDisable();
            });
            EnableDisable();
        }
    }
}
