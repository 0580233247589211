/*
 * Scales Content with a pinch gesture, keeping it between 1 and MaxScale. A gesture start saves
 * the current scale and anchors at the pinch point. Each update then adds its step, weighted by
 * that saved scale.
 */
using System;
using Xamarin.Forms;

namespace DraneRex.Controls
{
    /// <summary>
    /// Увеличение содержимого жестом "щипок": от исходного размера до MaxScale раз, вокруг
    /// точки жеста.
    /// </summary>
    public class PinchToZoomContainer : ContentView
    {
        double _startScale = 1;

        public double MaxScale { get; set; } = 4;

        public PinchToZoomContainer()
        {
            var pinch = new PinchGestureRecognizer();
            pinch.PinchUpdated += OnPinchUpdated;
            GestureRecognizers.Add(pinch);
        }

        void OnPinchUpdated(object sender, PinchGestureUpdatedEventArgs e)
        {
            if (Content == null)
                return;
            switch (e.Status)
            {
                case GestureStatus.Started:
                    _startScale = Content.Scale;
                    Content.AnchorX = e.ScaleOrigin.X;
                    Content.AnchorY = e.ScaleOrigin.Y;
                    break;
                case GestureStatus.Running:
                    // e.Scale is the change since the last update, so with a start scale of 2, a
                    // step of 1.1 adds 0.2 before clamping to 1..MaxScale.
                    Content.Scale = Math.Max(1, Math.Min(MaxScale, Content.Scale + (e.Scale - 1) * _startScale));
                    break;
            }
        }
    }
}
