using System;
using DraneRex.Dialogs;
using DraneRex.Scanner;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.ORDZ
{
    /// <summary>
    /// Заказ: список товаров основания с вводом количества, заказ и завершение. Сканированный товар ищется в списке
    /// товаров (или в заказе, если открыта его страница) и открывается для ввода количества.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ORDZProcDlg : TabbedPage
    {
        ORDZContinueDlg _parent;
        ORDZProcModel _model;
        IScanner _scanner;
        public event EventHandler<string> Scan;

        public ORDZProcPageGoods GoodsPage { get { return PageGoods; } }
        public MainModel MainModel { get { return _model.MainModel; } }

        public ORDZProcDlg(ORDZContinueDlg parent, ORDZModel model)
        {
            _parent = parent;
            _model = new ORDZProcModel(model);
            InitializeComponent();
            BarBackgroundColor = Controls.BaseControl.BackGroundColor;
            // The pages reach this dialog through Parent, so they get the model only once they are its children.
            PageGoods.SetModel(_model);
            PageSpec.SetModel(_model);
            PageEnd.SetModel(_model);

            Scan += OnScan;
            _scanner = MainModel.GetScanner(Scan);
            _scanner?.Open();

            CurrentPageChanged += OnCurrentPageChanged;
            EnableDisable();
        }

        private void OnCurrentPageChanged(object sender, EventArgs e)
        {
            if (CurrentPage == PageSpec)
                PageSpec.ReloadSpecList();
        }

        /// <summary>
        /// A scanned goods is looked for in the goods list (on the order's page, in the order) and opened for its quantity.
        /// A finished order takes no scans.
        /// </summary>
        public void OnScan(object sender, string e)
        {
            if (_model.ORDZModel.ProcData.IsEnded)
                return;
            _scanner?.Activate(false);
            string barcode = Core.SafeString.AvoidNull(e).Trim(new char[] { '\n', ' ', '\0' });
            barcode = BarcodeRecognizer.IsBarcodeWithPrice(barcode, out decimal? price, out int? weight);
            if (!string.IsNullOrEmpty(barcode))
            {
                if (CurrentPage == PageSpec)
                    PageSpec.FindInSpecList(barcode);
                else
                {
                    CurrentPage = PageGoods;
                    PageGoods.OnScan(barcode);
                }
            }
            _scanner?.Activate(true);
        }

        public void Exit()
        {
            Exit(false);
        }

        /// <summary>
        /// Closes the order's work; when the order was deleted, its continue dialog closes too.
        /// </summary>
        public void Exit(bool isDeleted)
        {
            if (_scanner != null)
            {
                _scanner.Close();
                Scan -= OnScan;
                _scanner = null;
            }
            if (!isDeleted)
                _parent.Refresh();
            _parent.CloseProcDlg();
            if (isDeleted)
                _model.ORDZModel.CloseContinueDlg();
        }

        /// <summary>A finished order is no more changed: its goods and order pages go</summary>
        public void EnableDisable()
        {
            PageEnd.EnableDisable();
            if (_model.ORDZModel.ProcData.IsEnded)
            {
                if (Children.Contains(PageGoods))
                    Children.Remove(PageGoods);
                if (Children.Contains(PageSpec))
                    Children.Remove(PageSpec);
            }
        }

        protected override bool OnBackButtonPressed()
        {
            Exit();
            return true;
        }
    }
}
