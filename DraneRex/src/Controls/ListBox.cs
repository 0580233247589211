/*
 * A ListView of ListItem rows, each shown as a LabelEx bound to Description, with the row height
 * taken from the button size. Items and SelectedItem are typed wrappers over ItemsSource and the
 * base selection. WithSelection switches between single selection and none.
 */
using System.Collections.ObjectModel;
using DraneRex.Droid;
using DraneRex.Objects;
using Xamarin.Forms;

namespace DraneRex.Controls
{
    /// <summary>
    /// Список строк ListItem (Description). При WithSelection = false строки не выделяются.
    /// </summary>
    public class ListBox : ListView
    {
        public ObservableCollection<ListItem> Items
        {
            // A null source reads as null, but a source of any other collection type set through
            // the base property makes this cast throw.
            get { return (ObservableCollection<ListItem>)ItemsSource; }
            set { ItemsSource = value; }
        }

        public new ListItem SelectedItem
        {
            get { return (ListItem)base.SelectedItem; }
            set { base.SelectedItem = value; }
        }

        public bool WithSelection
        {
            get { return SelectionMode != ListViewSelectionMode.None; }
            set { SelectionMode = value ? ListViewSelectionMode.Single : ListViewSelectionMode.None; }
        }

        public ListBox()
        {
            BackgroundColor = BaseControl.EditColor;
            SeparatorColor = BaseControl.BackGroundColor;
            // RowHeight takes an int, so a fractional button size is truncated; for example, 48.7
            // becomes 48.
            RowHeight = (int)MainActivity.BaseControl.MinSizeButton;
            ItemTemplate = new DataTemplate(() =>
            {
                var label = new LabelEx { VerticalOptions = LayoutOptions.Center, Margin = new Thickness(5, 0) };
                label.SetBinding(Label.TextProperty, nameof(ListItem.Description));
                return new ViewCell { View = label };
            });
        }
    }
}
