/*
 * Brings up the stored download settings, shows the group list only for the basis by groups, and
 * reads the classifier the first time that list is needed. For that basis, OK requires at least
 * one checked group and records the checked groups through MainModel before storing the settings
 * and passing them to GHLPModelCreate.OnSelectSettings. Cancel and Back leave everything to
 * CloseSettingsDlg and store nothing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DraneRex.Controls;
using DraneRex.Core;
using DraneRex.Dialogs;
using DraneRex.Objects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.GHLP
{
    /// <summary>
    /// Settings of the goods reference download: the basis (all goods, goods groups, or loading while working),
    /// the images and the planogram control, and for a basis by groups the groups themselves (the classifier
    /// GHLPModel reads before this dialog opens). The last choice is offered again; OK stores it and starts the
    /// download.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GHLPSettingsDlg : ContentPage
    {
        private GHLPModelCreate _modelCreate;
        private GHLPSettingsModel _model;
        private List<ListItem> _classifs;
        /// <summary>
        /// Read from the settings and written back unchanged: no control on this page sets it.
        /// </summary>
        private bool _isOnlyNullRemain;

        private MainModel MainModel { get { return _modelCreate.MainModel; } }

        public GHLPSettingsDlg(GHLPModelCreate modelCreate)
        {
            _modelCreate = modelCreate;
            _model = new GHLPSettingsModel();
            _model.PropertyChanged += OnModelChanged;
            InitializeComponent();
            BodyStack.BackgroundColor = BaseControl.BtDisableColor;
            BindingContext = _model;

            bool isLoadImage, isByPG;
            // Setting LoadBase can run OnModelChanged before the page has a parent; the classifier
            // read is then left to OnAppearing.
            _model.LoadBase = UserSettings.GHLP.GetLoadSettings(out isLoadImage, out _isOnlyNullRemain, out isByPG);
            cbLoadImage.Checked = isLoadImage;
            cbByPG.Checked = isByPG;
        }

        private void OnModelChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != "SelectedIndex")
                return;
            ClassifLayout.IsVisible = _model.LoadBase == SmJobBase.ByClassifs;
            // Reading waits until the page is attached, and _classifs stays non-null afterwards,
            // so switching the basis back and forth keeps the checks already made.
            if (ClassifLayout.IsVisible && _classifs == null && Parent != null)
                LoadClassifs();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Covers a basis by groups chosen before the page appeared, when OnModelChanged
            // skipped the read.
            if (ClassifLayout.IsVisible && _classifs == null)
                LoadClassifs();
        }

        private void LoadClassifs()
        {
            // Reads the goods classifier, not the matrices. Rows come in NormTree order and show
            // as path and name, e.g. "1.2. Juices".
            _classifs = new SelectClassifierModel(MainModel, false).GetClassifs()
                .Select(c => new ListItem(c.ID, c.Tree + " " + c.Name)).ToList();
            ClassifView.ItemsSource = _classifs;
        }

        private void OnClassifTapped(object sender, ItemTappedEventArgs e)
        {
            if (e.Item is ListItem item)
                item.IsChecked = !item.IsChecked;
            // Clearing the selection lets the same row be tapped again to uncheck it, and leaves
            // no highlight.
            ClassifView.SelectedItem = null;
        }

        private void OnOK(object sender, EventArgs e)
        {
            if (_model.LoadBase == SmJobBase.ByClassifs)
            {
                // If the list was never read, no group is checked and the message below is shown.
                List<ClassifierTreeNode> groups = (_classifs ?? new List<ListItem>()).Where(c => c.IsChecked).Select(c => new ClassifierTreeNode { ID = (int)c.Value }).ToList();
                if (groups.Count == 0)
                {
                    MessageBox.Show("Выберите группы товаров", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // Groups are recorded only for this basis, and before the settings are stored.
                MainModel.InsertProcClassifOrMatrixs(groups);
            }
            UserSettings.GHLP.SetLoadSettings(_model.LoadBase, cbLoadImage.Checked, _isOnlyNullRemain, cbByPG.Checked);
            _modelCreate.OnSelectSettings(_model.LoadBase, cbLoadImage.Checked, _isOnlyNullRemain, cbByPG.Checked);
        }

        private void OnCancel(object sender, EventArgs e)
        {
            _modelCreate.CloseSettingsDlg();
        }

        protected override bool OnBackButtonPressed()
        {
            _modelCreate.CloseSettingsDlg();
            return true;
        }
    }
}
