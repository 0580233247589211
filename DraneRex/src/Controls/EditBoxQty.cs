using System;
using Xamarin.Forms;

namespace DraneRex.Controls
{
    /// <summary>
    /// Поле ввода количества.
    /// </summary>
    public class EditBoxQty : EditBox
    {
        public EditBoxQty()
        {
            Keyboard = Keyboard.Numeric;
            HorizontalTextAlignment = TextAlignment.End;
        }

        /// <summary>
        /// Коротко подсвечивает поле, чтобы пользователь заметил новое количество.
        /// </summary>
        public void StartAnimation()
        {
            BackgroundColor = BaseControl.BackGroundColor;
            Device.StartTimer(TimeSpan.FromMilliseconds(500), () =>
            {
                BackgroundColor = BaseControl.EditColor;
                return false;
            });
        }
    }
}
