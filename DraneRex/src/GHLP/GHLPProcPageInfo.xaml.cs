/*
 * Shows details of the goods page's current item: the formatted article name, price, country,
 * remaining stock, measurement, barcodes, extra properties, layout text and a thumbnail. SetModel
 * must run first, because it stores the model and creates the barcode, property and layout child
 * views that ArticleInfoText fills. ReloadInfo then shows or hides each section depending on
 * whether an item is selected, and refreshes their contents. The reload button asks the model for
 * fresh stock through a callback. Tapping the thumbnail opens a modal ImageDlg, which is tracked
 * in a field so only one is open at a time.
 */
using DraneRex.Controls;
using DraneRex.Core;
using DraneRex.Dialogs;
using DraneRex.Droid;
using DraneRex.Objects;
using System;
using System.Collections.ObjectModel;
using System.IO;
using Xamarin.Forms.Xaml;
using Xamarin.Forms;

namespace DraneRex.GHLP
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GHLPProcPageInfo : ContentPage
    {
        private GHLPProcModel _model;
        /// <summary>
        /// Non-null while the full-size image dialog is open; OnShowImage uses it to avoid pushing
        /// a second one.
        /// </summary>
        private ImageDlg _imageDlg;
        private ListViewBarCode _bcList;
        private ListViewAddProp _apList;
        private LayoutCtrl _layoutInfo;

        public GHLPProcPageInfo()
        {
            InitializeComponent();
        }

        public GHLPProcDlg ParentDlg => (GHLPProcDlg)Parent;
        public GHLPGoodRow CurrentItem => ParentDlg.GoodsPage.CurrentItem;
        /// <summary>
        /// Colors come from this shared instance, while sizes in ReloadInfo use
        /// _model.BaseControl.TextHeight.
        /// </summary>
        private BaseControl BaseControl => MainActivity.BaseControl;

        public void SetModel(GHLPProcModel model)
        {
            _model = model;
            InfoLayout.BackgroundColor = BaseControl.BtDisableColor;
            
            // These child views exist only after SetModel, so calling ArticleInfoText earlier
            // would dereference null lists.
            _bcList = new ListViewBarCode();
            expBC.AddContain(_bcList);
            _apList = new ListViewAddProp();
            propBC.AddContain(_apList);

            // The stock refresh button is hidden unless the server passes
            // IsValidZentemexVersion("1.40", 1).
            if (!model.MainModel.IsValidZentemexVersion("1.40", 1))
            {
                btReload.IsVisible = false;
            }

            _layoutInfo = new LayoutCtrl();
            layoutBC.AddContain(_layoutInfo);
        }

        public void ReloadInfo()
        {
            // With no item, every detail section is hidden and only TextLB is shown.
            expBC.IsVisible = CurrentItem != null;
            propBC.IsVisible = CurrentItem != null;
            InfoLayout.IsVisible = CurrentItem != null;
            BottomStack.IsVisible = CurrentItem != null;
            TextLB.IsVisible = CurrentItem == null;

            // ArticleInfoText checks for null itself, so it is safe to call before the branch.
            ArticleInfoText();
            if (CurrentItem != null)
            {
                PriceLB.Text = CurrentItem.Price.ToPriceStr();
                CountryLB.Text = CurrentItem.Country;
                RemainLB.Text = CurrentItem.RemainCurrentStr;
                Measurement.Text = CurrentItem.Measurement;
                // For example, a TextHeight of 20 gives a minimum height of 80, which leaves room
                // for about four lines of text.
                ArticleLB.MinimumHeightRequest = Convert.ToInt32(_model.BaseControl.TextHeight * 4);

                ShowImage();
            }
            else
            {
                // Other labels keep their old text here but are already hidden by the flags above.
                ImageLayout.IsVisible = false;
            }

            // The thumbnail frame is square, three text heights per side; a TextHeight of 20 gives
            // 60 by 60.
            FrameImage.HeightRequest = _model.BaseControl.TextHeight * 3;
            FrameImage.WidthRequest = _model.BaseControl.TextHeight * 3;

            ImageLayout.BackgroundColor = BaseControl.BackGroundColor;
            FrameImage.BorderColor = BaseControl.BackGroundColor;
        }

        public void ArticleInfoText()
        {
            if (CurrentItem != null)
            {
                // A new FormattedString each time keeps spans from the previous item from piling
                // up.
                ArticleLB.FormattedText = new FormattedString();
                ArticleLB.FormattedText.Spans.Add(new Span()
                    {Text = CurrentItem.Article + " ", FontAttributes = FontAttributes.Bold, ForegroundColor = BaseControl.EditColor, FontSize = BaseControl.TextHeight});
                ArticleLB.FormattedText.Spans.Add(new Span()
                    {Text = CurrentItem.ShortName + " " + CurrentItem.SubArticle.FormatSubArticleString(), ForegroundColor = BaseControl.TextColor, FontSize = BaseControl.TextHeight});

                // The collections are replaced rather than edited, so the lists show only the
                // current article's rows.
                _bcList.BCRows = new ObservableCollection<Smt_Barcode>(_model.MainModel.GetArticleBarcodesBD(CurrentItem.Article, CurrentItem.SubArticle, true));
                _apList.PropRows = new ObservableCollection<Smt_Props>(_model.MainModel.GetProps(CurrentItem.Article));

                string layoutInfo = _model.MainModel.GetLayout(CurrentItem.Article);
                _layoutInfo.SetText(layoutInfo);
                // The layout section is hidden when GetLayout returns null or an empty string.
                layoutBC.IsVisible = !string.IsNullOrEmpty(layoutInfo);
            }
        }

        private void OnReload(object sender, EventArgs e)
        {
            // The callback may run after the user has moved to another item; it writes into
            // the item that was current when the request was made.
            var item = CurrentItem;
            _model.GetRemainSRV(item.Article, item.SubArticle, (sb1, ev) =>
            {
                // RemainCurrent changes only when sb1 is non-null; the label is refreshed
                // either way while that item is still current.
                if (sb1 != null) item.RemainCurrent = ev;
                if (CurrentItem == item)
                    RemainLB.Text = item.RemainCurrentStr;
            });
        }

        private void OnShowImage(object sender, EventArgs e)
        {
            if (_imageDlg == null)
            {
                // The callback closes the modal and clears the field, so a later tap can open a
                // new dialog.
                _imageDlg = new ImageDlg(_model.MainModel, CurrentItem.Article, (sndr, res) =>
                {
                    ParentDlg.Navigation.PopModalAsync();
                    _imageDlg = null;
                });
                // The field is set before the push, which is not awaited, so taps during the
                // transition do not open a second dialog.
                ParentDlg.Navigation.PushModalAsync(_imageDlg);
            }
        }

        private void ShowImage()
        {
            try
            {
                if (CurrentItem != null)
                {
                    string imageName = _model.MainModel.GetImagePath(CurrentItem.Article);
                    if (File.Exists(imageName))
                    {
                        ImageLayout.IsVisible = true;
                        ImageS.Source = ImageSource.FromFile(imageName);
                    }
                    else
                    {
                        // When the file is missing, the whole image area is hidden instead of
                        // showing an empty frame.
                        ImageLayout.IsVisible = false;
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
