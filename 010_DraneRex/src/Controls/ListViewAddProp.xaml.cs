using DraneRex.Objects;
using System;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ListViewAddProp : ContentView
    {
        public ObservableCollection<Smt_Props> PropRows
        {
            get { return PropView.ItemsSource as ObservableCollection<Smt_Props>; }
            set 
            { 
                PropView.ItemsSource = value;
                // Resets the height to a single row; each row's SizeChanged handler then adds its
                // own height.
                HeightRequest = RowHeight;
            }
        }

        private int RowHeight => Convert.ToInt32(Droid.MainActivity.BaseControl.TextHeight * 1.6);

        public ListViewAddProp()
        {
            InitializeComponent();
            PropView.HasUnevenRows = true;
            PropView.SeparatorColor = BaseControl.BackGroundColor;
        }

        private void StackLayout_SizeChanged(object sender, EventArgs e)
        {
            StackLayout llSender = (StackLayout)sender;
            // Adds to the height on every size change, so a row that resizes more than once is
            // counted again.
            HeightRequest += llSender.Height;
        }
    }
}
