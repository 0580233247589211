/*
 * Inventory menu page that shows two process buttons, each enabled only when the parent's model
 * grants the matching right. Choosing one disables both buttons, has the parent close this page
 * and then start that process. The back button also only asks the parent to close the page.
 */
using DraneRex.Controls;
using DraneRex.Core;
using DraneRex.Objects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex
{
    /// <summary>
    /// Страница с видами инвентаризации.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainInventoryPage : ContentPage
    {
        private ModePage _parent;

        public MainInventoryPage(ModePage parent)
        {
            InitializeComponent();
            _parent = parent;

            // Установка цвета фона
            BodyStack.BackgroundColor = BaseControl.BackGroundColor;

            ciINVT.PathImage = new[] { "INVT.png", "INVT_D.png" };
            ciOINV.PathImage = new[] { "OINV.png", "OINV_D.png" };

            // Each right is checked by an enum value plus its code string; without the right the
            // button stays disabled.
            ciINVT.IsEnabled = _parent.MainModel.IsRight(SmtRights.INVT, "INVT");
            ciOINV.IsEnabled = _parent.MainModel.IsRight(SmtRights.OINV, "OINV");

            SMVersion.Text = parent.MainModel.GetVersionTxt();
        }


        private void OnInventory(object sender, System.EventArgs e)
        {
            // Both buttons are turned off first, so a second tap cannot start another process
            // while this one is being opened.
            ciINVT.IsEnabled = false;
            ciOINV.IsEnabled = false;

            OnSelectProcess(ProcessTypes.INVT);
        }

        private void OnOperInventory(object sender, System.EventArgs e)
        {
            ciINVT.IsEnabled = false;
            ciOINV.IsEnabled = false;

            OnSelectProcess(ProcessTypes.OINV);
        }

        /// <summary>
        /// Обработка выбора процесса.
        /// </summary>
        /// <param name="procType">Процесс.</param>
        private void OnSelectProcess(ProcessTypes procType)
        {
            _parent.CloseInventoryPage();
            _parent.SelectProcess(procType);
        }

        /// <summary>
        /// Перехват нажатия на кнопку "Назад".
        /// </summary>
        /// <returns>Result.</returns>
        protected override bool OnBackButtonPressed()
        {
            _parent.CloseInventoryPage();
            // Returning true marks the back press as handled, so the default navigation does not
            // also pop the page.
            return true;
        }
    }

}
