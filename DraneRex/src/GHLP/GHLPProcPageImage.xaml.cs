/*
 * Shows a picture of the item currently selected on the parent dialog's goods page, or a text
 * label when there is no item or no picture. ReloadImage compares the selected article with the
 * last one it handled and only updates the view when the article has changed. The picture path
 * comes from the model given to SetModel, so SetModel should be called before ReloadImage sees a
 * non-empty article.
 */
using DraneRex.Controls;
using DraneRex.Core;
using System;
using System.IO;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.GHLP
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GHLPProcPageImage : ContentPage
    {
        /// <summary>
        /// The page must be hosted in a GHLPProcDlg, and every member that reaches the goods page
        /// goes through this cast.
        /// </summary>
        public GHLPProcDlg ParentDlg => (GHLPProcDlg)Parent;
        public GHLPGoodRow CurrentItem => ParentDlg.GoodsPage.CurrentItem;
        private string RealArticle
        {
            get
            {
                if (ParentDlg.GoodsPage.CurrentItem == null) return string.Empty;
                return ParentDlg.GoodsPage.CurrentItem.Article;
            }
        }

        /// <summary>
        /// Starts empty, so while nothing is selected ReloadImage changes nothing and the layout
        /// keeps its XAML state.
        /// </summary>
        private string _currentArticle = string.Empty;

        private GHLPProcModel _model;

        public GHLPProcPageImage()
        {
            InitializeComponent();
            ImageStack.BackgroundColor = BaseControl.BtDisableColor;
        }

        public void SetModel(GHLPProcModel model)
        {
            _model = model;
        }

        public void ReloadImage()
        {
            // If the picture file appears later for the same article, it is not checked again
            // until the selection changes.
            if (RealArticle != _currentArticle)
            {
                _currentArticle = RealArticle;
                if (String.IsNullOrEmpty(RealArticle))
                {
                    // Clearing the source drops the previous item's picture, not just hides it.
                    ImageS.Source = null;    
                    ImageStack.IsVisible = false;
                    TextLB.IsVisible = true;
                    return;
                }
                try
                {
                    // Any failure here, including a missing model, falls to the catch;
                    // _currentArticle is already updated, so the same article is not retried.
                    string imageName = _model.MainModel.GetImagePath(_currentArticle);
                    if (File.Exists(imageName))
                    {
                        ImageS.Source = ImageSource.FromFile(imageName);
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
        }
    }
}
