using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraneRex.Objects;

namespace DraneRex.MARK
{
    /// <summary>
    /// Основание загрузки товаров для подсчёта кодов КИЗ без документа: все товары, группы, номенклатуры, зоны,
    /// элементы планограммы или загрузка в ходе работы.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MARKSettingsDlg : ContentPage
    {
        MARKModelCreate _create;
        MARKSettingsModel _model;

        public MARKSettingsDlg(MARKModelCreate create)
        {
            _create = create;
            _model = new MARKSettingsModel();
            InitializeComponent();
            BodyStack.BackgroundColor = Controls.BaseControl.BtDisableColor;
            BindingContext = _model;
            _model.LoadBase = SmJobBase.All;
        }

        void OnOK(object sender, EventArgs e)
        {
            _create.OnSelectSettings(_model.LoadBase, false);
        }

        void OnCancel(object sender, EventArgs e)
        {
            _create.CloseSettingsDlg();
        }

        protected override bool OnBackButtonPressed()
        {
            _create.CloseSettingsDlg();
            return true;
        }
    }
}
