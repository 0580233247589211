/*
 * A Xamarin.Forms page that offers three counting modes, WIWO, ALCC and MARK, as image controls.
 * Each control is enabled only when the parent's model grants the matching right, and the page
 * also shows the model's version text. Choosing a mode disables all three controls, then asks the
 * owning ModePage to close this page and select that process. MARK first checks the user's version
 * and service pack against 1.32.1.
 */
using System;
using System.Runtime;
using System.Runtime.CompilerServices;
using Microsoft.Win32.SafeHandles;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using DraneRex.Controls;
using DraneRex.Core;
using DraneRex.Dialogs;
using DraneRex.Objects;

namespace DraneRex
{
    [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class MainCountingPage : ContentPage
    {
        /// <summary>
        /// The owning page supplies the model used for rights and version, and it performs the
        /// closing and the process selection.
        /// </summary>
        ModePage _parent;

        public MainCountingPage (ModePage parent)
        {
            InitializeComponent();

            _parent = parent;

            BodyStack.BackgroundColor = BaseControl.BackGroundColor;

            // Each control gets two image paths.
            ciWIWO.PathImage = new string [] { "WIWO.png", "WIWO_D.png" };
            ciALCC.PathImage = new string [] { "ALCC.png", "ALCC_D.png" };
            ciMARK.PathImage = new string[] { "MARK_P.png", "MARK_D.png" };

            ciWIWO.IsEnabled = _parent.MainModel.IsRight(SmtRights.WIWO, "WIWO");
            ciALCC.IsEnabled = _parent.MainModel.IsRight(SmtRights.ALCC, "ALCC");
            ciMARK.IsEnabled = _parent.MainModel.IsRight(SmtRights.MARK, "MARK");

            SMVersion.Text = parent.MainModel.GetVersionTxt();
        }

        private void OnWIWO(object sender, EventArgs e)
        {
            // Disabling every mode stops another choice from being made while this one is handed
            // to the parent.
            ciWIWO.IsEnabled = false;
            ciALCC.IsEnabled = false;
            ciMARK.IsEnabled = false;

            OnSelectProcess(ProcessTypes.WIWO);
        }

        private void OnALCC(object sender, EventArgs e)
        {
            ciWIWO.IsEnabled = false;
            ciALCC.IsEnabled = false;
            ciMARK.IsEnabled = false;

            OnSelectProcess(ProcessTypes.ALCC);
        }

        private void OnMARK(object sender, EventArgs e)
        {
            // If the check fails, a warning naming the minimum version is shown and nothing is
            // disabled or selected.
            if(!ServiceFunc.IsValidVersion("1.32.1", 0, _parent.MainModel.UserData.SmVersion, _parent.MainModel.UserData.ServPack))
            {
                MessageBox.Show(string.Format("Версия Супермаг+ для работы с подсчётом марок должна быть не ниже {0}", "1.32.1"), "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            ciWIWO.IsEnabled = false;
            ciALCC.IsEnabled = false;
            ciMARK.IsEnabled = false;

            OnSelectProcess(ProcessTypes.MARK);
        }

        private void OnSelectProcess(ProcessTypes procType)
        {
            _parent.CloseCountingPage();
            _parent.SelectProcess(procType);
        }

        protected override bool OnBackButtonPressed()
        {
            _parent.CloseCountingPage();
            // Returning true marks the press as handled, so the default back navigation does not
            // also run.
            return true;
        }
    }
}
