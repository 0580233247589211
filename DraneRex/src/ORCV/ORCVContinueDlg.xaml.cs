/*
 * Shows the confirmation page for resuming an unfinished goods-receipt job and starts, closes or
 * deletes it. The constructor wraps the job model in an ORCVContinueModel, which serves as the
 * binding context, and chooses between the order list and the single-order status. Confirming
 * opens the processing dialog as a modal page. CloseProcDlg removes that page and refreshes the
 * bindings. Both the Back button and deletion return control through CloseContinueJobDlg, with
 * true only after the job is deleted.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraneRex.Controls;
using DraneRex.Dialogs;
using DraneRex.Droid;
using Android.Views;

namespace DraneRex.ORCV
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ORCVContinueDlg : ContentPage
    {
        ORCVContinueModel _model;
        ORCVProcDlg _procDlg;

        public ORCVContinueDlg(ORCVModel model)
        {
            InitializeComponent();

            _model = new ORCVContinueModel(model);

            Content.BindingContext = _model;
            // A group job lists its orders. A single-order job hides the list and shows the status
            // and, for a confident receive, a note that accepted quantity equals ordered quantity.
            if (_model.IsMultiOR && model.ProcData.Orders != null)
            {
                ORCVList.IsVisible = true;
                ORCVList.SetDocList(model.ProcData.Orders);
            }
            if (!_model.IsMultiOR)
            {
                ORCVList.IsVisible = false;
                ciStatus.Status = model.ProcData.State;
                if (model.ProcData.IsConfidentReceive)
                {
                    ciClient.CommentText = "Доверительный прием. (Количество \"принято\" равно количеству заказа)";
                }
            }

            ciWE.HeaderText = _model.TypeWEUI;

           BodyStack.BackgroundColor = BaseControl.BtDisableColor;
           BodyStackEx.BackgroundColor = BaseControl.BtDisableColor;

           InfoLayout.SetData("Приступить к приёмке товаров ?", BaseControl.BackGroundColor, "QuestionGreen.png");
        }

        void OnOK(object sender, EventArgs e)
        {
            OnOK();
        }

        /// <summary>
        /// The _procDlg guard stops a second Enter press or tap from pushing a second processing
        /// page while one is already open.
        /// </summary>
        void OnOK()
        {
            if (_procDlg == null)
            {
                _procDlg = new ORCVProcDlg(this, _model.ORCVModel);
                this.Navigation.PushModalAsync(_procDlg);
            }
        }

        /// <summary>
        /// This is called from the processing dialog, which receives this page in its constructor.
        /// Clearing _procDlg lets OnOK open a new dialog, and Refresh rebinds the job state that
        /// the processing dialog may have changed.
        /// </summary>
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

        /// <summary>
        /// Returning true stops the platform's own back navigation, so the job model alone decides
        /// how this page closes.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            _model.ORCVModel.CloseContinueJobDlg(false);
            return true;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            if(MainActivity.Instance.IsHardwareKeys)
            {
                btYes.Focus();
            }
            // The handler is added here and removed in OnDisappearing, so only the visible page
            // reacts to the hardware Enter key.
            MainActivity.Instance._KeyDownHandler += OnKeyDown;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            MainActivity.Instance._KeyDownHandler -= OnKeyDown;
        }
        public void OnKeyDown(object sender, Keycode keyCode)
        {
            if (keyCode == Keycode.Enter)
            {
                if (MainActivity.Instance.IsHardwareKeys)
                    OnOK();
            }
        }

        void OnDelete(object sender, EventArgs e)
        {
            MessageBox.Show("Вы действительно хотите удалить текущее задание?", "Внимание!", MessageBoxButtons.YesNo, MessageBoxIcon.Question, (sndr1, ev1) =>
            {
                if (ev1 == DialogResult.Yes)
                {
                    // The job is deleted by its GUID before the close call, which passes true to
                    // report that deletion.
                    _model.ORCVModel.DeleteProcDB(_model.ORCVModel.ProcData.GUID);
                    _model.ORCVModel.CloseContinueJobDlg(true);
                }
            });
        }
    }
}
