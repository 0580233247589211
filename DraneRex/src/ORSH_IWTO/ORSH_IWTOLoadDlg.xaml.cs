/*
 * Lets the user choose which document groups to load and how many days back, then starts the load
 * through the parent dialog. The constructor restores the saved day count, group toggles and OC
 * loading type. Toggles the user lacks rights for, or that a version check rules out, are disabled
 * first, so saved values are applied only to toggles still enabled. OnLoad checks the day count
 * and, depending on whether the parent already has document rows, the model has jobs, or neither,
 * confirms through a message box, calls IsDelORSH_IWTOsAndLoad, or calls GetDocs directly.
 */
using System;
using Android.Content.Res;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Plugin.Settings;
using DraneRex.Controls;
using DraneRex.Core;
using DraneRex.Dialogs;
using DraneRex.ORSH;
using Xamarin.Forms;
using DraneRex.IWTO;
using DraneRex.Objects;

namespace DraneRex.ORSH_IWTO
{
    public partial class ORSH_IWTOLoadDlg : ContentPage
    {
        
        /// <summary>
        /// Supplies the model, MainModel, existing rows and the load calls; this page keeps no
        /// document data of its own.
        /// </summary>
        private ORSH_IWTONewDlg _parentDlg;
        /// <summary>
        /// Receives true only from OnAddDoc; every other way out passes false.
        /// </summary>
        private EventHandler<bool> _onResultHandler;

        /// <summary>
        /// Read through the parent on each access, so it always reflects the parent's current
        /// model.
        /// </summary>
        public ORSH_IWTOModel ORSH_IWTOModel
        {
            get { return _parentDlg.ORSH_IWTOModel; }
        }

        public ORSH_IWTOLoadDlg(ORSH_IWTONewDlg parent, EventHandler<bool> onResultHandler)
        {
            _parentDlg = parent;
            _onResultHandler = onResultHandler;
            
            InitializeComponent();
            // The radio group's handler reads all three, so it is joined once they are loaded.
            rbOCSel.PropertyChanged += OnChangeCheckOC;
            rbOCSel1.PropertyChanged += OnChangeCheckOC;
            rbOCAll.PropertyChanged += OnChangeCheckOC;

            SizeChanged += OnSizeChanged;

            // A negative stored value leaves the box as initialized, while 0 or more is shown.
            int deltaDays = UserSettings.GetDeltaDays("ORSH_IWTO");
            if (deltaDays >= 0)
            {
                ebDays.Text = deltaDays.ToString();
            }

            // Order matters here. These version and rights checks disable toggles before the saved
            // choices are applied, so a saved "on" cannot re-enable a forbidden group.
            IsByOR.IsVisible = ORSH_IWTOModel.MainModel.IsValidZentemexVersion("1.45");
            if (!IsByOR.IsVisible)
            {
                IsByOR.IsToggled = false;
                IsByOR.IsEnabled = false;
            }

            // Without the ORSH right, both the OC and the OR toggles are switched off and
            // disabled.
            if (!_parentDlg.MainModel.IsRight(SmtRights.ORSH, "ORSH"))
            {
                IsByOC.IsToggled = false;
                IsByOC.IsEnabled = false;

                IsByOR.IsToggled = false;
                IsByOR.IsEnabled = false;
            }


            if (!_parentDlg.MainModel.IsRight(SmtRights.IWTO, "IWTO"))
            {
                IsBySO.IsToggled = false;
                IsBySO.IsEnabled = false;
            }

            // Hides only the middle option, independently of the check further down that hides the
            // other two.
            if (!parent.MainModel.IsValidZentemexVersion("1.48",3))
            {
                rbOCSel1.IsVisible = false;
            }

            // The call below must assign its out parameters, so these initial values never reach
            // the toggles.
            bool findOC = true;
            bool findIWTO = true;
            bool findOR = true;

            UserSettings.ORSH_IWTO.GetFindedDocType(out findOC, out findIWTO, out findOR);

            if (IsByOC.IsEnabled)
            {
                IsByOC.IsToggled = findOC;
            }

            if (IsBySO.IsEnabled)
            {
                IsBySO.IsToggled = findIWTO;
            }

            if (IsByOR.IsEnabled)
            {
                IsByOR.IsToggled = findOR;
            }

            // When this check fails, type 0 is forced on and the outer options and label are
            // hidden.
            if (!_parentDlg.MainModel.IsValidZentemexVersion("1.48"))
            {
                rbOCSel.Checked = true;
                rbOCAll.Checked = false;

                rbOCSel.IsVisible = false;
                rbOCAll.IsVisible = false;

                lbOC.IsVisible = false;
            }
            else
            {
                int oc = UserSettings.ORSH_IWTO.GetClosedOCType();

                // A saved value of 0, 1 or 2 checks exactly one option. Any other value leaves all
                // three unchecked, which GetTypeOCLoading then reads as 0.
                rbOCSel.Checked = oc == 0;
                rbOCSel1.Checked = oc == 1;
                rbOCAll.Checked = oc == 2;
            }

            SelectDocLayout.BackgroundColor = BaseControl.BackGroundColor;
        }


        void OnAddDoc(object sender, EventArgs e)
        {
            _onResultHandler.Invoke(null, true);
        }

        /// <summary>
        /// Keeps at least one group selected. Turning OC off while OR is off turns SO on. Turning
        /// SO off while OR is off turns OC on if allowed, otherwise SO back on. Any other sender,
        /// such as OR, turns OC on when SO and OR are both off.
        /// </summary>
        void OnSelectDoc(object sender, EventArgs e)
        {
            if (sender == IsByOC)
            {
                if (!IsByOC.IsToggled && !IsByOR.IsToggled)
                {
                    IsBySO.IsToggled = true;
                }
            }
            else if (sender == IsBySO)
            {
                if (!IsBySO.IsToggled && !IsByOR.IsToggled)
                {
                    if (IsByOC.IsEnabled)
                        IsByOC.IsToggled = true;
                    else
                        IsBySO.IsToggled = true;
                }
            }
            else
            {
                if (!IsBySO.IsToggled && !IsByOR.IsToggled)
                {
                    IsByOC.IsToggled = true;
                }
            }
        }

