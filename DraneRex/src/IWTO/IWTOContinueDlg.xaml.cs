/*
 * Shows a confirmation page offering to start, resume or delete a shipment job, bound to an
 * IWTOContinueModel built around the shared IWTOModel. Confirming opens one IWTOProcDlg as a modal
 * page, and that page calls CloseProcDlg when it is done, which removes it and refreshes the
 * model. The back button and a confirmed delete both leave through the model's
 * CloseContinueJobDlg, passing false or true. The Enter key is handled only while the page is on
 * screen, through a handler added in OnAppearing and removed in OnDisappearing.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraneRex.Dialogs;
using DraneRex.Objects;
using DraneRex.Controls;
using DraneRex.Droid;

namespace DraneRex.IWTO
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class IWTOContinueDlg : ContentPage
    {
        IWTOContinueModel _model;
        /// <summary>
        /// Null means no processing page is open. OnOK checks it so a repeated button tap or Enter
        /// press cannot push a second page.
        /// </summary>
        IWTOProcDlg _procDlg;

        public IWTOContinueDlg(IWTOModel model )
        {
            InitializeComponent();

            _procDlg = null;
            _model = new IWTOContinueModel(model);
            InfoLayout.BackgroundColor = BaseControl.BtDisableColor;

            BindingContext = _model;
            BodyStack.BackgroundColor = BaseControl.BtDisableColor;
            BodyStackEx.BackgroundColor = BaseControl.BtDisableColor;

            InfoLayout.SetData("Приступить к отгрузке перемещения?",
                BaseControl.BackGroundColor, "QuestionGreen.png");
        }

        void OnOK(object sender, EventArgs e)
        {
            OnOK();
        }

        /// <summary>
        /// Shared by the OK button and the hardware Enter key.
        /// </summary>
        void OnOK()
        {
            if (_procDlg == null)
            {
                // Passes this page so the processing page can call CloseProcDlg when it finishes.
                _procDlg = new IWTOProcDlg(this, _model.IWTOModel);
                Navigation.PushModalAsync(_procDlg);
            }
        }

        /// <summary>
        /// Does nothing unless a processing page was opened here. Clearing the field lets OK open a
        /// new page later.
        /// </summary>
        public void CloseProcDlg()
        {
            if (_procDlg!=null)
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
        /// Returning true stops the default pop, so the model decides how this page closes.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            _model.IWTOModel.CloseContinueJobDlg(false);
            return true;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            if (MainActivity.Instance.IsHardwareKeys)
            {
                btYes.Focus();
            }
            // Paired with the removal in OnDisappearing; without it, Enter presses would still
            // reach this page after it leaves the screen.
            MainActivity.Instance._KeyDownHandler += OnKeyDown;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            MainActivity.Instance._KeyDownHandler -= OnKeyDown;
        }


        public void OnKeyDown(object sender, Android.Views.Keycode keyCode)
        {
            if (keyCode == Android.Views.Keycode.Enter)
            {
                if (MainActivity.Instance.IsHardwareKeys)
                    OnOK();
            }
        }

        void OnDelete(object sender, EventArgs e)
        {
            Dialogs.MessageBox.Show("Вы действительно хотите удалить текущее задание?", "Внимание!",
                                  MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                  (sndr1, ev1) =>
                                  {
                                      // Only on Yes is the job deleted by its GUID and the page
                                      // closed with true.
                                      if (ev1 == DialogResult.Yes)
                                      {
                                          _model.IWTOModel.DeleteProc(_model.IWTOModel.ProcData.GUID);
                                          _model.IWTOModel.CloseContinueJobDlg(true);
                                      }
                                  });
        }

    }
}
