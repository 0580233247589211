/*
 * Builds one RadioButtonEx for each RadioButtonData in ItemsSource and keeps the two-way
 * SelectedIndex in step with the checked button. Setting ItemsSource rebuilds all the buttons.
 * Setting SelectedIndex checks only the button at that position, so an index outside the range,
 * such as the default -1, leaves every button unchecked. When a button turns on, it writes its
 * position to SelectedIndex, and that change unchecks the others.
 */
using System.Collections;
using System.Collections.Generic;
using Xamarin.Forms;

namespace DraneRex.Controls
{
    /// <summary>
    /// Группа переключателей по списку RadioButtonData (ItemsSource); SelectedIndex - номер
    /// включённого, -1 - ни одного. Включение одного выключает остальные.
    /// </summary>
    public class BindableRadioGroup : StackLayout
    {
        /// <summary>
        /// Kept in the same order as Children; a button's position here is its SelectedIndex.
        /// </summary>
        readonly List<RadioButtonEx> _buttons = new List<RadioButtonEx>();

        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create("ItemsSource", typeof(IEnumerable),
            typeof(BindableRadioGroup), propertyChanged: (bindable, oldVal, newVal) => ((BindableRadioGroup)bindable).Fill());

        public static readonly BindableProperty SelectedIndexProperty = BindableProperty.Create("SelectedIndex", typeof(int),
            typeof(BindableRadioGroup), -1, BindingMode.TwoWay,
            propertyChanged: (bindable, oldVal, newVal) => ((BindableRadioGroup)bindable).ShowSelected());

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public int SelectedIndex
        {
            get { return (int)GetValue(SelectedIndexProperty); }
            set { SetValue(SelectedIndexProperty, value); }
        }

        void Fill()
        {
            Children.Clear();
            _buttons.Clear();
            if (ItemsSource == null)
                return;
            // The foreach casts each item, so every item in ItemsSource must be a RadioButtonData.
            foreach (RadioButtonData data in ItemsSource)
            {
                var rb = new RadioButtonEx { Text = data.Text, IsEnabled = data.IsEnabled };
                if (data.Height > 0)
                    rb.HeightRequest = data.Height;
                rb.PropertyChanged += (sender, e) =>
                {
                    // Only turning a button on is handled. Buttons turned off by ShowSelected
                    // therefore never reset SelectedIndex.
                    if (e.PropertyName == "Checked" && rb.Checked)
                        SelectedIndex = _buttons.IndexOf(rb);
                };
                _buttons.Add(rb);
                Children.Add(rb);
            }
            // Applies a SelectedIndex that was set before the items arrived to the newly built
            // buttons.
            ShowSelected();
        }

        void ShowSelected()
        {
            for (int i = 0; i < _buttons.Count; i++)
                _buttons[i].Checked = i == SelectedIndex;
        }
    }
}
