/*
 * Picker that remembers the wanted text in _text and matches it against each item's ToString().
 * Matching runs both when Text is set and when SetVariants supplies items, so either can come
 * first.
 */
using System.Collections;
using DraneRex.Droid;
using Xamarin.Forms;

namespace DraneRex.Controls
{
    /// <summary>
    /// Выпадающий список. Text - текст выбранного варианта; его можно задать до SetVariants,
    /// тогда при заполнении выбирается вариант с этим текстом.
    /// </summary>
    public class ComboBoxEx : Picker
    {
        string _text = string.Empty;

        public string Text
        {
            // Until an item is selected, the remembered text is returned, so a Text set before the
            // items exist reads back unchanged.
            get { return SelectedItem?.ToString() ?? _text; }
            set
            {
                _text = value ?? string.Empty;
                SelectByText();
            }
        }

        public object Value
        {
            get { return SelectedItem; }
            set { SelectedItem = value; }
        }

        public ComboBoxEx()
        {
            TextColor = BaseControl.TextColor;
            BackgroundColor = BaseControl.EditColor;
            FontSize = MainActivity.BaseControl.TextHeight;
        }

        public void SetVariants(IList variants, string title)
        {
            Title = title;
            ItemsSource = variants;
            SelectByText();
        }

        void SelectByText()
        {
            if (ItemsSource == null)
                return;
            // The first item whose text matches wins; with no match, the current selection stays.
            // Example: variants "A" and "B" with Text "B" gives SelectedIndex 1.
            for (int i = 0; i < ItemsSource.Count; i++)
            {
                if (ItemsSource[i]?.ToString() == _text)
                {
                    SelectedIndex = i;
                    return;
                }
            }
        }
    }
}
