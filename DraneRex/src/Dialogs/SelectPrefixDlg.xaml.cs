/*
 * Shows the prefix from UserSettings and lets the user obtain a new one. OK replaces the text with
 * the result of UserSettings.RefreshPrefix(). Both the on-screen back action and the hardware back
 * button pass the displayed text to the caller's handler with a null sender.
 */
using DraneRex.Controls;
using DraneRex.Core;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.Dialogs
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelectPrefixDlg : ContentPage
    {
        EventHandler<string> _onSelectHandler;
        public SelectPrefixDlg(EventHandler<string> onSelectHandler)
        {
            InitializeComponent();

            _onSelectHandler = onSelectHandler;
            PrefixEx.Text = UserSettings.GetPrefix();
            this.SizeChanged += OnSizeChanged;
        }

        void OnSizeChanged(object sender, EventArgs e)
        {
            // Keeps the button at 40% of the stack width, e.g. a 300-unit stack gives a 120-unit
            // button.
            btOK.WidthRequest = 0.4 * MainStack.Width;
        }

        void OnOK(object sender, EventArgs e)
        {
            PrefixEx.Text = UserSettings.RefreshPrefix();
        }

        protected override bool OnBackButtonPressed()
        {
            _onSelectHandler(null, PrefixEx.Text);

            // Returning true suppresses the default back navigation, leaving closing to the
            // handler.
            return true;
        }

        void OnBack(object sender, EventArgs e)
        {
            _onSelectHandler(null, PrefixEx.Text);
        }
    }
}
