/*
 * Lets the user choose the basis for loading goods and hands that choice to the DISCModelCreate
 * given to the constructor. A new DISCSettingsModel is bound as the page's context, and its
 * LoadBase starts at SmJobBase.All. OK passes the chosen base on with false as the second
 * argument. Cancel and the hardware back button both call CloseSettingsDlg.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraneRex.Objects;

namespace DraneRex.DISC
{
    /// <summary>
    /// Основание загрузки товаров для уценки: все товары, группы, номенклатуры, зоны, элементы планограммы или загрузка
    /// в ходе работы.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DISCSettings : ContentPage
    {
        DISCModelCreate _create;
        DISCSettingsModel _model;

        public DISCSettings(DISCModelCreate create)
        {
            _create = create;
            _model = new DISCSettingsModel();
            InitializeComponent();
            BodyStack.BackgroundColor = Controls.BaseControl.BtDisableColor;
            BindingContext = _model;
            _model.LoadBase = SmJobBase.All;
        }

        void OnOK(object sender, EventArgs e)
        {
            _create.OnSelectInvSettings(_model.LoadBase, false);
        }

        void OnCancel(object sender, EventArgs e)
        {
            _create.CloseSettingsDlg();
        }

        protected override bool OnBackButtonPressed()
        {
            _create.CloseSettingsDlg();
            // Returning true marks the back press as handled, so Xamarin.Forms does not pop the
            // page itself and closing stays with the creator.
            return true;
        }
    }
}
