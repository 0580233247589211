/*
 * Shows a picture for the model's current article, and falls back to a text label when there is no
 * article, no image file, or the lookup throws. SetModel must be called before Refresh, and
 * Refresh only changes the view when the article differs from the last one handled.
 */
using System;
using DraneRex.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.PCTR
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PCTRProcPageImage : ContentPage
    {
        private PCTRProcModel _model;

        /// <summary>
        /// Starts empty, so a first Refresh with an empty article changes nothing and the initial
        /// visibility stays as it is.
        /// </summary>
        private string _currentArticle = string.Empty;

        public PCTRProcPageImage()
        {
            InitializeComponent();
            ImageStack.BackgroundColor = BaseControl.BtDisableColor;
        }

        public void SetModel(PCTRProcModel model)
        {
            _model = model;
        }

        public void Refresh()
        {
            if (_model.Article != _currentArticle)
            {
                // Stored before loading, so a missing or failing image is not retried until the
                // article changes.
                _currentArticle = _model.Article;
                if (string.IsNullOrEmpty(_model.Article))
                {
                    ImageS.Source = null;
                    ImageStack.IsVisible = false;
                    TextLB.IsVisible = true;
                    return;
                }

                try
                {
                    var path = _model.PCTRModel.GetImagePath(_model.Article);

                    if (System.IO.File.Exists(path))
                    {
                        ImageS.Source = ImageSource.FromFile(path);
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
                    // An exception from resolving the path or checking the file shows the label
                    // instead of propagating.
                    ImageStack.IsVisible = false;
                    TextLB.IsVisible = true;
                }
            }
        }
    }
}
