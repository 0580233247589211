/*
 * Lets the user choose what the parent ORCV_IWFRNewDlg loads: the number of days back, the OR and
 * IW document types, and a closed-order mode. The constructor restores saved settings and locks
 * any document switch the user has no right to. OnLoad checks the day count and hands the loading
 * to the parent. The page returns false through _onResultHandler on load or back, and true only
 * from OnAddDoc. The closed-order radio buttons map as rbORAll = 0, rbORSel = 1 and rbORNot = 2,
 * both when they are restored and in GetTypeOrLoading.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Plugin.Settings;

using DraneRex.Core;
using DraneRex.Objects;
using DraneRex.Dialogs;
using DraneRex.Droid;
using DraneRex.Controls;

namespace DraneRex.ORCV_IWFR
{
  [XamlCompilation(XamlCompilationOptions.Compile)]
  public partial class ORCV_IWFRLoadDlg : ContentPage
  {
    ORCV_IWFRNewDlg _parentDlg    = null;
    EventHandler<bool> _onResultHandler = null;

    public ORCV_IWFRModel ORCV_IWFRModel { get { return _parentDlg.ORCV_IWFRModel; } }

    public ORCV_IWFRLoadDlg(ORCV_IWFRNewDlg parent, EventHandler<bool> onResultHandler)
    {
      _parentDlg = parent;
      _onResultHandler = onResultHandler;
      InitializeComponent();
      SizeChanged += OnSizeChanged;

      // A negative setting leaves ebDays with the text it already has.
      int nDeltaDays = UserSettings.GetDeltaDays("ORCV_IWFR");
      if (nDeltaDays >= 0)
        ebDays.Text = nDeltaDays.ToString();

      if (!_parentDlg.MainModel.IsRight(SmtRights.ORCV, "ORCV"))
      {
        IsByOR.IsToggled = false;
        IsByOR.IsEnabled = false;
      }

      if (!_parentDlg.MainModel.IsRight(SmtRights.IWFR, "IWFR"))
      {
        IsByIW.IsToggled = false;
        IsByIW.IsEnabled = false;
      }

      // The rbORNot option is hidden when the version check fails. Its Checked state is still set
      // from the settings below.
      if(!parent.MainModel.IsValidZentemexVersion("1.48", 3))
        rbORNot.IsVisible = false;

      // A stored value outside 0–2 leaves all three buttons unchecked, and GetTypeOrLoading then
      // returns 0.
      int nCloseOrderType = UserSettings.ORCV_IWFR.GetClosedORType();
      rbORNot.Checked = nCloseOrderType == 2;
      rbORSel.Checked = nCloseOrderType == 1;
      rbORAll.Checked = nCloseOrderType == 0;

      SelectDocLayout.BackgroundColor = BaseControl.BackGroundColor;

      bool bIsOR = true, bIsIW = true;
      // The saved document types are applied only to enabled switches, so a switch locked for
      // missing rights stays off.
      UserSettings.ORCV_IWFR.GetFindedDocType(out bIsOR, out bIsIW);
      if (IsByOR.IsEnabled)
        IsByOR.IsToggled = bIsOR;

      if (IsByIW.IsEnabled)
        IsByIW.IsToggled = bIsIW;
    }
    private void OnAddDoc(object sender, EventArgs e)
    {
      _onResultHandler(null, true);
    }
    private void OnSelectDoc(object sender, EventArgs e)
    {
      // Keeps at least one type selected: turning OR off turns IW on, and turning IW off turns OR
      // on.
      if ((SwitchEx)sender == IsByOR)
      {
        if (!IsByOR.IsToggled)
          IsByIW.IsToggled = true;
      }
      else
      {
        if (!IsByIW.IsToggled)
          IsByOR.IsToggled = true;
      }
    }
    private void OnLoad(object sender, EventArgs e)
    {
      int deltaDays = 0;
      // If the text does not parse, a message is shown and the method returns before anything is
      // loaded or the page is closed.
      if (!ServiceFunc.TryParseInt(ebDays.Text, out deltaDays))
      {
        MessageBox.Show("Количество дней должно быть целым числом >= 0", "Внимание!", MessageBoxButtons.OK,
          MessageBoxIcon.Exclamation);
        return;
      }

      int nTypeOrLoading = GetTypeOrLoading();
      // Rows that were already read lead to a confirmation. Existing jobs go to the parent's
      // IsDelORCV_IWFRsAndLoad. With neither, the documents are loaded directly. In every branch
      // the handler is then called with false.
      if (_parentDlg.DocRows != null && _parentDlg.DocRows.Count > 0)
        IsDelDocsAndLoad(deltaDays);
      else if (ORCV_IWFRModel.Jobs != null && ORCV_IWFRModel.Jobs.Count > 0)
        _parentDlg.IsDelORCV_IWFRsAndLoad(deltaDays, IsByOR.IsToggled, IsByIW.IsToggled, nTypeOrLoading);
      else
        _parentDlg.GetDocs(deltaDays, IsByOR.IsToggled, IsByIW.IsToggled, nTypeOrLoading);

      _onResultHandler(null, false);
    }
    private void IsDelDocsAndLoad(int deltaDays)
    {
      MessageBox.Show("Считанные ранее документы будут удалены. Продолжать?", "Внимание!", MessageBoxButtons.YesNo,
        MessageBoxIcon.Question, (sndr, ev) =>
        {
          // The type and switches are read when the user answers, not when Load was tapped.
          // Answering No loads nothing.
          int nTypeOrLoading = GetTypeOrLoading();
          if (ev == DialogResult.Yes)
          {
            if (ORCV_IWFRModel.Jobs != null && ORCV_IWFRModel.Jobs.Count > 0)
              _parentDlg.IsDelORCV_IWFRsAndLoad(deltaDays, IsByOR.IsToggled, IsByIW.IsToggled, nTypeOrLoading);
            else
              _parentDlg.GetDocs(deltaDays, IsByOR.IsToggled, IsByIW.IsToggled, nTypeOrLoading);
          }
        });
    }
    private void OnLoadDoc(object sender, EventArgs e)
    {
      if ((SwitchEx)sender == IsByOR)
      {
        if (!IsByOR.IsToggled)
          IsByIW.IsToggled = true;
      }
      else
      {
        if (!IsByIW.IsToggled)
          IsByOR.IsToggled = true;
      }
    }
    private void OnSizeChanged(object sender, EventArgs e)
    {
      // With MainStack 400 wide, each button becomes 200 wide and ebDays 120. The radio buttons
      // take the height of the IsByOR switch.
      btStartByDoc.WidthRequest = 0.5 * MainStack.Width;
      btLoadDoc.WidthRequest = 0.5 * MainStack.Width;
      LoadDocLayout.WidthRequest = MainStack.Width;

      ebDays.WidthRequest = 0.3 * MainStack.Width;

      rbORSel.HeightRequest = IsByOR.Height;
      rbORAll.HeightRequest = IsByOR.Height;
      rbORNot.HeightRequest = IsByOR.Height;
    }
    private void OnBack(object sender, EventArgs e)
    {
      _onResultHandler(null, false);
    }

    protected override bool OnBackButtonPressed()
    {
      _onResultHandler(null, false);
      return true;
    }

    /// <summary>
    /// Makes the three checkboxes act as one group. For example, if rbORAll is checked and the user
    /// checks rbORSel, nCount is 2, so rbORAll and rbORNot are cleared. The events raised by those
    /// unchecks count only 1 checked box, so nothing further happens.
    /// </summary>
    private void OnChangeCheckOR(object sender, PropertyChangedEventArgs e)
    {
      int nCount = 0;
      if (rbORSel.Checked)
        nCount++;
      if (rbORAll.Checked)
        nCount++;
      if (rbORNot.Checked)
        nCount++;
      if (e.PropertyName == "Checked" && nCount > 1)
      {
        if (sender == rbORSel)
        {
          rbORAll.Checked = false;
          rbORNot.Checked = false;
        }
        else if (sender == rbORAll)
        {
          rbORSel.Checked = false;
          rbORNot.Checked = false;
        }
        else
        {
          rbORAll.Checked = false;
          rbORSel.Checked = false;
        }
      }
    }

    /// <summary>
    /// Priority is Not, then Sel, then All. If no button is checked, the result is 0.
    /// </summary>
    private int GetTypeOrLoading()
    {
      if (rbORNot.Checked)
        return 2;
      else if (rbORSel.Checked)
        return 1;
      return 0;
    }
  }

}
