/*
 * Shows a read-only summary of the parent's spec rows: the number of rows, the total document
 * quantity, the total scanned quantity and the total deviation. The totals are computed once in
 * the constructor and are not refreshed while the page is open. Every way of leaving the page (OK
 * button, back button, hardware Enter) calls the parent's CloseInfoDlg.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraneRex.Dialogs;
using DraneRex.Objects;
using DraneRex.Controls;
using DraneRex.Droid;
using System.Linq;

namespace DraneRex.IWTO
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class IWTOInfoDlg : ContentPage
    {
        IWTOProcPageEnd _parent;
        /// <summary>
        /// Read through the parent chain on each access, so it always reflects the spec page's
        /// current collection.
        /// </summary>
        System.Collections.ObjectModel.ObservableCollection<IWTOSpecRow> SpecRows { get { return _parent.ParentDlg.SpecPage.SpecRows; } }
        Smt_IWTOJob ProcData { get { return _parent.ParentDlg.IWTOProcModel.IWTOModel.ProcData; } }

        public IWTOInfoDlg(IWTOProcPageEnd parent)
        {
            _parent = parent;
            
            InitializeComponent();

            QtyArtLB.Text = SpecRows.Count().ToString();

            decimal qtyDoc = 0;
            decimal qtyReal = 0;
            decimal qtyDev = 0;

            foreach (IWTOSpecRow r in SpecRows)
            {
                qtyDoc += r.Quantity;
                qtyReal += r.QuantityScan;
                // The deviation is a signed sum, so surpluses and shortages cancel out. For
                // example, rows with doc 5/scan 7 and doc 4/scan 2 give +2 and -2, for a total of
                // 0. The result always equals qtyReal minus qtyDoc.
                qtyDev += r.QuantityScan - r.Quantity;
            }

            QtyDocLB.Text = qtyDoc.ToString();
            QtyRealLB.Text = qtyReal.ToString();
            QtyDeviationLB.Text = qtyDev.ToString();
        }

        void OnOK(object sender, EventArgs e)
        {
            _parent.CloseInfoDlg();
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true stops the default pop, so the parent handles closing.
            _parent.CloseInfoDlg();
            return true;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            if (MainActivity.Instance.IsHardwareKeys)
            {
                btOK.Focus();
            }
            MainActivity.Instance._KeyDownHandler += OnKeyDown;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            MainActivity.Instance._KeyDownHandler -= OnKeyDown;
        }

        public void OnKeyDown(object sender, Android.Views.Keycode keyCode)
        {
            if (keyCode == Android.Views.Keycode.Enter)
            {
                // Enter closes the page only when hardware keys are in use.
                if (MainActivity.Instance.IsHardwareKeys)
                    _parent.CloseInfoDlg();
            }
        }

    }
}
