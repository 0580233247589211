/*
 * Shows the number of goods ordered and their total quantity, and lets the comment of an order not
 * yet sent be edited; closing calls the handler once with whether the comment was kept.
 */
using System;
using System.Linq;
using DraneRex.Core;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.ORDZ
{
    /// <summary>
    /// Информация о заказе: число товаров и их количество, комментарий к заказу (до передачи заказа его можно изменить).
    /// The handler gets true when the comment was taken into the job (ProcData.Commentary).
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ORDZInfoDlg : ContentPage
    {
        private ORDZProcPageEnd _parent;
        private EventHandler<bool> _onCloseHandler;

        public ORDZInfoDlg(ORDZProcPageEnd parent, EventHandler<bool> onCloseHandler)
        {
            _parent = parent;
            _onCloseHandler = onCloseHandler;
            InitializeComponent();
            BodyStack.BackgroundColor = Controls.BaseControl.BtDisableColor;
            // The spec holds only rows with a quantity above zero, so two goods ordered 3 and 2.5
            // give a count of 2 and a sum of 5.5.
            var spec = parent.ORDZProcModel.GetSpec();
            QtyArtLB.Text = spec.Count.ToString();
            QtyLB.Text = spec.Sum(r => r.Quantity).ToQuantityStr();
            CommentEB.Text = parent.ORDZModel.ProcData.Commentary;
            CommentEB.IsEnabled = !parent.ORDZModel.ProcData.IsSended;
        }

        private void OnOK(object sender, EventArgs e)
        {
            // True whenever the order is unsent, even if the text did not change; a null text is
            // kept as empty.
            bool isChanged = !_parent.ORDZModel.ProcData.IsSended;
            if (isChanged)
                _parent.ORDZModel.ProcData.Commentary = CommentEB.Text ?? string.Empty;
            Close(isChanged);
        }

        private void OnCancel(object sender, EventArgs e)
        {
            Close(false);
        }

        protected override bool OnBackButtonPressed()
        {
            Close(false);
            return true;
        }

        private void Close(bool result)
        {
            if (_onCloseHandler != null)
            {
                // The handler is cleared before it runs, so a second OK, Cancel or Back does
                // nothing; nothing here pops the page.
                var handler = _onCloseHandler;
                _onCloseHandler = null;
                handler(this, result);
            }
        }
    }
}
