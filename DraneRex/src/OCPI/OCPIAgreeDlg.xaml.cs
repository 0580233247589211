/*
 * Shows only the order rows whose picked quantity differs from the ordered one, reloading the
 * specification first when the parent dialog asks for it. Yes, No and Back report the user's
 * answer to the handler.
 */
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.OCPI
{
    /// <summary>Согласование заказа: строки, собранные не так, как заказано; обработчик получает ответ пользователя.</summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OCPIAgreeDlg : ContentPage
    {
        EventHandler<bool> _onResultHandler;

        public OCPIAgreeDlg(OCPIProcPageSpec specPage, EventHandler<bool> onResultHandler)
        {
            _onResultHandler = onResultHandler;
            InitializeComponent();
            if (specPage.ParentDlg.IsNeedReloadSpec)
                specPage.ReloadSpec();
            // For example, a row ordered 5 and picked 3 is listed, while a row with both at 5 is
            // not.
            RowsView.ItemsSource = specPage.SpecRows.Where(r => r.RealQuantityEx != r.Quantity).ToList();
        }

        void OnResult(bool isAgree)
        {
            // The handler runs at most once; the first answer clears it, so later taps or Back do
            // nothing.
            if (_onResultHandler != null)
            {
                _onResultHandler(this, isAgree);
                _onResultHandler = null;
            }
        }

        void OnYes(object sender, EventArgs e)
        {
            OnResult(true);
        }

        void OnNo(object sender, EventArgs e)
        {
            OnResult(false);
        }

        protected override bool OnBackButtonPressed()
        {
            // Leaving with Back counts as disagreement.
            OnResult(false);
            return true;
        }
    }
}
