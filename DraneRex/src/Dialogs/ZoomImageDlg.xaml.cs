/*
 * Shows a photo file, or a text label instead when there is no file to show. Close answers true
 * and Back answers false, each only once.
 */
using System;
using System.IO;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.Dialogs
{
    /// <summary>
    /// Просмотр вложения (фото) с увеличением
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ZoomImageDlg : ContentPage
    {
        private EventHandler<bool> _onCloseHandler;

        public ZoomImageDlg(string fileName, EventHandler<bool> onCloseHandler)
        {
            _onCloseHandler = onCloseHandler;
            InitializeComponent();
            // A null or empty name, or a path with no file behind it, hides the image and shows
            // the label.
            bool isFile = !string.IsNullOrEmpty(fileName) && File.Exists(fileName);
            ImageS.Source = isFile ? ImageSource.FromFile(fileName) : null;
            ImageS.IsVisible = isFile;
            TextLB.IsVisible = !isFile;
        }

        private void OnClose(object sender, EventArgs e)
        {
            Close(true);
        }

        protected override bool OnBackButtonPressed()
        {
            Close(false);
            return true;
        }

        private void Close(bool result)
        {
            if (_onCloseHandler != null)
            {
                // The handler is cleared before the call, so a second close reports nothing.
                var handler = _onCloseHandler;
                _onCloseHandler = null;
                handler(this, result);
            }
        }
    }
}
