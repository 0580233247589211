/*
 * Pairs a CheckBox with a DatePicker so that a date can be left unset. The picker is enabled only
 * while the box is checked, and Date reads DateTime.MinValue whenever the box is clear. Each
 * change of the box, from a tap or from code, raises CheckChanged with the property name Checked.
 */
using System;
using System.ComponentModel;
using DraneRex.Droid;
using Xamarin.Forms;

namespace DraneRex.Controls
{
    /// <summary>
    /// Дата с флажком "задана". Без флажка Date равна DateTime.MinValue; присвоение
    /// DateTime.MinValue снимает флажок, другой даты - ставит.
    /// </summary>
    public class ValidDatePicker : ContentView
    {
        readonly CheckBox _checkCtrl;
        readonly DatePicker _dateCtrl;

        public event PropertyChangedEventHandler CheckChanged;

        public bool Checked
        {
            get { return _checkCtrl.IsChecked; }
            set { _checkCtrl.IsChecked = value; }
        }

        public DateTime Date
        {
            get { return Checked ? _dateCtrl.Date : DateTime.MinValue; }
            set
            {
                // MinValue is never written into the picker, so the last real date stays there and
                // reappears if the box is checked again.
                if (value != DateTime.MinValue)
                    _dateCtrl.Date = value;
                Checked = value != DateTime.MinValue;
            }
        }

        public ValidDatePicker()
        {
            // The picker starts disabled to match the initially unchecked box, and the
            // CheckedChanged handler keeps the two in step after that.
            _dateCtrl = new DatePicker
            {
                Format = "dd.MM.yyyy",
                IsEnabled = false,
                TextColor = BaseControl.TextColor,
                FontSize = MainActivity.BaseControl.TextHeight,
                VerticalOptions = LayoutOptions.Center
            };
            _checkCtrl = new CheckBox { Color = BaseControl.MainColor, VerticalOptions = LayoutOptions.Center };
            _checkCtrl.CheckedChanged += (sender, e) =>
            {
                _dateCtrl.IsEnabled = e.Value;
                CheckChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Checked)));
            };

            Content = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Spacing = 0,
                Children = { _checkCtrl, _dateCtrl }
            };
        }
    }
}
