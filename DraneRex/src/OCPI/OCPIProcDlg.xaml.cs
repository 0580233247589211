/*
 * Runs the picking of one order as tabs for the specification, the delivery date and time, and the
 * end page, all sharing one OCPIProcModel built from the session model. Scans from the device
 * scanner arrive through the Scan event and always go to the specification tab. Exit releases the
 * scanner before asking the parent dialog to close this one.
 */
using System;
using DraneRex.Controls;
using DraneRex.Core;
using DraneRex.Scanner;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.OCPI
{
    /// <summary>
    /// Комплектация заказа сессии: спецификация со сканированием товара и марок, дата и время поставки, завершение.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OCPIProcDlg : TabbedPage
    {
        private OCPIContinueDlg _parent;
        private OCPIProcModel _model;
        private IScanner _scanner;

        public event EventHandler<string> Scan;

        public OCPIProcPageSpec SpecPage
        {
            get { return PageSpec; }
        }

        public OCPIProcPageDelivery DeliveryPage
        {
            get { return PageDelivery; }
        }

        public OCPIProcModel OCPIProcModel
        {
            get { return _model; }
        }

        /// <summary>Спецификация перечитывается из базы перед показом (после сканирования марок)</summary>
        public bool IsNeedReloadSpec { get; set; }

        public OCPIProcDlg(OCPIContinueDlg parent, OCPIModel model)
        {
            _parent = parent;
            InitializeComponent();
            _model = new OCPIProcModel(model);
            BarBackgroundColor = BaseControl.BackGroundColor;

            PageSpec.SetModel(_model);
            PageDelivery.SetModel(_model);
            PageEnd.SetModel(_model);

            // OnScan is subscribed before Scan is passed to GetScanner, because the event's
            // delegate is read at that moment; otherwise a null handler would be passed.
            Scan += OnScan;
            _scanner = model.MainModel.GetScanner(Scan);
            // A null scanner leaves typing in the specification tab's barcode field as the only
            // input.
            if (_scanner != null)
                _scanner.Open();

            IsNeedReloadSpec = true;
            PageSpec.ReloadSpec();
            EnableDisable();
        }

        /// <summary>Скан всегда относится к спецификации заказа</summary>
        public void OnScan(object sender, string e)
        {
            // Line breaks, spaces and null characters a scanner may add are trimmed, and a blank
            // result is ignored.
            var barcode = SafeString.AvoidNull(e).Trim('\n', ' ', '\0');
            if (string.IsNullOrEmpty(barcode))
                return;
            CurrentPage = PageSpec;
            PageSpec.OnScan(barcode);
        }

        public void Exit()
        {
            Exit(false);
        }

        public void Exit(bool isDeleted)
        {
            if (_scanner != null)
            {
                _scanner.Close();
                Scan -= OnScan;
                // Clearing the field makes a second Exit skip releasing the scanner.
                _scanner = null;
            }
            _parent.CloseProcDlg();
            if (isDeleted)
                _model.OCPIModel.CloseContinueJobDlg(true);
        }

        protected override bool OnBackButtonPressed()
        {
            Exit();
            // Returning true stops the default back navigation, and Exit closes the page through
            // the parent instead.
            return true;
        }

        public void EnableDisable()
        {
            PageSpec.EnableDisable();
            PageEnd.EnableDisable();
        }
    }
}
