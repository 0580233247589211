namespace DraneRex.Controls
{
    /// <summary>
    /// Переключатель с надписью. Нажатие только включает его; выключают его остальные переключатели
    /// группы (страница по PropertyChanged "Checked" или BindableRadioGroup).
    /// </summary>
    public class RadioButtonEx : CheckBoxEx
    {
        protected override void OnCheckChanged(bool value)
        {
            // Set from code, Checked is already false when the box follows it; a tap on a checked
            // radio is undone.
            if (!value && Checked)
                CheckCtrl.IsChecked = true;
            else
                Checked = value;
        }

        protected override void OnTextTapped()
        {
            if (IsEnabled)
                Checked = true;
        }
    }
}
