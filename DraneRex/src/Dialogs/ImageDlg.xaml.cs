/*
 * Page that shows an article's image when its file exists and a text label otherwise. Pressing
 * back reports false to the caller's handler once and leaves the page in place.
 */
using System;
using System.IO;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.Dialogs
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ImageDlg : ContentPage
    {
        private EventHandler<bool> _onResultHandler;
        public ImageDlg(MainModel model, string article, EventHandler<bool> onResultHandler)
        {
            _onResultHandler = onResultHandler;
            InitializeComponent();
            ImageStack.BackgroundColor = Controls.BaseControl.BtDisableColor;
            ReloadImage(model, article);

        }
        /// <summary>
        /// Can be called again to switch articles. A null or empty article clears the image source,
        /// but a missing file only hides the image stack.
        /// </summary>
        public void ReloadImage(MainModel model, string article)
        {
            if (String.IsNullOrEmpty(article))
            {
                ImageS.Source = null;
                ImageStack.IsVisible = false;
                TextLB.IsVisible = true;
                return;
            }
            try
            {
                var iPath = model.GetImagePath(article);
                if (File.Exists(iPath))
                {
                    ImageS.Source = ImageSource.FromFile(iPath);
                    ImageStack.IsVisible = true;
                    TextLB.IsVisible = false;
                }
                else
                {
                    ImageStack.IsVisible = false;
                    TextLB.IsVisible = true;
                }
            }
            catch (Exception)
            {
                ImageStack.IsVisible = false;
                TextLB.IsVisible = true;
            }
        }
        protected override bool OnBackButtonPressed()
        {
            if (_onResultHandler != null)
            {
                _onResultHandler(null, false);
                // Clearing the handler stops repeated back presses from reporting again.
                _onResultHandler = null;
            }
            // Returning true cancels the default back navigation, which leaves closing the page to
            // the handler.
            return true;
        }
    }
}
