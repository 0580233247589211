/*
 * Shows a list of property rows and grows the control's requested height as the rows are laid out.
 * Setting PropRows starts the height at one row's height and forgets all recorded row heights. The
 * row StackLayout size handler then adds each row's height change to that total.
 */
using DraneRex.Objects;
using System;
using System.Collections.Generic;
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
                // The old rows' heights are cleared before the height is reset, so the new total
                // holds only deltas from the new rows.
                _rowHeights.Clear();
                HeightRequest = RowHeight;
            }
        }

        private readonly Dictionary<StackLayout, double> _rowHeights = new Dictionary<StackLayout, double>();

        /// <summary>
        /// Convert.ToInt32 rounds to the nearest integer, so a text height of 20 gives 32.
        /// </summary>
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
            // Adds only the change from the row's last recorded height, so a row that resizes
            // more than once is counted once.
            _rowHeights.TryGetValue(llSender, out double previous);
            HeightRequest += llSender.Height - previous;
            _rowHeights[llSender] = llSender.Height;
        }
    }
}
