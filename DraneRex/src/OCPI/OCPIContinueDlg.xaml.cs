/*
 * OCPIContinueModel wraps an OCPIModel and exposes values from its ProcData for binding.
 * OCPIContinueDlg uses that model as its binding context and opens one OCPIProcDlg modally when OK
 * or Enter is pressed. CloseProcDlg pops that dialog and re-announces the status fields. The
 * _procDlg field stops a second dialog from opening, and IsBusy blocks input while a delete is
 * pending. The back button and a successful delete both hand closing to
 * OCPIModel.CloseContinueJobDlg. The key handler is subscribed only while the page is shown.
 */
using System;
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraneRex.Controls;
using DraneRex.Core;
using DraneRex.Objects;
using DraneRex.Droid;
using Android.Views;

namespace DraneRex.OCPI
{
    /// <summary>
    /// Обработка диалога продолжения комплектации ранее принятого заказа
    /// </summary>
    public class OCPIContinueModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Every property reads through this model when it is called, so a binding that re-reads
        /// after PropertyChanged gets the current ProcData values.
        /// </summary>
        OCPIModel _model;

        public event PropertyChangedEventHandler PropertyChanged;
        public void OnPropertyChanged(string prop = "")
        {
            // The null check covers the case where nothing is bound yet. The empty default name is
            // the INotifyPropertyChanged signal that any property may have changed.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(prop));
        }

        MainModel MainModel
        {
            get { return _model.MainModel; }
        }

        public string NameStore
        {
            get { return _model.ProcData.LocName; }
        }

        public string BDAndUser
        {
            get
            {
                return _model.ProcData.BDAndUser;
            }
        }

        public string ProcTime
        {
            get
            {
                return _model.ProcData.ProcTime;
            }
        }

        public string SendTimeStr
        {
            get
            {
                return ServiceFunc.DateTimeToStrShort(_model.ProcData.SendTime);
            }
        }

        public string DeliveryTimeStr
        {
            get
            {
                string str = _model.ProcData.SupplyDateTimeStrShort;
                // A null or empty supply date string is replaced with fixed placeholder text, so
                // the label is never blank.
                return string.IsNullOrEmpty(str) ? "Не задано" : str;
            }
        }

        public bool IsEnded
        {
            get
            {
                return _model.ProcData.IsEnded;
            }
        }

        public bool IsSended
        {
            get
            {
                return _model.ProcData.IsSended;
            }
        }

        public string HeaderText
        {
            get
            {
                // CRLF puts the document ID on its own line under the fixed prompt.
                return "Приступить к комплектации заказа\r\n" + _model.ProcData.DocID;
            }
        }

        public string ClientName
        {
            get {
                return _model.ProcData.ClientName;
            }
        }

        public OCPIModel OCPIModel
        {
            get
            {
                return _model;
            }
        }

        public Color EndDateColor
        {
            get
            {
                // Canceled documents show the end date in maroon; all other documents use the
                // standard text color.
                return _model.ProcData.IsCanceled ? Color.Maroon : BaseControl.TextColor;
            }
        }

        public OCPIContinueModel(OCPIModel model)
        {
            _model = model;
        }

        /// <summary>
        /// Only these four properties are re-announced. Others such as NameStore, ClientName,
        /// HeaderText or EndDateColor keep the values first read by the bindings.
        /// </summary>
        public void Refresh()
        {
            OnPropertyChanged("ProcTime");
            OnPropertyChanged("SendTimeStr");
            OnPropertyChanged("IsEnded");
            OnPropertyChanged("IsSended");
        }
    }

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OCPIContinueDlg : ContentPage
    {
        /// <summary>
        /// _procDlg is non-null exactly while a processing dialog opened from this page is on the
        /// modal stack; OnOK and CloseProcDlg both check it.
        /// </summary>
        OCPIContinueModel _model;
        OCPIProcDlg _procDlg;

        /// <summary>
        /// Диалог приема в комплектацию принятого ранее заказа
        /// </summary>
        public OCPIContinueDlg(OCPIModel model)
        {
            InitializeComponent();
            _procDlg = null;
            _model = new OCPIContinueModel(model);
            BindingContext = _model;
            BodyStack.BackgroundColor = BaseControl.BtDisableColor;
            BodyStackEx.BackgroundColor = BaseControl.BtDisableColor;
        }

        void OnOK(object sender, EventArgs e)
        {
            // IsBusy is set during deletion, and ignoring taps then keeps processing from being
            // opened while a delete is pending.
            if (IsBusy)
                return;
            OnOK();
        }

        void OnOK()
        {
            // The guard stops repeated OK or Enter presses from pushing a second processing
            // dialog. The push is not awaited.
            if (_procDlg == null)
            {
                _procDlg = new OCPIProcDlg(this, _model.OCPIModel);
                Navigation.PushModalAsync(_procDlg);
            }
        }


        /// <summary>
        /// The page is passed to OCPIProcDlg, and this method is public. It pops the top modal page
        /// without awaiting, then clears the reference so OK can open a new dialog. It then
        /// refreshes the status fields.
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

        protected override bool OnBackButtonPressed()
        {
            // Both branches return true, so the back press is always consumed and the page never
            // pops itself. Closing goes through CloseContinueJobDlg with false, while the delete
            // path passes true.
            if (IsBusy)
                return true;
            _model.OCPIModel.CloseContinueJobDlg(false);
            return true;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            if (MainActivity.Instance.IsHardwareKeys)
                btYes.Focus();                        //устанавливаем фокус на кнопку перехода в заказ
            // The activity-wide key event calls this page only between OnAppearing and
            // OnDisappearing, because the handler is removed again when the page disappears.
            MainActivity.Instance._KeyDownHandler += OnKeyDown;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            MainActivity.Instance._KeyDownHandler -= OnKeyDown;
        }

        public void OnKeyDown(object sender, Keycode keyCode)
        {
            if (IsBusy)
                return;
            // Enter acts only on devices with hardware keys and goes through the same
            // single-dialog guard as the button.
            if (keyCode == Keycode.Enter && MainActivity.Instance.IsHardwareKeys)
            {
                OnOK();
            }
        }


        void OnDelete(object sender, EventArgs e)
        {
            if (IsBusy)
                return;
            // IsBusy stays set until the callback runs. On success the page is closed and IsBusy
            // is left true, so no further input is handled. On failure IsBusy is cleared and the
            // page accepts input again.
            IsBusy = true;
            _model.OCPIModel.DeleteNotSended(
                (sndr1, ev1) => {
                    if (ev1)
                    {
                        _model.OCPIModel.CloseContinueJobDlg(true);
                        return;
                    }
                    IsBusy = false;
                });
        }

    }
}
