/*
 * Shows a one-line mark-check error that expands to the full message on tap. CheckMark asks the
 * model to check a mark. When the callback reports failure with a message, ShowCheckError makes
 * the control visible, stores the full text, shows its first line and plays the error sound.
 * Otherwise the control hides itself. A tap raises Clicked and then opens a message box with the
 * stored full text.
 */
using DraneRex.Core;
using DraneRex.Dialogs;
using DraneRex.Objects;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MarkErrControl : ContentView
    {
        public event EventHandler Clicked;

        /// <summary>
        /// Reads the shared BaseControl from MainActivity on every access instead of keeping its
        /// own copy.
        /// </summary>
        private BaseControl BaseControl
        {
            get { return Droid.MainActivity.BaseControl; }
        }

        /// <summary>
        /// Subscribers to Clicked run before the message box is shown.
        /// </summary>
        void OnClicked(EventArgs e)
        {
            Clicked?.Invoke(this, e);

            ShowMarkErrors();
        }

        // Defining the BorderColor property
        public Color BorderColor
        {
            get { return MainStack.BackgroundColor; }
            set { MainStack.BackgroundColor = value; }
        }

        public PROCProcModel Model { get; set; }

        private string ErrMess { get; set; }

        /// <summary>
        /// Returns the first line, followed by "..." when the message has a non-blank second
        /// line. An empty message gives an empty string.
        /// </summary>
        private string ErrMessShort
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(ErrMess))
                {
                    var tm = ErrMess.Split("\n");

                    if (tm.Length > 1)
                    {
                        if (!string.IsNullOrWhiteSpace(tm[1]))
                            return tm[0] + "...";
                    }

                    return tm[0];
                }

                return string.Empty;
            }
        }

        public MarkErrControl()
        {
            InitializeComponent();

            // The inner stack is kept 6 units shorter than the outer control.
            HeightRequest = BaseControl.MinSizeEdit;
            InternalStack.HeightRequest = BaseControl.MinSizeEdit - 6d;
        }

        void OnClick(object sender, EventArgs e)
        {
            OnClicked(e);
        }

        /// <summary>
        /// Hides the control when there is no model or its mark is null or empty.
        /// </summary>
        public void CheckMark()
        {
            if (Model != null && !string.IsNullOrEmpty(Model.Mark))
                CheckMark(Model.MainModel, Model.Mark);
            else
                IsVisible = false;
        }

        public void CheckMark(MainModel model, string mark)
        {
            if (!string.IsNullOrEmpty(mark))
            {
                // Item1 false with a non-empty Item2 counts as a failed check. Any other result,
                // including a failure without text, hides the control.
                model.GetDataMarkCRPTModal(mark, (sender, evM) =>
                {
                    if (!evM.Item1 && !string.IsNullOrEmpty(evM.Item2))
                        ShowCheckError(evM.Item2);
                    else
                        IsVisible = false;
                });
            }
            else
                IsVisible = false;
        }

        /// <summary>
        /// Stores the full text for the tap dialog, while the label gets only the shortened form
        /// from ErrMessShort.
        /// </summary>
        public void ShowCheckError(string erMess)
        {
            IsVisible = true;
            ErrMess = erMess;
            lInfo.Text = ErrMessShort;
            ServiceFunc.PlayError();
        }

        private void ShowMarkErrors()
        {
            // Shows the full stored message, not the shortened label text.
            MessageBox.Show(ErrMess, "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
    }
}
