using System;
using Xamarin.Forms;

namespace DraneRex.Controls
{
    /// <summary>
    /// Рамка без тени; нажатие на неё вызывает Clicked.
    /// </summary>
    public class FrameEx : Frame
    {
        public event EventHandler Clicked;

        public FrameEx()
        {
            HasShadow = false;
            var tap = new TapGestureRecognizer();
            tap.Tapped += (sender, e) => Clicked?.Invoke(this, e);
            GestureRecognizers.Add(tap);
        }
    }
}
