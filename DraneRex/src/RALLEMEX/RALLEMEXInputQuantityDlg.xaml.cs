/*
 * Shows an order row's article and order offer, prefilled with its current order quantity. OK
 * writes the parsed quantity to the database, copies it onto the row and reports true. Cancel and
 * back change nothing and report false.
 */
using System;
using System.Globalization;
using DraneRex.Core;
using DraneRex.Dialogs;
using DraneRex.Objects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.RALLEMEX
{
    /// <summary>
    /// The quantity of an article to order; zero takes the article out of the order. onClose gets true when the order changed.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RALLEMEXInputQuantityDlg : ContentPage
    {
        private RALLEMEXProcModel _model;
        private RALLEMEXLogRow _row;
        private EventHandler<bool> _onClose;

        public RALLEMEXInputQuantityDlg(RALLEMEXProcModel model, RALLEMEXLogRow row, EventHandler<bool> onClose)
        {
            _model = model;
            _row = row;
            _onClose = onClose;
            InitializeComponent();
            ArticleLB.FormattedText = PROCProcModel.CreateLogArticleInfoText(row, false);
            ArticleLB.BackgroundColor = Controls.BaseControl.BtDisableColor;
            OrderOfferLB.Text = "Предложение к заказу: " + row.OrderOfferStr;
            QuantityEB.Text = ServiceFunc.ToQuantityStr(row.OrderQuantity);
            QuantityEB.StartAnimation();
        }

        private void OnOK(object sender, EventArgs e)
        {
            // A comma becomes a point and the invariant culture is used, so "2,5" and "2.5" both
            // give 2.5 on any device locale. Null text becomes empty, which then fails to parse.
            string text = SafeString.AvoidNull(QuantityEB.Text).Trim().Replace(',', '.');
            // Unparsable or negative input keeps the dialog open with a warning; zero passes.
            if (!decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal qty) || qty < 0)
            {
                MessageBox.Show("Количество должно быть неотрицательным числом!", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // The database is written first. The row object is then updated so the shown log
            // matches without a reload.
            _model.UpdateQuantityOrderDB(_row.Article, _row.SubArticle, qty);
            _row.OrderQuantity = qty;
            _onClose(this, true);
        }

        private void OnCancel(object sender, EventArgs e)
        {
            _onClose(this, false);
        }

        protected override bool OnBackButtonPressed()
        {
            _onClose(this, false);
            return true;
        }
    }
}
