/*
 * A square image button, visible only if the main activity reported camera scanning when the
 * button was built, that starts a scan through the main activity's GalvorioHMSBC on click. The
 * scan callback converts each non-empty value with BarcodeRecognizer.GetBarCodeRUS and passes it
 * to the handler stored by SetScanEvent.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using DraneRex.Dialogs;
using DraneRex.Scanner;
using System;
using Xamarin.Forms;

namespace DraneRex.Controls
{
    public class ButtonCamera : ButtonSquare
    {
        EventHandler<string> _eventHandler;

        public ButtonCamera()
        {
            this.ImageSource = "CameraScanner.png";
            // Visibility is read once here, so later changes to IsScanCamera do not show or hide
            // the button.
            this.IsVisible = Droid.MainActivity.Instance.IsScanCamera;
        }

        public void SetScanEvent(EventHandler<string> eventHandler)
        {
            _eventHandler = eventHandler;
        }

        public override async void OnClick()
        {
            try
            {
                GalvorioHMSBC();
            }
            catch (Exception)
            {
                MessageBox.Show("Ошибка чтения штрихкода", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        public void GalvorioHMSBC()
        {
            Droid.MainActivity.Instance.GalvorioHMSBC((sndr, val) =>
            {
                // Results arriving before SetScanEvent has stored a handler are dropped.
                if (!String.IsNullOrEmpty(val) && _eventHandler != null)
                {
                    _eventHandler(this, BarcodeRecognizer.GetBarCodeRUS(val));
                }
            });
        }
    }
}
