/*
 * A dialog page that edits the supplier document header of the current receipt job: document
 * number, creation date, total sum and supplier invoice. It reads and writes the job reached
 * through the parent dialog's model. The OK path, from the button or a hardware Enter key,
 * validates the sum and writes the fields back to the job and to the model's SetWEData, then asks
 * the parent to close the page. Cancel and Back only close the page. The key handler is attached
 * in OnAppearing and detached in OnDisappearing, so it is active only while the page is shown.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraneRex.Controls;
using DraneRex.Core;
using DraneRex.Objects;
using DraneRex.Dialogs;
using DraneRex.Droid;
using Android.Views;

namespace DraneRex.ORCV
{
    [XamlCompilation(XamlCompilationOptions.Compile)] 
    public partial class ORCVDocSumDlg : ContentPage
    {
        ORCVProcDlg _parent;
        /// <summary>
        /// Each access walks the parent chain again, so the page always sees whichever job the
        /// parent's model currently holds.
        /// </summary>
        Smt_ORCVJob ProcData { get { return _parent.ORCVProcModel.ORCVModel.ProcData; } }

        public ORCVDocSumDlg(ORCVProcDlg parent)
        {
            _parent = parent;
            InitializeComponent();
            NumEB.Text = ProcData.DocSupplID;           // Torg12
            CreateDate.Date = ProcData.DocCreateDate;      // 01.08.16
            // A sum of zero or less, including the -1 stored for "no sum", is shown as an empty
            // field.
            SumEB.Text = (ProcData.DocSum > 0) ? ProcData.DocSum.ToString() : "";   // 83751.89
            SuppInvEB.Text = ProcData.SupplierInvoice;
        }

        void OnOK(object sender, EventArgs e)
        {
            OnOK();
        }

        void OnOK()
        {            
            string torg12 = NumEB.Text.Trim();
            DateTime date = CreateDate.Date;
            string suppInv = SuppInvEB.Text.Trim();

            // Проверяем, что сумма по документу, если не заполнена, то возвращаем -1. Если больше нуля - должна быть валидной
            decimal num = -1;
            String sum = SumEB.Text.Trim();
            // Examples: "" stores -1, and because num keeps its -1 it is written again below and
            // passed to SetWEData. "0" or "abc" shows the warning and returns, so nothing is saved
            // and the page stays open. "83751.89" goes on with num set to that value.
            if (sum == "")
                ProcData.DocSum = -1;
            else if (!ServiceFunc.TryParseDecimal(sum, false, false, out num) || num <= 0)
            {
                MessageBox.Show("Cумма по документу поставщика должна быть неотрицательным вещественным числом.", "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // These fields are assigned only after the sum passes validation, so a rejected sum
            // leaves the job unchanged.
            ProcData.DocSupplID = torg12;
            ProcData.SupplierInvoice = suppInv;
            ProcData.DocCreateDate = date;
            ProcData.DocSum = num;
            _parent.ORCVProcModel.SetWEData(ProcData.GUID, torg12, date, num, suppInv);
            _parent.CloseDocSumDlg();
        }

        void OnCancel(object sender, EventArgs e)
        {
            _parent.CloseDocSumDlg();
        }

        protected override bool OnBackButtonPressed()
        {
            _parent.CloseDocSumDlg();
            // Returning true consumes the back press so the platform does not pop the page itself,
            // and closing is left to the parent.
            return true;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // On devices with hardware keys, focus goes to the OK button.
            if (MainActivity.Instance.IsHardwareKeys)
                btOK.Focus();
            MainActivity.Instance._KeyDownHandler += OnKeyDown; ;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            MainActivity.Instance._KeyDownHandler -= OnKeyDown;
        }

        /// <summary>
        /// Программная обработка нажатия клавиш
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="keyCode"></param>
        public void OnKeyDown(object sender, Keycode keyCode)
        {
            // Enter follows the same path as the OK button, but only on devices with hardware
            // keys.
            if (keyCode == Keycode.Enter && MainActivity.Instance.IsHardwareKeys)
            {
                OnOK();
            }
        }
    }
}
