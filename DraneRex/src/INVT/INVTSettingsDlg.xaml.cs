/*
 * Lets the user pick the basis for a new inventory job. It binds an INVTSettingsModel built from
 * the device's card count and starts with the All basis. OK passes the chosen basis to
 * INVTModelCreate, while Cancel and the Back button close the page through that same object.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraneRex.Objects;

namespace DraneRex.INVT
{
    /// <summary>
    /// Основание новой инвентаризации: все товары, группы, номенклатуры, зоны, элементы планограммы, загрузка в ходе
    /// работы или ранее считанные данные.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class INVTSettingsDlg : ContentPage
    {
        INVTModelCreate _create;
        INVTSettingsModel _model;

        public INVTSettingsDlg(INVTModelCreate create, int countCard)
        {
            _create = create;
            _model = new INVTSettingsModel(countCard);
            InitializeComponent();
            BodyStack.BackgroundColor = Controls.BaseControl.BtDisableColor;
            BindingContext = _model;
            _model.LoadBase = SmJobBase.All;
        }

        void OnOK(object sender, EventArgs e)
        {
            _create.OnSelectSettings(_model.LoadBase);
        }

        void OnCancel(object sender, EventArgs e)
        {
            _create.CloseSettingsDlg();
        }

        protected override bool OnBackButtonPressed()
        {
            _create.CloseSettingsDlg();
            // Returning true stops the default back navigation; the modal page is popped by
            // CloseSettingsDlg instead.
            return true;
        }
    }
}
