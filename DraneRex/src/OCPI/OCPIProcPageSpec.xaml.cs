/*
 * Lists the order rows and passes each scan to OCPIProcModel.OnScan, whether it comes from the
 * dialog's scanner or is typed into the barcode field and confirmed with Enter. Rejections are
 * shown in a message box and prompts in the info label. The row selected in the list is the target
 * of the availability toggle and of the reset. Rows are reread from the database when the parent
 * dialog flags it, and the editing controls are hidden once picking has ended.
 */
using System;
using System.Collections.ObjectModel;
using DraneRex.Core;
using DraneRex.Dialogs;
using DraneRex.Droid;
using Android.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.OCPI
{
    /// <summary>
    /// Спецификация заказа: заказанное и собранное количество строк; скан (или штрихкод, введённый вручную) добавляет
    /// товар или марку, выбранную строку можно отметить отсутствующей или сбросить.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OCPIProcPageSpec : ContentPage
    {
        OCPIProcModel _model;
        OCPISpecRow _selected;

        public OCPIProcDlg ParentDlg
        {
            get { return (OCPIProcDlg)Parent; }
        }

        /// <summary>
        /// A single collection instance is bound once in the constructor, and reloads refill it
        /// rather than replace it, so the list view keeps its source.
        /// </summary>
        public ObservableCollection<OCPISpecRow> SpecRows { get; private set; } = new ObservableCollection<OCPISpecRow>();

        public OCPIProcPageSpec()
        {
            InitializeComponent();
            SpecRowsView.ItemsSource = SpecRows;
        }

        public void SetModel(OCPIProcModel model)
        {
            _model = model;
        }

        /// <summary>Строки заказа из базы устройства</summary>
        public void ReloadSpec()
        {
            SpecRows.Clear();
            foreach (OCPISpecRow row in _model.GetSpec())
                SpecRows.Add(row);
            // New row objects replace the old ones, so the selection and the armed mark row are
            // dropped instead of pointing at rows no longer shown.
            _selected = null;
            _model.MarkRow = null;
            ParentDlg.IsNeedReloadSpec = false;
        }

        public void OnScan(string barcode)
        {
            bool isError;
            string message = _model.OnScan(barcode, SpecRows, out isError);
            // An accepted scan shows the model's prompt, or clears the label when there is none; a
            // rejection leaves the label empty and shows the message in a box.
            InfoLB.Text = isError ? string.Empty : (message ?? string.Empty);
            if (isError)
                MessageBox.Show(message, "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        void OnInput(object sender, EventArgs e)
        {
            string barcode = SafeString.AvoidNull(BarcodeEB.Text).Trim();
            // The field is emptied before the scan is handled, so the next typed or wedge code
            // starts from a blank field.
            BarcodeEB.Text = string.Empty;
            if (!string.IsNullOrEmpty(barcode))
                OnScan(barcode);
        }

        void OnSelectItem(object sender, SelectedItemChangedEventArgs e)
        {
            if (_selected != null)
                _selected.IsSelected = false;
            _selected = e.SelectedItem as OCPISpecRow;
            if (_selected != null)
                _selected.IsSelected = true;
        }

        void OnAvaliable(object sender, EventArgs e)
        {
            if (_selected == null)
            {
                MessageBox.Show("Не выбрана строка заказа.", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            _model.SetAvaliable(_selected, !_selected.IsAvaliable);
        }

        void OnClear(object sender, EventArgs e)
        {
            if (_selected == null)
            {
                MessageBox.Show("Не выбрана строка заказа.", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // The row is captured so that the answer applies to the row asked about, even if the
            // selection changes while the question is open.
            OCPISpecRow row = _selected;
            MessageBox.Show(string.Format("Сбросить собранное количество товара \"{0}\"?", row.ShortName), "Внимание!",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question, (sndr, ev) =>
                {
                    if (ev == DialogResult.Yes)
                        _model.ClearRow(row);
                });
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            if (ParentDlg.IsNeedReloadSpec)
                ReloadSpec();
            // a keyboard-wedge scanner types the code into the barcode field and presses Enter
            MainActivity.Instance._KeyDownHandler += OnKeyDown;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // The key handler is added on each appearance and removed here, so only the visible
            // page reacts to Enter and handlers do not pile up.
            MainActivity.Instance._KeyDownHandler -= OnKeyDown;
        }

        public void OnKeyDown(object sender, Keycode keyCode)
        {
            if (keyCode == Keycode.Enter)
                OnInput(sender, EventArgs.Empty);
        }

        /// <summary>После завершения комплектации заказ только просматривается</summary>
        public void EnableDisable()
        {
            bool isEdit = !_model.ProcData.IsEnded;
            ScanLayout.IsVisible = isEdit;
            BottomStack.IsVisible = isEdit;
        }
    }
}
