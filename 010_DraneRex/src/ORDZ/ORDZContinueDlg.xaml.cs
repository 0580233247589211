using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraneRex.Controls;
using DraneRex.Dialogs;
using DraneRex.Droid;

namespace DraneRex.ORDZ
{
    /// <summary>
    /// Заказ: продолжить (ORDZProcDlg) или удалить заказ с его строками.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ORDZContinueDlg : ContentPage
    {
        ORDZContinueModel _model;
        ORDZProcDlg _procDlg;

        public ORDZContinueDlg(ORDZModel model, bool isNew)
        {
            InitializeComponent();
            _model = new ORDZContinueModel(model, isNew);
            BindingContext = _model;
            BodyStack.BackgroundColor = BaseControl.BtDisableColor;
            BodyStackEx.BackgroundColor = BaseControl.BtDisableColor;
            ciBase.AddListValue(_model.BasesList);
            InfoLayout.SetData("Приступить к заказу?", BaseControl.BackGroundColor, "QuestionGreen.png");
        }

        void OnOK(object sender, EventArgs e)
        {
            if (_procDlg == null)
            {
                _procDlg = new ORDZProcDlg(this, _model.ORDZModel);
                Navigation.PushModalAsync(_procDlg);
            }
        }

        public void CloseProcDlg()
        {
            if (_procDlg != null)
            {
                Navigation.PopModalAsync();
                _procDlg = null;
            }
        }

        public void Refresh()
        {
            _model.Refresh();
        }

        void OnDelete(object sender, EventArgs e)
        {
            MessageBox.Show("Удалить заказ?", "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Question, (sndr, ev) =>
            {
                if (ev == DialogResult.Yes)
                {
                    _model.ORDZModel.DeleteProcDB(_model.ORDZModel.ProcData.JobID);
                    _model.ORDZModel.CloseContinueDlg();
                }
            });
        }

        protected override bool OnBackButtonPressed()
        {
            _model.ORDZModel.CloseContinueDlg();
            return true;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            MainActivity.Instance._KeyDownHandler += OnKeyDown;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            MainActivity.Instance._KeyDownHandler -= OnKeyDown;
        }

        public void OnKeyDown(object sender, Android.Views.Keycode keyCode)
        {
            if (keyCode == Android.Views.Keycode.Enter && MainActivity.Instance.IsHardwareKeys)
                OnOK(this, EventArgs.Empty);
        }
    }
}
