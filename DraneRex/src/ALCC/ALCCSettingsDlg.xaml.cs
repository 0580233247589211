using System;
using DraneRex.Controls;
using DraneRex.Objects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.ALCC
{
    /// <summary>
    /// Settings of a count without a waybill: which goods are loaded (all, the chosen groups or matrices, or
    /// none and looked up on the server while counting). OK starts the download.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ALCCSettingsDlg : ContentPage
    {
        ALCCModelCreate _modelCreate;
        ALCCSettingsModel _model;

        public ALCCSettingsDlg(ALCCModelCreate modelCreate)
        {
            _modelCreate = modelCreate;
            _model = new ALCCSettingsModel();
            InitializeComponent();
            BodyStack.BackgroundColor = BaseControl.BtDisableColor;
            BindingContext = _model;
            _model.LoadBase = SmJobBase.All;
        }

        void OnOK(object sender, EventArgs e)
        {
            _modelCreate.OnSelectSettings(_model.LoadBase);
        }

        void OnCancel(object sender, EventArgs e)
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
