/*
 * Lets the user pick the supplier order, typed or scanned, and an optional waybill number, and
 * hands them back through a handler that fires once. OK asks the server for the order through
 * GetOR. When it gets a non-empty list of lines, it builds an Smt_OR, stores it with its cards and
 * barcodes through ALCCModel.SaveOR, and returns (order, waybill or null). Cancel and the back
 * button return null. The scanner opened in the constructor is closed only by СloseScanner.
 */
using System;
using DraneRex.Controls;
using DraneRex.Core;
using DraneRex.Dialogs;
using DraneRex.Objects;
using DraneRex.Scanner;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.ALCC
{
    /// <summary>
    /// Choice of the supplier order the count goes by (typed or scanned), and of the supplier's waybill when
    /// there is one. The order is read from the server with its lines and goods and stored; the handler gets
    /// (order, waybill or null), or null when cancelled.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ALCCSelectORDlg : ContentPage
    {
        ALCCModelCreate _modelCreate;
        EventHandler<Tuple<Smt_OR, Smt_MARK>> _onResult;
        IScanner _scanner;

        ALCCModel ALCCModel { get { return _modelCreate.ALCCModel; } }

        public event EventHandler<string> Scan;

        public ALCCSelectORDlg(ALCCModelCreate modelCreate, EventHandler<Tuple<Smt_OR, Smt_MARK>> onResult)
        {
            _modelCreate = modelCreate;
            _onResult = onResult;
            InitializeComponent();
            BodyStack.BackgroundColor = BaseControl.BtDisableColor;

            Scan += OnScan;
            // GetScanner may give null, and the dialog then works with typed numbers only.
            _scanner = ALCCModel.MainModel.GetScanner(Scan);
            if (_scanner != null) _scanner.Open();
        }

        /// <summary>A scanned document barcode ("OR|номер") or number fills the order, then the waybill.</summary>
        void OnScan(object sender, string e)
        {
            // Trims newlines, spaces and NUL characters, then keeps the text after the first '|':
            // "OR|12345" gives "12345", and a code without '|' is used whole.
            var code = SafeString.AvoidNull(e).Trim(new[] { '\n', ' ', '\0' });
            int sep = code.IndexOf('|');
            if (sep >= 0)
                code = code.Substring(sep + 1);
            // The first scan fills the order; every later scan overwrites the waybill field.
            if (String.IsNullOrEmpty(OREB.Text))
                OREB.Text = code;
            else
                WEEB.Text = code;
        }

        public void СloseScanner()
        {
            if (_scanner != null)
            {
                _scanner.Close();
                // Unsubscribing and clearing the field makes a second call do nothing.
                Scan -= OnScan;
                _scanner = null;
            }
        }

        void OnOK(object sender, EventArgs e)
        {
            string orId = OREB.Text?.Trim();
            string weId = WEEB.Text?.Trim();
            if (String.IsNullOrEmpty(orId))
            {
                MessageBox.Show("Введите номер заказа поставщику.", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            ALCCModel.ExecuteSRV("Чтение заказа поставщику с сервера приложений", "GetOR",
                new[] { typeof(SmtSpecOR[]), typeof(SmtCardRecord[]), typeof(SmtBarCodeRecord1[]), typeof(DateTime), typeof(string) },
                new object[] { orId }, (sndr, res) =>
                {
                    // A null reply, or a first item that is not a non-empty SmtSpecOR[], counts as
                    // not found, and the dialog stays open.
                    if (res == null || !(res[0] is SmtSpecOR[] spec) || spec.Length == 0)
                    {
                        MessageBox.Show($"Заказ поставщику \"{orId}\" не найден.", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    // A missing supply date falls back to DateTime.MinValue, and a missing time to
                    // an empty string.
                    var or = new Smt_OR { ID = orId, DocType = "OR", SupplyDate = res[3] as DateTime? ?? DateTime.MinValue, SupplyTime = res[4] as string ?? String.Empty };
                    ALCCModel.SaveOR(or, spec, res[1] as SmtCardRecord[] ?? new SmtCardRecord[0], res[2] as SmtBarCodeRecord1[] ?? new SmtBarCodeRecord1[0]);
                    // An empty waybill field gives null as the second item of the result.
                    var we = String.IsNullOrEmpty(weId) ? null : new Smt_MARK { ID = weId, DocType = "WE" };
                    Close(Tuple.Create(or, we));
                });
        }

        void OnCancel(object sender, EventArgs e)
        {
            Close(null);
        }

        protected override bool OnBackButtonPressed()
        {
            Close(null);
            // Returning true keeps the system from navigating back; the handler gets null instead.
            return true;
        }

        void Close(Tuple<Smt_OR, Smt_MARK> result)
        {
            var handler = _onResult;
            // The handler is cleared before it is called, so only the first OK, cancel or back
            // press delivers a result.
            _onResult = null;
            handler?.Invoke(this, result);
        }
    }
}
