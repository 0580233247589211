/*
 * Pairs an EditBox with a square button that opens a modal list of preset strings; choosing one
 * replaces the field text, and free typing still works. SetVariants must load the list and the
 * dialog title first, otherwise the button does nothing. Edits, whether typed or from a chosen
 * variant, are re-raised as TextChanged with this control as sender.
 */
using System;
using System.Collections;
using System.Linq;
using DraneRex.Dialogs;
using Xamarin.Forms;

namespace DraneRex.Controls
{
    /// <summary>
    /// Поле ввода с выбором из списка вариантов (ранее введённые значения): кнопка открывает
    /// список, выбранный вариант становится текстом поля; можно ввести и новое значение.
    /// </summary>
    public class EditComboBox : ContentView
    {
        string[] _variants = new string[0];
        string _title = string.Empty;
        readonly ButtonSquare _button;

        public event EventHandler TextChanged;

        public EditBox EntryCtrl { get; }

        public string Text
        {
            get { return EntryCtrl.Text ?? string.Empty; }
            // Null is stored as an empty string, so the field and the getter agree.
            set { EntryCtrl.Text = value ?? string.Empty; }
        }

        public string Placeholder
        {
            get { return EntryCtrl.Placeholder; }
            set { EntryCtrl.Placeholder = value; }
        }

        /// <summary>Надпись кнопки списка ("..." по умолчанию)</summary>
        public string ButtonText
        {
            get { return _button.Text; }
            set { _button.Text = value; }
        }

        public EditComboBox()
        {
            EntryCtrl = new EditBox { HorizontalOptions = LayoutOptions.FillAndExpand };
            EntryCtrl.TextChanged += (sender, e) => TextChanged?.Invoke(this, e);
            _button = new ButtonSquare { Text = "..." };
            _button.Clicked += OnSelect;
            Content = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Spacing = 2,
                Children = { EntryCtrl, _button }
            };
        }

        public void SetVariants(IList variants, string title)
        {
            // Any list is copied to a string array through ToString; a null list becomes empty,
            // while null entries stay null.
            _variants = variants == null ? new string[0] : variants.Cast<object>().Select(x => x?.ToString()).ToArray();
            _title = title;
        }

        void OnSelect(object sender, EventArgs e)
        {
            // With no variants the tap is ignored, so no empty dialog is shown.
            if (_variants.Length == 0)
                return;
            INavigation navigation = Application.Current.MainPage.Navigation;
            navigation.PushModalAsync(new ListBoxSelectDlg(_title, _variants, (sndr, item) =>
            {
                // The dialog is popped in every case, and a null item leaves the text unchanged.
                navigation.PopModalAsync();
                if (item != null)
                    Text = item.Description;
            }));
        }
    }
}
