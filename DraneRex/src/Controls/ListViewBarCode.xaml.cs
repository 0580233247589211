/*
 * A barcode list sized to show every row at once: its row height comes from the base text height,
 * and assigning BCRows sets the view's height to that row height times the number of items.
 */
using DraneRex.Objects;
using System;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ListViewBarCode : ContentView
    {
        public ObservableCollection<Smt_Barcode> BCRows 
        { 
            get { return BarcodesView.ItemsSource as ObservableCollection<Smt_Barcode>; }
            set 
            {
                BarcodesView.ItemsSource = value;
                // The height is set only here, so items added to the collection later do not
                // resize the view.
                this.HeightRequest = RowHeight * value.Count;
            }
        }

        private int RowHeight
        {
            get 
            {
                // For example, a text height of 20 gives rows of 32, so three barcodes request a
                // height of 96.
                return Convert.ToInt32(Droid.MainActivity.BaseControl.TextHeight * 1.6);
            }
        }

        public ListViewBarCode()
        {
            InitializeComponent();

            BarcodesView.RowHeight = RowHeight;
            BarcodesView.SeparatorColor = BaseControl.BackGroundColor;
        }
    }
}
