using System;
using System.Collections.Generic;
using DraneRex.Dialogs;
using DraneRex.Scanner;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.PORD
{
    /// <summary>
    /// Предзаказ: строки заказа и завершение. Сканированный код (штрихкод, артикул или часть наименования) ищется среди
    /// карточек сервера; выбранная карточка открывается для ввода количества.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PORDProcDlg : TabbedPage
    {
        const int CardsPage = 30;

        PORDContinueDlg _parent;
        PORDProcModel _model;
        IScanner _scanner;
        PORDInputQuantityDlg _qtyDlg;
        public event EventHandler<string> Scan;

        /// <summary>Строки заказа изменились: страница заказа перечитывает их</summary>
        public bool IsNeedReloadSpec { get; set; }
        public MainModel MainModel { get { return _model.MainModel; } }

        public PORDProcDlg(PORDContinueDlg parent, PORDModel model)
        {
            _parent = parent;
            _model = new PORDProcModel(model);
            InitializeComponent();
            BarBackgroundColor = Controls.BaseControl.BackGroundColor;
            PageSpec.SetModel(_model);
            PageEnd.SetModel(_model);

            Scan += OnScan;
            _scanner = MainModel.GetScanner(Scan);
            _scanner?.Open();

            IsNeedReloadSpec = true;
            PageSpec.ReloadSpec();
            CurrentPageChanged += OnCurrentPageChanged;
            EnableDisable();
        }

        private void OnCurrentPageChanged(object sender, EventArgs e)
        {
            if (CurrentPage == PageSpec)
                PageSpec.ReloadSpec();
        }

        /// <summary>
        /// A scan looks for the goods cards on the server: one found opens for its quantity, several are offered to choose
        /// from. A finished pre-order takes no scans.
        /// </summary>
        public void OnScan(object sender, string e)
        {
            if (_model.PORDModel.ProcData.IsEnded || _qtyDlg != null)
                return;
            string findStr = Core.SafeString.AvoidNull(e).Trim(new char[] { '\n', ' ', '\0' });
            if (string.IsNullOrEmpty(findStr))
                return;
            _scanner?.Activate(false);
            _model.GetCardsSRV(findStr, CardsPage, 0, (s, cards) =>
            {
                _scanner?.Activate(true);
                if (cards.Count == 0)
                {
                    if (_model.CountCards == 0)
                        MessageBox.Show(string.Format("Товар «{0}» не найден", findStr), "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else if (_model.CountCards == 1)
                    InputQuantity(cards[0]);
                else
                {
                    PORDSelectCardDlg dlg = null;
                    dlg = new PORDSelectCardDlg(_model, cards, findStr, _model.CountCards, 0, (s1, card) =>
                    {
                        Navigation.PopModalAsync();
                        if (card != null)
                            InputQuantity(card);
                    });
                    Navigation.PushModalAsync(dlg);
                }
            });
        }

        /// <summary>The quantity of a chosen card; the pre-order's page then shows the change</summary>
        private void InputQuantity(SmtCardRecordPORD card)
        {
            CurrentPage = PageSpec;
            _qtyDlg = new PORDInputQuantityDlg(_model, _model.ChooseCard(card), (s, isInput) =>
            {
                Navigation.PopModalAsync();
                _qtyDlg = null;
                IsNeedReloadSpec = true;
                PageSpec.ReloadSpec();
            });
            Navigation.PushModalAsync(_qtyDlg);
        }

        public void Exit()
        {
            Exit(false);
        }

        /// <summary>
        /// Closes the pre-order's work; when the pre-order was deleted, its continue dialog closes too.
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
                _model.PORDModel.CloseContinueDlg();
        }

        /// <summary>A finished pre-order is no more changed: its page of lines goes</summary>
        public void EnableDisable()
        {
            PageEnd.EnableDisable();
            if (_model.PORDModel.ProcData.IsEnded && Children.Contains(PageSpec))
                Children.Remove(PageSpec);
        }

        protected override bool OnBackButtonPressed()
        {
            Exit();
            return true;
        }
    }
}
