/*
 * Shows a confirmation page for resuming a job that is already in progress, and lets the user
 * delete that job. The page wraps the incoming ORSHModel in an ORSHContinueModel that serves as
 * its binding context. Confirming opens an ORSHProcDlg modally, and CloseProcDlg later removes it
 * and refreshes the model. The back button and a confirmed delete both end the page through the
 * model's CloseContinueJobDlg, with false and true respectively. While the page is visible it also
 * listens to the activity's hardware key handler, so Enter confirms just like the Yes button.
 */
#pragma warning disable 1591, 0169, 1573, 1572, 0162
#line 1 "C:\!PROJECTS\Android mobail VS2017\DraneRex2.4\DraneRex\DraneRex\ORSH\ORSHContinueDlg.xaml"
using DraneRex.Controls;

#line default
#line hidden

namespace DraneRex.ORSH
{
    using System;
    
    
    [global::Xamarin.Forms.Xaml.XamlFilePathAttribute("C:\\!PROJECTS\\Android mobail VS2017\\DraneRex2.4\\DraneRex\\DraneRex\\ORSH\\ORSHContinueDlg.xaml")]
    [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class ORSHContinueDlg : global::Xamarin.Forms.ContentPage
    {
        
        /// <summary>
        /// Wrapper around the ORSHModel passed to the constructor; it is both the page's
        /// BindingContext and the route back to the original model through its ORSHModel property.
        /// </summary>
        private ORSHContinueModel _model;

        /// <summary>
        /// Non-null exactly while this page has pushed a processing page, which stops OnOK from
        /// stacking a second one and lets CloseProcDlg know there is something to pop.
        /// </summary>
        private ORSHProcDlg _procDlg;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private global::Xamarin.Forms.StackLayout MainStack;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private global::DraneRex.Controls.LabelEx HeaderText;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private global::Xamarin.Forms.StackLayout BodyStackEx;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private global::Xamarin.Forms.ScrollView BodyScroll;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private global::Xamarin.Forms.StackLayout BodyStack;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private global::DraneRex.Controls.CtrlInf ciStatus;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private global::DraneRex.Controls.CtrlInf DeliveryTime;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private global::DraneRex.Controls.CtrlInf ClientName;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private global::DraneRex.Controls.CtrlInf ciBD;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private global::DraneRex.Controls.CtrlInf ciStore;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private global::DraneRex.Controls.CtrlInf ciProcTime;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private global::DraneRex.Controls.CtrlInf ciSendTime;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private global::DraneRex.Controls.CtrInfoLabel InfoLayout;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private global::DraneRex.Controls.ButtonEx btDel;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private global::DraneRex.Controls.ButtonEx btYes;

        public ORSHContinueDlg(ORSHModel model)
        {
            // The named controls are used just below, so components must be initialized first.
            this.InitializeComponent();
            _procDlg = null;
            _model = new ORSHContinueModel(model);
            // Setting BindingContext after the model exists lets the page's bindings read the
            // wrapped job's values at once.
            this.BindingContext = _model;

            this.BodyStack.BackgroundColor = BaseControl.BtDisableColor;
            this.BodyStackEx.BackgroundColor = BaseControl.BtDisableColor;

            // The info block shows the model's label text on the base background with a question
            // icon.
            InfoLayout.SetData(_model.LabelText, BaseControl.BackGroundColor, "QuestionGreen.png");

            // Status and document type come straight from the raw job data of the incoming model,
            // not from the wrapper.
            ciStatus.Status = model.ProcData.State;
            ciStatus.DocType = model.ProcData.DocType;
        }

        private void OnOK(object sender, EventArgs e)
        {
            OnOK();
        }

        private void OnOK()
        {
            // Both the button handler and the Enter key reach this method, so without the check a
            // tap followed by Enter would push two processing pages.
            if (_procDlg == null)
            {
                _procDlg = new ORSHProcDlg(this, _model.ORSHModel);
                // The push is not awaited, so _procDlg is already set when this method returns and
                // a repeated call is ignored.
                this.Navigation.PushModalAsync(_procDlg);
            }
        }

        /// <summary>
        /// Pops the modal processing page only when one was opened here, then clears the guard so
        /// OK works again, and refreshes the wrapper so the page shows the job's current state.
        /// </summary>
        public void CloseProcDlg()
        {
            if (_procDlg != null)
            {
                this.Navigation.PopModalAsync();
                _procDlg = null;
                Refresh();
            }
        }

        public void Refresh()
        {
            _model.Refresh();
        }

        /// <summary>
        /// Returning true keeps the platform from popping the page itself; closing is left to the
        /// model, with false marking that nothing was deleted.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            _model.ORSHModel.CloseContinueJobDlg(false);
            return true;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // The Yes button gets focus only on hardware keypads, so key navigation starts on the
            // confirm action.
            if (Droid.MainActivity.Instance.IsHardwareKeys)
                this.btYes.Focus();

            // Subscribing on appear and unsubscribing on disappear keeps the handler active only
            // while the page is shown, and stops the shared activity from holding on to a hidden
            // page.
            DraneRex.Droid.MainActivity.Instance._KeyDownHandler += OnKeyDown;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            DraneRex.Droid.MainActivity.Instance._KeyDownHandler -= OnKeyDown;
        }

        public void OnKeyDown(object sender, Android.Views.Keycode keyCode)
        {
            // Any other key, and Enter on devices without hardware keys, is ignored here.
            if (keyCode == Android.Views.Keycode.Enter && Droid.MainActivity.Instance.IsHardwareKeys)
            {
                OnOK();
            }
        }

        private void OnDelete(object sender, EventArgs e)
        {
            // Asks the user to confirm deleting the current job; nothing happens unless they
            // answer Yes.
            Dialogs.MessageBox.Show("Вы действительно хотите удалить текущее задание?", "Внимание!", Dialogs.MessageBoxButtons.YesNo,
                                    Dialogs.MessageBoxIcon.Question, (sndr1, ev1) =>
                {
                    if (ev1 == Dialogs.DialogResult.Yes)
                    {
                        // The job is removed by its GUID before the page is closed with true, so
                        // the caller sees that a deletion took place.
                        _model.ORSHModel.DeleteProc(_model.ORSHModel.ProcData.GUID);
                        _model.ORSHModel.CloseContinueJobDlg(true);
                    }
                });
        }
        
        /// <summary>
        /// Loads the page's markup at run time and then looks up every named control by its name,
        /// so each name must match the markup.
        /// </summary>
        private void __InitComponentRuntime()
        {
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(ORSHContinueDlg));
            MainStack = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.StackLayout>(this, "MainStack");
            HeaderText = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::DraneRex.Controls.LabelEx>(this, "HeaderText");
            BodyStackEx = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.StackLayout>(this, "BodyStackEx");
            BodyScroll = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.ScrollView>(this, "BodyScroll");
            BodyStack = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.StackLayout>(this, "BodyStack");
            ciStatus = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::DraneRex.Controls.CtrlInf>(this, "ciStatus");
            DeliveryTime = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::DraneRex.Controls.CtrlInf>(this, "DeliveryTime");
            ClientName = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::DraneRex.Controls.CtrlInf>(this, "ClientName");
            ciBD = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::DraneRex.Controls.CtrlInf>(this, "ciBD");
            ciStore = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::DraneRex.Controls.CtrlInf>(this, "ciStore");
            ciProcTime = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::DraneRex.Controls.CtrlInf>(this, "ciProcTime");
            ciSendTime = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::DraneRex.Controls.CtrlInf>(this, "ciSendTime");
            InfoLayout = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::DraneRex.Controls.CtrInfoLabel>(this, "InfoLayout");
            btDel = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::DraneRex.Controls.ButtonEx>(this, "btDel");
            btYes = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::DraneRex.Controls.ButtonEx>(this, "btYes");
        }
    }
}
