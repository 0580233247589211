/*
 * Lays out an EditBox and a Button in one horizontal row and re-raises their events with this
 * control as sender. Both the Enter key (Completed) and a button tap come out as the single
 * Clicked event, and text edits pass through as TextChanged.
 */
using System;
using DraneRex.Droid;
using Xamarin.Forms;

namespace DraneRex.Controls
{
    /// <summary>
    /// Поле ввода с кнопкой справа (поиск по списку): Clicked - нажатие кнопки или Enter в поле.
    /// </summary>
    public class EditButton : ContentView
    {
        readonly Button _button;

        public event EventHandler Clicked;
        public event EventHandler<TextChangedEventArgs> TextChanged;

        public EditBox EntryCtrl { get; }

        public string Text
        {
            // An unset entry reads as an empty string, so callers can compare or trim the text
            // without a null check.
            get { return EntryCtrl.Text ?? string.Empty; }
            set { EntryCtrl.Text = value; }
        }

        public string ButtonText
        {
            get { return _button.Text; }
            set { _button.Text = value; }
        }

        public ImageSource Image
        {
            get { return _button.ImageSource; }
            set { _button.ImageSource = value; }
        }

        public EditButton()
        {
            EntryCtrl = new EditBox { HorizontalOptions = LayoutOptions.FillAndExpand };
            EntryCtrl.TextChanged += (sender, e) => TextChanged?.Invoke(this, e);
            // Completed is routed to Clicked as well, so pressing Enter in the field does the same
            // as tapping the button.
            EntryCtrl.Completed += (sender, e) => Clicked?.Invoke(this, e);

            _button = new Button
            {
                WidthRequest = MainActivity.BaseControl.MinSizeButton,
                BackgroundColor = BaseControl.MainColor,
                TextColor = BaseControl.EditColor
            };
            _button.Clicked += (sender, e) => Clicked?.Invoke(this, e);

            Content = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Spacing = 2,
                Children = { EntryCtrl, _button }
            };
        }
    }
}
