/*
 * Lists the barcodes of a requisition row. Picking one stacks a quantity dialog on top. This page
 * reports back only through its one-shot handler: with the barcode the quantity dialog returned,
 * or with null on Back.
 */
using System;
using System.Collections.Generic;
using DraneRex.Objects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.SWPI
{
    /// <summary>
    /// Выбор одного из штрихкодов товара требования; по выбранному вводится количество (SWPISelectQuantityDlg).
    /// Обработчик получает штрихкод, записанный в журнал, или null при отмене.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SWPISelectBarcodeDlg : ContentPage
    {
        private readonly SWPIProcModel _model;
        private readonly SWPISpecRow _row;
        /// <summary>
        /// Cleared by Close before the call, so the caller receives at most one result even if
        /// Close is reached again.
        /// </summary>
        private EventHandler<Smt_Barcode> _onResultHandler;
        /// <summary>
        /// Set while the quantity dialog is open; further taps are ignored until its callback
        /// clears it.
        /// </summary>
        private SWPISelectQuantityDlg _selQtyDlg;

        public SWPISelectBarcodeDlg(SWPIProcModel model, SWPISpecRow row, List<Smt_Barcode> barcodes, EventHandler<Smt_Barcode> onResultHandler)
        {
            _model = model;
            _row = row;
            _onResultHandler = onResultHandler;
            InitializeComponent();
            InfoLabel.Text = row.Article + " " + row.ShortName;
            BarcodesView.ItemsSource = barcodes;
        }

        private void OnSelectItem(object sender, SelectedItemChangedEventArgs e)
        {
            var barcode = e.SelectedItem as Smt_Barcode;
            if (barcode == null || _selQtyDlg != null)
                return;
            // Clears the selection so the same barcode can be picked again after a cancelled
            // quantity entry.
            BarcodesView.SelectedItem = null;
            _selQtyDlg = new SWPISelectQuantityDlg(_model, _row, barcode, (sndr, ev) =>
            {
                Navigation.PopModalAsync();
                _selQtyDlg = null;
                // A null result means the quantity entry was cancelled, and this list stays open
                // for another choice.
                if (ev != null)
                    Close(ev);
            });
            Navigation.PushModalAsync(_selQtyDlg);
        }

        private void OnBack(object sender, EventArgs e)
        {
            Close(null);
        }

        protected override bool OnBackButtonPressed()
        {
            Close(null);
            return true;
        }

        private void Close(Smt_Barcode result)
        {
            var handler = _onResultHandler;
            _onResultHandler = null;
            handler?.Invoke(this, result);
        }
    }
}
