/*
 * Lets the user pick the basis of a new order through a bound ORDZSettingsModel and hands the
 * choice to ORDZModelCreate; closing goes through the creator so that it can open the dialog
 * again.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraneRex.Objects;

namespace DraneRex.ORDZ
{
    /// <summary>
    /// Основание нового заказа: группы товаров, номенклатуры, зоны инвентаризации, элементы планограммы или соглашение
    /// о поставках.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ORDZSettingsDlg : ContentPage
    {
        ORDZModelCreate _create;
        ORDZSettingsModel _model;

        public ORDZSettingsDlg(ORDZModelCreate create)
        {
            _create = create;
            _model = new ORDZSettingsModel(create);
            InitializeComponent();
            BodyStack.BackgroundColor = Controls.BaseControl.BtDisableColor;
            BindingContext = _model;
            // ByClassifs is the preset basis each time the dialog opens.
            _model.LoadBase = SmJobBase.ByClassifs;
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
            // Returning true keeps the platform from popping the page itself; CloseSettingsDlg
            // pops it and clears the creator's reference.
            return true;
        }
    }
}
