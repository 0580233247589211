/*
 * Asks whether to start receiving a transfer, binding the page to an IWFRContinueModel built
 * around the given IWFRModel. Confirming with the button or the hardware Enter key pushes one
 * modal IWFRProcDlg, and CloseProcDlg pops it and refreshes the model. The device back key closes
 * the page through CloseContinueJobDlg(false). Deleting, after a Yes answer, removes the current
 * job by its GUID and closes with true. The Enter handler is attached in OnAppearing and detached
 * in OnDisappearing.
 */
using Android.Views;
using DraneRex.Controls;
using DraneRex.Objects;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraneRex.Droid;

namespace DraneRex.IWFR 
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class IWFRContinueDlg : ContentPage
    {
        IWFRContinueModel _model;
        /// <summary>
        /// Holds the pushed processing dialog; non-null means one is already open.
        /// </summary>
        IWFRProcDlg _procDlg;

        public IWFRContinueDlg(IWFRModel model)
        {
            InitializeComponent();//инициализируем компоненты на форме

            _procDlg = null;//обнуляем
            _model = new IWFRContinueModel(model);
            BindingContext = _model;
            BodyStack.BackgroundColor = BaseControl.BtDisableColor;
            BodyStackEx.BackgroundColor = BaseControl.BtDisableColor;
            InfoLayout.SetData("Приступить к приёму перемещения?", BaseControl.BackGroundColor, "QuestionGreen.png");
        }
        void OnOK(Object sender, EventArgs e)
        {
            OnOK();
        }
        void OnOK()
        {
            // Stops repeated presses, such as a second Enter, from pushing a second modal dialog.
            if (_procDlg == null)
            {
                _procDlg = new IWFRProcDlg(this, _model.IWFRModel);
                Navigation.PushModalAsync(_procDlg);
            }
        }
        /// <summary>
        /// Закрыть страницу ввода
        /// </summary>
        public void CloseProcDlg()
        {
            if (_procDlg != null)
            {
                Navigation.PopModalAsync();
                // Cleared after popping so the next OnOK can open a new dialog.
                _procDlg = null;
                Refresh();
            }
        }
        //обновить
        public void Refresh()
        {
            _model.Refresh();
        }
        /// <summary>
        /// Нажата кнопка назад на аппарате
        /// </summary>
        /// <returns></returns>
        protected override bool OnBackButtonPressed()
        {
            _model.IWFRModel.CloseContinueJobDlg(false);
            // Returning true consumes the back press, so the page is not popped by default and
            // CloseContinueJobDlg does the closing.
            return true;
        }
        /// <summary>
        /// Появление формы
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            //ежели хардварная клавиатура и еще есть кнопки с переходом на экран 
            if (MainActivity.Instance.IsHardwareKeys)
                btYes.Focus();//устанавливаем фокус на кнопки с переходом
            //подключение к событию нажатия кнопки
            MainActivity.Instance._KeyDownHandler += OnKeyDown;
        }
        /// <summary>
        /// Отключение от формы
        /// </summary>
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            //отключение от события
            MainActivity.Instance._KeyDownHandler -= OnKeyDown;
        }
        /// <summary>
        /// Enter acts only when MainActivity reports hardware keys; other keys are ignored.
        /// </summary>
        public void OnKeyDown(object sender, Keycode keyCode)
        {
            if (keyCode == Keycode.Enter && MainActivity.Instance.IsHardwareKeys)
                OnOK();
        }

        private void OnDelete(object sender, EventArgs e)
        {
            Dialogs.MessageBox.Show($"Вы действительно хотите удалить текущее задание?", "Внимание!",
                Dialogs.MessageBoxButtons.YesNo, Dialogs.MessageBoxIcon.Question, (sndr1, ev1) =>
                {
                    if (ev1 == Dialogs.DialogResult.Yes)
                    {
                        // Only a Yes answer deletes the job; No leaves the page open.
                        _model.IWFRModel.DeleteProc(_model.IWFRModel.ProcData.GUID);
                        _model.IWFRModel.CloseContinueJobDlg(true);
                    }
                }
            );
        }
    }
}
