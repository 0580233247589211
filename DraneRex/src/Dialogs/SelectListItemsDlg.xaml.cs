using System;
using System.Collections.Generic;
using System.Linq;
using DraneRex.Objects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.Dialogs
{
    /// <summary>
    /// Items of a job's basis (goods groups, matrices, inventory zones, planogram units) checked by the user: OK hands on
    /// the values of the checked ones, Cancel or Back null.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelectListItemsDlg : ContentPage
    {
        private EventHandler<int[]> _onSelectHandler;

        public SelectListItemsDlg(string header, List<ListItem> items, EventHandler<int[]> onSelectHandler)
        {
            _onSelectHandler = onSelectHandler;
            InitializeComponent();
            Header.Text = header;
            ItemsView.ItemsSource = items;
        }

        private void OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            if (e.Item is ListItem item)
                item.IsChecked = !item.IsChecked;
            ItemsView.SelectedItem = null;
        }

        private void OnOK(object sender, EventArgs e)
        {
            _onSelectHandler(this, ((List<ListItem>)ItemsView.ItemsSource).Where(i => i.IsChecked).Select(i => (int)i.Value).ToArray());
        }

        private void OnCancel(object sender, EventArgs e)
        {
            _onSelectHandler(this, null);
        }

        protected override bool OnBackButtonPressed()
        {
            _onSelectHandler(this, null);
            return true;
        }
    }
}
