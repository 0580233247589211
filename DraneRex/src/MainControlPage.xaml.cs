/*
 * Menu page opened by a ModePage that offers the PCTR process only when the main model grants that
 * right, and hands the choice back to the parent.
 */
using DraneRex.Controls;
using DraneRex.Core;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainControlPage : ContentPage
    {
        ModePage _parent;

        public MainControlPage(ModePage parent)
        {
            InitializeComponent();

            _parent = parent;

            btPCTR.IsEnabled = _parent.MainModel.IsRight(Objects.SmtRights.PCTR, "PCTR");
        }

        private void OnPCTR(object sender, EventArgs e)
        {
            // The button is disabled before the page closes, so a repeated tap cannot select the
            // process again.
            btPCTR.IsEnabled = false;
            OnSelectProcess(ProcessTypes.PCTR);
        }

        void OnSelectProcess(ProcessTypes procType)
        {
            // The parent closes this page first and then starts the chosen process.
            _parent.CloseControlPage();
            _parent.SelectProcess(procType);
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true marks the back press as handled, so the default back navigation is
            // skipped and the parent closes the page instead.
            _parent.CloseControlPage();
            return true;
        }

    }
}
