/*
 * Lets the user choose the load basis of a new stock control. For a basis by goods groups, the
 * user also ticks groups from the classifier fetched from the server. Changes to the model's
 * SelectedIndex toggle the group list and trigger the first fetch. OK writes the ticked groups and
 * hands the basis to OINVModelCreate, while Cancel and back only close the dialog.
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

namespace DraneRex.OINV
{
    /// <summary>
    /// Settings of a new stock control: the basis of the goods to load and, for a basis by goods
    /// groups, the groups themselves (the classifier is read from the server). OK stores the
    /// choice and starts the download.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OINVSettings : ContentPage
    {
        private OINVModelCreate _modelCreate;
        private OINVSettingsModel _model;
        private List<ListItem> _classifs;

        private MainModel MainModel { get { return _modelCreate.MainModel; } }

        public OINVSettings(OINVModelCreate modelCreate)
        {
            _modelCreate = modelCreate;
            _model = new OINVSettingsModel();
            // Subscribed before LoadBase is set below, so that assignment can already toggle the
            // group list.
            _model.PropertyChanged += OnModelChanged;
            InitializeComponent();
            BodyStack.BackgroundColor = BaseControl.BtDisableColor;
            BindingContext = _model;
            _model.LoadBase = SmJobBase.ByClassifs;
        }

        private void OnModelChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != "SelectedIndex")
                return;
            ClassifLayout.IsVisible = _model.LoadBase == SmJobBase.ByClassifs;
            // Parent is still null during construction, so the fetch is left for OnAppearing.
            if (ClassifLayout.IsVisible && _classifs == null && Parent != null)
                LoadClassifs();
        }

        /// <summary>The classifier is read once the dialog is shown, not while it is being built.</summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            if (ClassifLayout.IsVisible && _classifs == null)
                LoadClassifs();
        }

        private void LoadClassifs()
        {
            // An empty list is set at once so later null checks do not start a second request. If
            // reading fails the list stays empty and the fetch is not retried, so OK then asks the
            // user to choose groups.
            _classifs = new List<ListItem>();
            MainModel.GetClassifsSRV(_modelCreate.BO, (sndr, ev) =>
            {
                if (!MainModel.IsDataReaded)
                {
                    if (MainModel.LastException != null)
                        ErrorHandler.Report(MainModel.LastException);
                    return;
                }
                _classifs = new SelectClassifierModel(MainModel, false).GetClassifs()
                    .Select(c => new ListItem(c.ID, c.Tree + " " + c.Name)).ToList();
                ClassifView.ItemsSource = _classifs;
            });
        }

        private void OnClassifTapped(object sender, ItemTappedEventArgs e)
        {
            if (e.Item is ListItem item)
                item.IsChecked = !item.IsChecked;
            // Clearing the selection lets the same item be tapped again to toggle it back.
            ClassifView.SelectedItem = null;
        }

        private void OnOK(object sender, EventArgs e)
        {
            if (_model.LoadBase == SmJobBase.ByClassifs)
            {
                // For example, three ticked items give three nodes carrying only their IDs; with
                // none ticked the dialog stays open and shows a warning.
                List<ClassifierTreeNode> groups = (_classifs ?? new List<ListItem>()).Where(c => c.IsChecked).Select(c => new ClassifierTreeNode { ID = (int)c.Value }).ToList();
                if (groups.Count == 0)
                {
                    MessageBox.Show("Выберите группы товаров", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                MainModel.InsertProcClassifOrMatrixs(groups);
            }
            _modelCreate.OnSelectSettings(_model.LoadBase);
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
