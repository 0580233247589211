/*
 * Lets the user either start by adding a document or load documents from the last given number of
 * days, and reports the choice back through the callback given by the owning SWPINewDlg. The
 * constructor prefills the days box from user settings. OnLoad parses the box and then either asks
 * before replacing documents already read, hands an existing job list to the parent, or loads
 * directly. The callback's flag is true only for adding a document.
 */
using DraneRex.Controls;
using DraneRex.Core;
using DraneRex.Dialogs;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.SWPI
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SWPILoadDlg : ContentPage
    {
        private SWPINewDlg _parentDlg;
        private EventHandler<bool> _onResultHandler;

        /// <summary>
        /// Read through the parent on each access, so it always reflects the model the parent
        /// currently holds.
        /// </summary>
        public SWPIModel SWPIModel => _parentDlg.SWPIModel;

        public SWPILoadDlg(SWPINewDlg parent, EventHandler<bool> onResultHandler)
        {
            _parentDlg = parent;
            _onResultHandler = onResultHandler;
            InitializeComponent();
            this.SizeChanged += OnSizeChanged;

            int days = UserSettings.GetDeltaDays("SWPI");
            // A negative stored value leaves the box with whatever the markup sets.
            if (days >= 0)
            {
                ebDays.Text = days.ToString();
            }
        }

        private void OnAddDoc(object sender, EventArgs e)
        {
            _onResultHandler(null, true);
        }

        private void OnLoad(object sender, EventArgs e)
        {
            int deltaDays = 0;
            // If parsing fails, a warning is shown and the page stays open without calling the
            // callback.
            if (!ServiceFunc.TryParseInt(ebDays.Text, out deltaDays))
            {
                MessageBox.Show("Количество дней должно быть целым числом >= 0", "Внимание!",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // This is checked first, so when documents are already loaded the user is asked before
            // they are replaced, whatever the job list holds.
            if(_parentDlg.DocRows != null && _parentDlg.DocRows.Count > 0)
            {
                IsDelDocsAndLoad(deltaDays);
            }
            else if (SWPIModel.Jobs?.Count > 0)
            {
                _parentDlg.IsDelSWPIsAndLoad(deltaDays);
            }
            else
            {
                _parentDlg.GetDocs(deltaDays);
            }

            _onResultHandler(null, false);
        }

        void IsDelDocsAndLoad(int deltaDays)
        {
            MessageBox.Show("Считанные ранее документы будут удалены. Продолжать?", "Внимание!",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                    delegate (object s, DialogResult e)
                    {
                        if (e == DialogResult.Yes)
                        {
                            // After the user confirms, the same choice as in OnLoad applies:
                            // existing jobs go to the parent's check, otherwise documents load
                            // directly.
                            if (SWPIModel.Jobs?.Count > 0)
                            {
                                _parentDlg.IsDelSWPIsAndLoad(deltaDays);
                            }
                            else
                            {
                                _parentDlg.GetDocs(deltaDays);
                            }
                        }
                    }
                );
        }

        /// <summary>
        /// Keeps widths proportional to MainStack: at a width of 400, each button gets 200 and the
        /// days box gets 120.
        /// </summary>
        void OnSizeChanged(object sender, EventArgs e)
        {
            btStartByDoc.WidthRequest = 0.5 * MainStack.Width;
            btLoadDoc.WidthRequest = 0.5 * MainStack.Width;

            LoadDocLayout.WidthRequest = MainStack.Width;
            ebDays.WidthRequest = 0.3 * MainStack.Width;
        }

        private void OnBack(object sender, EventArgs e)
        {
            _onResultHandler(null, false);
        }

        /// <summary>
        /// Returning true consumes the hardware back press, so closing is left to the callback,
        /// just as with the on-screen back button.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            _onResultHandler(null, false);
            return true;
        }
    }
}
