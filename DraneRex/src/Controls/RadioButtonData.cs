namespace DraneRex.Controls
{
    /// <summary>
    /// Один вариант выбора для BindableRadioGroup.
    /// </summary>
    public class RadioButtonData
    {
        public string Text { get; }
        public bool IsEnabled { get; }
        /// <summary>Высота строки варианта; 0 - по умолчанию.</summary>
        public double Height { get; }

        public RadioButtonData(string text, bool isEnabled, double height = 0)
        {
            Text = text;
            IsEnabled = isEnabled;
            Height = height;
        }
    }
}
