/*
 * Shows the text of the error log file on a scrolling page and tells the onExit handler once when
 * the page should close. The file name is built from the temp path and "SmErrorLog". If that file
 * is missing, the label keeps its XAML text, but the header still shows the file name. Each size
 * change of the page or its content scrolls to the bottom, so the latest entries stay in view.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using System.IO;
using Xamarin.Forms;

using DraneRex.Core;
using DraneRex.Controls;

namespace DraneRex.Dialogs
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ShowLogDlg : ContentPage
    {
        private SetupDlg _parent;
        private EventHandler<bool> _onExit;

        public ShowLogDlg(SetupDlg parent, EventHandler<bool> onExit)
		{
            _parent = parent;
            _onExit = onExit;
            InitializeComponent();
            
            ControlLayout.BackgroundColor = BaseControl.BtDisableColor;
            InfoLayout.SizeChanged += OnSizeChanged;
            SizeChanged += OnSizeChanged; 

            ShowLog();
		}


        void OnSizeChanged(object sender, EventArgs e)
        {
            // Scrolls to the content height, which is the bottom of the log, with animation.
            InfoScroll.ScrollToAsync(0, InfoLayout.Height, true);
        }

        private void ShowLog()
        {
            string fileName = LogFile.FormatLogFileName(License.GetTempPath(), "SmErrorLog");
            if (File.Exists(fileName))
            {
                LogLabel.Text = File.ReadAllText(fileName);
            }
            Header.Text = Path.GetFileName(fileName);
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true stops the system from popping the page, so closing is left to the
            // onExit handler.
            Exit();
            return true;
        }

        private void Exit()
        {
            if (_onExit != null)
            {
                _onExit(null, true);
                _onExit = null;
            }
        }



    }
}
