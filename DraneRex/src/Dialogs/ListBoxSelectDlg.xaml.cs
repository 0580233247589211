/*
 * Shows a header and a list of entries as a page and reports the user's choice through one
 * callback given at construction. The choice arrives by OK, by tapping an entry when immediate
 * selection is on, or as a null item on Cancel or the back button. Each path invokes the callback
 * and then clears it, so only the first of these events is reported.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DraneRex.Controls;
using DraneRex.Objects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.Dialogs
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ListBoxSelectDlg : ContentPage
    {
        /// <summary>
        /// The sender argument is always passed as null; the item argument is the chosen entry, or
        /// null when the page is dismissed.
        /// </summary>
        private EventHandler<ListItem> _onSelectHandler;
        /// <summary>
        /// Defaults to true, so the string-array constructor reports on the first tap, while the
        /// ListItem constructors set it explicitly.
        /// </summary>
        private bool _isOnSelect = true;

        /// <summary>
        /// The setter truncates to an integer, so 44.7 becomes 44.
        /// </summary>
        public double RowHeight { get { return ListBoxItems.RowHeight; } set { ListBoxItems.RowHeight = (int)value; } }

        public ListBoxSelectDlg(string header, string[] items, EventHandler<ListItem> onSelectHandler)
        {
            _onSelectHandler = onSelectHandler;
            InitializeComponent();
            Header.Text = header;
            if (string.IsNullOrEmpty(header))
                Header.IsVisible = false;
            FillList(items);
        }

        /// <summary>
        /// Allows selection but turns immediate selection off, so the user must confirm with OK.
        /// </summary>
        public ListBoxSelectDlg(string header, List<ListItem> items, EventHandler<ListItem> onSelectHandler) : this(header, string.Empty, items, true, false, onSelectHandler)
        {
        }

        public ListBoxSelectDlg(string header, string header1, List<ListItem> items, bool isAllowSelect, bool isOnSelect, EventHandler<ListItem> onSelectHandler)
        {
            _isOnSelect = isOnSelect;
            _onSelectHandler = onSelectHandler;
            InitializeComponent();
            Header.Text = header;
            if (string.IsNullOrEmpty(header))
                Header.IsVisible = false;
            ListBoxItems.Items = new System.Collections.ObjectModel.ObservableCollection<ListItem>(items);
            // With selection disabled, OK reports whatever SelectedItem holds and does not demand
            // a choice.
            if (!isAllowSelect)
                ListBoxItems.WithSelection = false;
            if (!string.IsNullOrEmpty(header1))
            {
                Header1.Text = header1;
                Header1.IsVisible = true;
            }

        }

        private void OnCancel(object sender, EventArgs e)
        {
            if (_onSelectHandler != null)
            {
                _onSelectHandler(null, null);
                _onSelectHandler = null;
            }
        }

        private void OnOK(object sender, EventArgs e)
        {
            if (_onSelectHandler != null)
            {
                // The handler is kept on this early return, so the user can pick an entry and
                // press OK again.
                if (ListBoxItems.WithSelection && ListBoxItems.SelectedItem == null)
                {
                    MessageBox.Show("Выберите элемент списка", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                _onSelectHandler(null, ListBoxItems.SelectedItem);
                _onSelectHandler = null;
            }
        }

        private void OnItemSelect(object sender, EventArgs e)
        {
            if (_isOnSelect && _onSelectHandler != null)
            {
                // When enabled, selecting an entry closes the choice immediately, without waiting for OK.
                _onSelectHandler(null, ListBoxItems.SelectedItem);
                _onSelectHandler = null;
            }
        }

        /// <summary>
        /// Entries are numbered by position, so {"A","B"} become ListItem(0,"A") and
        /// ListItem(1,"B").
        /// </summary>
        private void FillList(string[] items)
        {
            var newList = new List<ListItem>();
            for (var i = 0; i < items.Count(); i++)
                newList.Add(new ListItem(i, items[i]));
            ListBoxItems.Items = new System.Collections.ObjectModel.ObservableCollection<ListItem>(newList);
        }

        protected override bool OnBackButtonPressed()
        {
            if (_onSelectHandler != null)
            {
                _onSelectHandler(null, null);
                _onSelectHandler = null;
            }
            // Returning true stops the default back navigation.
            return true;
        }
    }
}