        void OnLoad(object sender, EventArgs e)
        {
            int deltaDays;
            // On a parse failure, the message is shown and the page stays open without loading.
            if (!ServiceFunc.TryParseInt(ebDays.Text, out deltaDays))
            {  
                MessageBox.Show("Количество дней должно быть целым числом >= 0", "Внимание!",MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            int typeOCLoading = GetTypeOCLoading();
            // Rows take priority: when rows exist the confirmation path is used even if jobs also
            // exist, and it checks jobs again itself.
            if (_parentDlg.DocRows != null && _parentDlg.DocRows.Count > 0)
            {
                IsDelDocsAndLoad(deltaDays);
            }
            else if (ORSH_IWTOModel.Jobs != null && ORSH_IWTOModel.Jobs.Count > 0)
            {
                _parentDlg.IsDelORSH_IWTOsAndLoad(deltaDays, IsByOC.IsToggled, IsBySO.IsToggled, IsByOR.IsToggled);
            }
            else
            {
                _parentDlg.GetDocs(deltaDays, IsByOC.IsToggled, IsBySO.IsToggled, IsByOR.IsToggled, typeOCLoading);
            }

            _onResultHandler.Invoke(null, false);
        }

        /// <summary>
        /// Only Yes continues, and No does nothing. The toggles and OC type are read inside the
        /// callback, so they reflect the state when the user answers.
        /// </summary>
        void IsDelDocsAndLoad(int deltaDays)
        {
            
                MessageBox.Show("Считанные ранее документы будут удалены. Продолжать?", "Внимание!",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, (sndr, ev) =>
                    {
                        if (ev == DialogResult.Yes)
                        {
                            int typeOCLoading = GetTypeOCLoading();
                            if (ORSH_IWTOModel.Jobs != null && ORSH_IWTOModel.Jobs.Count > 0)
                            {
                                _parentDlg.IsDelORSH_IWTOsAndLoad(deltaDays, IsByOC.IsToggled, IsBySO.IsToggled, IsByOR.IsToggled);
                            }
                            else
                            {
                                _parentDlg.GetDocs(deltaDays, IsByOC.IsToggled, IsBySO.IsToggled, IsByOR.IsToggled, typeOCLoading);
                            }
                        }
                    }
                );
            
        }

        /// <summary>
        /// A two-toggle form of the same rule. Turning OC off turns SO on, and any other sender
        /// with SO off turns OC on. Neither OR nor rights are considered.
        /// </summary>
        void OnLoadDoc(object sender, EventArgs e)
        {
            if (sender == IsByOC)
            {
                if (!IsByOC.IsToggled)
                {
                    IsBySO.IsToggled = true;
                }
            }
            else
            {
                if (!IsBySO.IsToggled)
                {
                    IsByOC.IsToggled = true;
                }
            }
        }

        /// <summary>
        /// Example: with MainStack 400 wide, each button gets 200 and the day box 120. The radio
        /// options take IsByOC's height so their rows line up with the toggles.
        /// </summary>
        private void OnSizeChanged(object sender, EventArgs e)
        {
            btStartByDoc.WidthRequest = 0.5 * MainStack.Width;
            btLoadDoc.WidthRequest = 0.5 * MainStack.Width;
            LoadDocLayout.WidthRequest = MainStack.Width;

            ebDays.WidthRequest = 0.3* MainStack.Width;

            rbOCSel.HeightRequest = IsByOC.Height;
            rbOCSel1.HeightRequest = IsByOC.Height;
            rbOCAll.HeightRequest = IsByOC.Height;

        }

        void OnBack(object sender, EventArgs e)
        {
            _onResultHandler.Invoke(null, false);
        }

        protected override bool OnBackButtonPressed()
        {
            // Back reports false like OnBack, and returning true stops the default navigation.
            _onResultHandler.Invoke(null, false);
            return true;
        }

        /// <summary>
        /// Makes the three options behave as a radio group. On a Checked change with more than one
        /// checked, the sender stays checked and the other two are cleared. Clearing them raises
        /// this handler again, but the count is then one or less, so nothing more happens.
        /// Unchecking every option is allowed.
        /// </summary>
        void OnChangeCheckOC(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            int checkCount = 0;
            if (rbOCSel.Checked) checkCount++;
            if (rbOCSel1.Checked) checkCount++;
            if (rbOCAll.Checked) checkCount++;

            if (e.PropertyName == "Checked")
            {
                if (checkCount > 1)
                {
                    if (sender == rbOCSel)
                    {
                        rbOCSel1.Checked = false;
                        rbOCAll.Checked = false;
                    }
                    else if (sender == rbOCSel1)
                    {
                        rbOCSel.Checked = false;
                        rbOCAll.Checked = false;
                    }
                    else
                    {
                        rbOCSel.Checked = false;
                        rbOCSel1.Checked = false;
                    }
                }
            }
        }

        /// <summary>
        /// All wins over the middle option, which wins over the default 0. These match the saved
        /// values 2, 1 and 0 read in the constructor.
        /// </summary>
        private int GetTypeOCLoading()
        {
            if (rbOCAll.Checked)
            {
                return 2;
            }
            else if (rbOCSel1.Checked)
            {
                return 1;
            }
            return 0;
        }
    }
}
