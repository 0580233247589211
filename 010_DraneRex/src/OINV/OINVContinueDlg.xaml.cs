using System;
using Android.Views;
using DraneRex.Controls;
using DraneRex.Dialogs;
using DraneRex.Droid;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.OINV
{
    /// <summary>
    /// Asks whether to start (or go on with) the stock control job; the job can be deleted here
    /// and a new one created in its place.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OINVContinueDlg : ContentPage
    {
        OINVContinueModel _model;
        OINVModel _oinvModel;
        OINVProcDlg _procDlg;

        public OINVContinueDlg(OINVModel model)
        {
            InitializeComponent();
            _procDlg = null;
            _oinvModel = model;
            _model = new OINVContinueModel(model);
            BindingContext = _model;
            ciBase.AddListValue(model.ProcData.GetBasesList());
            BodyStack.BackgroundColor = BaseControl.BtDisableColor;
            BodyStackEx.BackgroundColor = BaseControl.BtDisableColor;
            InfoLayout.SetData("Приступить к контролю остатков?", BaseControl.BackGroundColor, "QuestionGreen.png");
        }

        void OnOK(object sender, EventArgs e)
        {
            OnOK();
        }

        void OnOK()
        {
            // A second OK (button or Enter) while the job is open pushes nothing.
            if (_procDlg == null)
            {
                _oinvModel.StartJob();
                _procDlg = new OINVProcDlg(this, _oinvModel);
                Navigation.PushModalAsync(_procDlg);
            }
        }

        public void CloseProcDlg()
        {
            if (_procDlg != null)
            {
                Navigation.PopModalAsync();
                _procDlg = null;
                Refresh();
            }
        }

        public void Refresh()
        {
            _model.Refresh();
        }

        protected override bool OnBackButtonPressed()
        {
            _oinvModel.CloseContinueDlg();
            return true;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            if (MainActivity.Instance.IsHardwareKeys)
                btYes.Focus();
            MainActivity.Instance._KeyDownHandler += OnKeyDown;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            MainActivity.Instance._KeyDownHandler -= OnKeyDown;
        }

        public void OnKeyDown(object sender, Keycode keyCode)
        {
            if (keyCode == Keycode.Enter && MainActivity.Instance.IsHardwareKeys)
                OnOK();
        }

        void OnDelete(object sender, EventArgs e)
        {
            string msg = _oinvModel.ProcData.IsEnded && !_oinvModel.ProcData.IsSended
                ? "Контроль остатков завершён, но не передан. Удалить его и создать новый?"
                : "Удалить текущий контроль остатков и создать новый?";
            MessageBox.Show(msg, "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Question, (sndr, ev) =>
            {
                if (ev == DialogResult.Yes)
                    _oinvModel.NewJob();
            });
        }
    }
}
