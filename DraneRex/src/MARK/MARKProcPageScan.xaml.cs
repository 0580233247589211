using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraneRex.Controls;
using DraneRex.Core;
using DraneRex.Dialogs;
using DraneRex.Objects;

namespace DraneRex.MARK
{
    /// <summary>
    /// Подсчёт кодов КИЗ: марка, отсканированная или введённая, и штрихкод её товара, когда марка его не несёт.
    /// A scan finishes the mark still pending (as its EAN, or by logging it) before it is taken as a new mark; "Ввод"
    /// checks a typed mark, and on the second press logs it.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MARKProcPageScan : ContentPage
    {
        private MARKProcModel _model;
        private ListBoxSelectDlg _selectDlg;

        public MARKProcDlg ParentDlg => (MARKProcDlg)Parent;

        private MARKLogRow Current => _model.ScanData.Current;

        public MARKProcPageScan()
        {
            InitializeComponent();
        }

        public void SetModel(MARKProcModel model)
        {
            _model = model;
            btScan.SetScanEvent(ParentDlg.OnScan);
            ShowData();
        }

        /// <summary>
        /// Обработка штрихкода: manual - марка и штрихкод товара из полей ввода
        /// </summary>
        public void OnScan(string barcode, bool manual)
        {
            // A finished job's dialog has no scan page any more (the page has no parent): its log takes no new marks.
            if (ParentDlg == null)
                return;
            if (ParentDlg.CurrentPage != this)
                ParentDlg.CurrentPage = this;
            string[] lastBCs = manual ? new[] { SafeString.AvoidNull(MarkEB.Text).Trim(), SafeString.AvoidNull(EANEB.Text).Trim() }
                : new[] { Current.Mark, Current.Barcode };
            _model.OnScan(barcode, manual, lastBCs, AutoIdentSW.IsToggled, AsPieceSW.IsToggled, (sndr, res) => ShowData());
        }

        private void OnInput(object sender, EventArgs e)
        {
            TryInput();
        }

        /// <summary>
        /// Марка из поля ввода: новая проверяется, уже проверенная пишется в журнал
        /// </summary>
        public void TryInput()
        {
            OnScan(SafeString.AvoidNull(EANEB.Text).Trim(), true);
        }

        private void OnCancel(object sender, EventArgs e)
        {
            // Cancel first drops the pending mark; only a second cancel closes the dialog.
            if (!string.IsNullOrEmpty(Current.Mark) || !string.IsNullOrEmpty(MarkEB.Text))
            {
                _model.ScanData.Empty();
                ShowData();
            }
            else
                ParentDlg.Exit();
        }

        public void ShowData()
        {
            MarkEB.Text = Current.Mark;
            EANEB.Text = Current.Barcode;
            bool isMark = !string.IsNullOrEmpty(Current.Mark);
            DataLB.Text = Current.DataMark;
            DataLayout.IsVisible = isMark;
            ArticleLB.Text = string.IsNullOrEmpty(Current.Article) ? "Товар марки не определён" :
                Current.Article + "   " + Current.ShortName + "\nКоличество: " + Current.QuantityBarcode.ToString();
            InfoLayout.IsVisible = isMark;
            InfoLayout.BackgroundColor = string.IsNullOrEmpty(Current.Article) ? Color.Orange : BaseControl.BtDisableColor;
            EANSL.IsVisible = !isMark || Current.IsNeedEAN;
            SumQtyLB.Text = "Марок в журнале: " + _model.GetMaxLogRowNum();
            btNo.IsVisible = isMark;
        }

        /// <summary>
        /// A mark whose goods are not in the device is matched to a line of the job's document: the user picks the
        /// goods; the handler gets (article, name, quantity 1), or an empty article when the choice is cancelled.
        /// </summary>
        public void SelectAricleDoc(string mark, EventHandler<Tuple<string, string, decimal>> onSelect)
        {
            if (_selectDlg != null)
                return;
            List<MARKSpecRow> rows;
            using (var conn = new SQLiteConn(_model.DB.DBPath))
                rows = conn.Query<MARKSpecRow>("SELECT S.Article AS Article, IFNULL(C.ShortName,'') AS ShortName FROM STSpecMARK S " +
                    "LEFT OUTER JOIN STCard C ON C.Article = S.Article WHERE S.ID = ? AND S.DocType = ? GROUP BY S.Article, C.ShortName ORDER BY MIN(S.SpecItem)",
                    _model.MARKModel.ProcData.DocID, _model.MARKModel.ProcData.DocType);
            _selectDlg = new ListBoxSelectDlg("Товар документа для марки " + mark, rows.Select(r => new ListItem(r, r.Article + "   " + r.ShortName)).ToList(),
                (sndr, item) =>
                {
                    ParentDlg.Navigation.PopModalAsync();
                    _selectDlg = null;
                    MARKSpecRow row = item?.Value as MARKSpecRow;
                    onSelect(this, row == null ? new Tuple<string, string, decimal>(string.Empty, string.Empty, decimal.Zero)
                        : new Tuple<string, string, decimal>(row.Article, row.ShortName, decimal.One));
                });
            ParentDlg.Navigation.PushModalAsync(_selectDlg);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            Droid.MainActivity.Instance._KeyDownHandler += OnKeyDown;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            Droid.MainActivity.Instance._KeyDownHandler -= OnKeyDown;
        }

        public void OnKeyDown(object sender, Android.Views.Keycode keyCode)
        {
            if (keyCode == Android.Views.Keycode.Enter && Droid.MainActivity.IsInputKeybDev)
                TryInput();
        }
    }
}
