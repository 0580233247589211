/*
 * Shows the waybills that the server returns for the creation model's FSRARID and lets the user
 * pick one. A tap asks the server for that waybill's lines and marks, stores them through SaveTTN
 * and then passes the waybill to the handler. Cancel and the back button pass null instead. The
 * list is read on the first appearance and again only through OnRefresh.
 */
using System;
using DraneRex.Controls;
using DraneRex.Dialogs;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.ALCC
{
    /// <summary>
    /// Choice of the EGAIS waybill (TTN) of the organization the count goes by: the server lists the waybills,
    /// the chosen one is read with its lines and marks and stored. The handler gets it, or null when cancelled.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ALCCSelectTTNDlg : ContentPage
    {
        ALCCModelCreate _modelCreate;
        EventHandler<SmtDocTTN> _onResult;
        /// <summary>
        /// OnAppearing can run more than once for the same page, so this flag keeps the list from
        /// being fetched again on later appearances.
        /// </summary>
        bool _isLoaded;

        ALCCModel ALCCModel { get { return _modelCreate.ALCCModel; } }

        public ALCCSelectTTNDlg(ALCCModelCreate modelCreate, EventHandler<SmtDocTTN> onResult)
        {
            _modelCreate = modelCreate;
            _onResult = onResult;
            InitializeComponent();
            BodyStack.BackgroundColor = BaseControl.BtDisableColor;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            if (!_isLoaded)
            {
                _isLoaded = true;
                LoadList();
            }
        }

        void LoadList()
        {
            // GetTTNList is expected to return one SmtDocTTN[]. A null result or a value of
            // another type becomes an empty array, so the list is cleared and EmptyLB is shown.
            ALCCModel.ExecuteSRV("Чтение списка ТТН ЕГАИС с сервера приложений", "GetTTNList", new[] { typeof(SmtDocTTN[]) },
                new object[] { _modelCreate.FSRARID }, (sndr, res) =>
                {
                    var list = res?[0] as SmtDocTTN[] ?? new SmtDocTTN[0];
                    TTNView.ItemsSource = list;
                    EmptyLB.IsVisible = list.Length == 0;
                });
        }

        void OnRefresh(object sender, EventArgs e)
        {
            LoadList();
        }

        void OnTTNTapped(object sender, ItemTappedEventArgs e)
        {
            var ttn = e.Item as SmtDocTTN;
            // Clearing the selection removes the row highlight, so the tapped row does not stay
            // marked while the server call runs.
            TTNView.SelectedItem = null;
            // After Close has run, _onResult is null, so taps on a closing dialog are ignored.
            if (ttn == null || _onResult == null)
                return;
            ALCCModel.ExecuteSRV("Чтение ТТН ЕГАИС с сервера приложений", "GetTTN", new[] { typeof(SmtSpecTTN[]), typeof(SmtMarkTTN[]) },
                new object[] { ttn.GlidTTN, ttn.BornInTTN }, (sndr, res) =>
                {
                    // A missing result, a wrong type or zero lines counts as a failed read. The
                    // user gets a message, the dialog stays open and the handler is not called.
                    if (res == null || !(res[0] is SmtSpecTTN[] spec) || spec.Length == 0)
                    {
                        MessageBox.Show($"Не удалось прочитать ТТН {ttn.WbRegID}.", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    // Missing marks are stored as an empty array. The waybill is saved before the
                    // handler runs, so the handler sees it already stored.
                    ALCCModel.SaveTTN(ttn, spec, res[1] as SmtMarkTTN[] ?? new SmtMarkTTN[0]);
                    _onResult?.Invoke(this, ttn);
                });
        }

        void OnCancel(object sender, EventArgs e)
        {
            Close();
        }

        protected override bool OnBackButtonPressed()
        {
            Close();
            // Returning true stops the platform from popping the page itself; what happens next is
            // left to the handler that gets null.
            return true;
        }

        void Close()
        {
            // The field is cleared before the call, so a second Close (for example, cancel
            // followed by back) invokes nothing and any later tap is ignored.
            var handler = _onResult;
            _onResult = null;
            handler?.Invoke(this, null);
        }
    }
}
