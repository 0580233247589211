/*
 * Shows a packing list document as a dialog page, with its status icon and name, from and to
 * locations, creation date and specification rows in a list. The mode sets the header wording and
 * which button stack is hidden. The caller's handler receives the user's answer as DialogResult.OK
 * or Cancel, always with a null sender. While the page is shown, a hardware Enter key also gives
 * OK, because the key subscription is added on appearing and removed on disappearing.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraneRex.Objects;
using Android.Views;
using DraneRex.Core;
using DraneRex.Controls;

using DraneRex.Droid;

namespace DraneRex.Dialogs
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PKDlg : ContentPage
    {
        private EventHandler<DialogResult> _onSelectHandler;

        /// <summary>
        /// Setter-only: assigning a collection replaces the list's ItemsSource, so the rows come
        /// from a copy of the incoming sequence.
        /// </summary>
        ObservableCollection<Smt_SpecPK> SpecPK
        {
            set
            {
                SpecPKList.ItemsSource = value;
            }
        }

        public PKDlg(ModePKDlg mode, Smt_DocPK docPK, IEnumerable<Smt_SpecPK> specPK, IEnumerable<Smt_MarkPK> markPK,  EventHandler<DialogResult> onSelectHandler)
        {
            _onSelectHandler = onSelectHandler;

            InitializeComponent();

            Focus();

            // Image and status name both come from the same DocState cast, so they stay
            // consistent.
            StatusImage.Source = ServiceFunc.GetImageSource((DocState)docPK.DocState);
            StatusName.Text = ServiceFunc.GetStatusName((DocState)docPK.DocState);

            FromLoc.Text = docPK.LocationName;
            ToLoc.Text = docPK.LocationFirstDestToName;

            DateDoc.Text = docPK.CreatedAtStr;


            // Show hides the OK/No stack and keeps Next. Add and Delete hide Next and word the
            // header as a question. A mode matching no case leaves both stacks visible and the
            // header unset.
            switch (mode)
            {
                case ModePKDlg.Show:
                    StackOkNo.IsVisible = false;
                    HeaderText.Text = String.Format("Упаковочный лист {0}", docPK.ID);
                    break;
                case ModePKDlg.Add:
                    StackNext.IsVisible = false;
                    HeaderText.Text = String.Format("Добавить упаковочный лист {0}?", docPK.ID);
                    break;
                case ModePKDlg.Delete:
                    StackNext.IsVisible = false;
                    HeaderText.Text = String.Format("Удалить упаковочный лист {0}?", docPK.ID);
                    break;
            }

            SpecPKLayout.BackgroundColor = BaseControl.BtDisableColor;
            SpecPKList.SeparatorColor = BaseControl.BackGroundColor;
            SpecPK = new ObservableCollection<Smt_SpecPK>(specPK);
        }


        private void OnOK(object sender, EventArgs e)
        {
            OnOK();
        }
        private void OnOK()
        {
            _onSelectHandler(null, DialogResult.OK);
        }

        private void OnCancel(object sender, EventArgs e)
        {
            _onSelectHandler(null, DialogResult.Cancel);
        }

        protected override bool OnBackButtonPressed()
        {
            // The handler is cleared after the first Cancel, so repeated back presses report
            // nothing more. Returning true stops the default back navigation.
            if (_onSelectHandler != null)
            {
                _onSelectHandler(null, DialogResult.Cancel);
                _onSelectHandler = null;
            }
            return true;
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();

            // настройка навигации
            if (MainActivity.Instance.IsHardwareKeys)
            {
                btOK.Focus();
            }

            // Paired with the removal in OnDisappearing, so Enter presses reach this page only
            // while it is shown.
            MainActivity.Instance._KeyDownHandler += OnKeyDown;
        }
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            MainActivity.Instance._KeyDownHandler -= OnKeyDown;
        }

        public void OnKeyDown(object sender, Keycode keyCode)
        {
            // Enter counts only when hardware keys are enabled, the same check that moves focus to
            // OK.
            if (keyCode == Keycode.Enter && MainActivity.Instance.IsHardwareKeys)
            {
                OnOK();
            }
        }
    }
}
