using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.MARK
{
    /// <summary>
    /// Документ-основание подсчёта кодов КИЗ: без документа, накладная поставщика, накладная на перемещение или УПД на
    /// приход. The handler gets [isReturn, docType]: docType is the option chosen (0 without a document), isReturn 1
    /// when the user went back.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MARKIsByDocDlg : ContentPage
    {
        MARKIsByDocModel _model;
        EventHandler<int[]> _onSelectHandler;

        public MARKIsByDocDlg(MainModel mainModel, EventHandler<int[]> onSelectHandler)
        {
            _onSelectHandler = onSelectHandler;
            _model = new MARKIsByDocModel(mainModel);
            InitializeComponent();
            BodyStack.BackgroundColor = Controls.BaseControl.BtDisableColor;
            BindingContext = _model;
        }

        void OnOK(object sender, EventArgs e)
        {
            Select(0, _model.SelectedIndex);
        }

        void OnCancel(object sender, EventArgs e)
        {
            Select(1, 0);
        }

        protected override bool OnBackButtonPressed()
        {
            Select(1, 0);
            return true;
        }

        private void Select(int isReturn, int docType)
        {
            if (_onSelectHandler != null)
            {
                var handler = _onSelectHandler;
                _onSelectHandler = null;
                handler(this, new[] { isReturn, docType });
            }
        }
    }
}
