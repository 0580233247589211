/*
 * Start screen for resuming a selection job. It shows job header fields bound to SWPIContinueModel
 * and opens the processing dialog modally. OK, or Enter on hardware keys, pushes SWPIProcDlg at
 * most once; CloseProcDlg pops it and refreshes the fields processing may change. Back closes the
 * job screen with false. A confirmed delete removes the job and closes with true. The key handler
 * is attached in OnAppearing and detached in OnDisappearing.
 */
using DraneRex.Core;
using DraneRex.Dialogs;
using Xamarin.Forms;
using System.ComponentModel;
using Xamarin.Forms.Xaml;

namespace DraneRex.SWPI
{

  [XamlCompilation(XamlCompilationOptions.Compile)]
  public partial class SWPIContinueDlg : ContentPage
  {
    SWPIContinueModel _model;          // Модель представления    
    /// <summary>
    /// Null means no processing dialog is open. OnOK checks it so a second press does not push
    /// another page.
    /// </summary>
    SWPIProcDlg _procDlg;
    public SWPIContinueDlg(SWPIModel model)
    {
      InitializeComponent();

      _procDlg = null;
      _model = new SWPIContinueModel(model);
      BodyStack.BackgroundColor = Controls.BaseControl.BtDisableColor;
      BodyStackEx.BackgroundColor = Controls.BaseControl.BtDisableColor;
      BindingContext = _model;
    }

    private void OnOK(object sender, System.EventArgs e) { OnOK(); }
    private void OnOK()
    {
      if (_procDlg == null) { _procDlg = new SWPIProcDlg(this, _model.SWPIModel); Navigation.PushModalAsync(_procDlg); }
    }
    /// <summary>
    /// Refresh runs after the pop because end time, send time, status and processing time may have
    /// changed in the dialog.
    /// </summary>
    public void CloseProcDlg() { if (_procDlg != null) { Navigation.PopModalAsync(); _procDlg = null; Refresh(); } }
    public void Refresh() { _model.Refresh(); }

    protected override bool OnBackButtonPressed()
    {
      _model.SWPIModel.CloseContinueJobDlg(false);
      // Returning true suppresses default back navigation. Closing is left to CloseContinueJobDlg.
      return true;
    }
    protected override void OnAppearing()
    {
      base.OnAppearing();
      if (Droid.MainActivity.Instance.IsHardwareKeys) { btYes.Focus(); }
      // Paired with the removal in OnDisappearing, so a hidden page neither reacts to keys nor
      // subscribes twice on reappearing.
      Droid.MainActivity.Instance._KeyDownHandler += OnKeyDown;
    }
    protected override void OnDisappearing()
    {
      base.OnDisappearing();
      Droid.MainActivity.Instance._KeyDownHandler -= OnKeyDown;
    }
    public void OnKeyDown(object sender, Android.Views.Keycode keyCode)
    {
      // Only Enter, and only on devices with hardware keys, acts as OK.
      if (keyCode == Android.Views.Keycode.Enter && Droid.MainActivity.Instance.IsHardwareKeys) { OnOK(); }
    }

    // Удалить 
    private void OnDelete(object sender, System.EventArgs e)
    {
      MessageBox.Show("Вы действительно хотите удалить текущее задание?", "Внимание!",
                          MessageBoxButtons.YesNo, MessageBoxIcon.Question, (sndr1, ev1) =>
                          {
                            if (ev1 == DialogResult.Yes)
                            {
                              _model.SWPIModel.DeleteProc(_model.SWPIModel.ProcData.GUID);
                              _model.SWPIModel.CloseContinueJobDlg(true);
                            }
                          });
    }
  }

  /// <summary>
  /// Each property is read from ProcData at get time, so Refresh only needs to raise change
  /// notifications.
  /// </summary>
  public class SWPIContinueModel : INotifyPropertyChanged
  {
    SWPIModel _model;

    #region Properties
    public event PropertyChangedEventHandler PropertyChanged;
    public void OnPropertyChanged(string prop = "") { if (PropertyChanged != null) { PropertyChanged(this, new PropertyChangedEventArgs(prop)); } }
    MainModel MainModel { get { return _model.MainModel; } }

    public string NameStore { get { return _model.ProcData.LocName; } }
    public string BDAndUser { get { return _model.ProcData.BDAndUser; } }
    public string StartTimeStr { get { return ServiceFunc.DateTimeToStr(_model.ProcData.StartTime); } }
    public string EndTimeStr { get { return ServiceFunc.DateTimeToStr(_model.ProcData.EndTime); } }
    public string SendTimeStr { get { return ServiceFunc.DateTimeToStr(_model.ProcData.SendTime); } }
    public string SelectDateTimeStr { get { return ServiceFunc.DateTimeToStrShort(_model.ProcData.SelectDate); } }
    public string OpName { get { return _model.ProcData.OpName; } }
    public string LocNameTo { get { return _model.ProcData.LocNameTo; } }
    public string ProcTime { get { return _model.ProcData.ProcTime; } }
    public bool IsEnded { get { return _model.ProcData.IsEnded; } }
    public bool IsSended { get { return _model.ProcData.IsSended; } }


    public string HeaderText { get { return "Приступить к комплектации требования на отбор\r\n" + _model.ProcData.DocID; } }
    public SWPIModel SWPIModel { get { return _model; } }

    public bool IsOper { get { return !string.IsNullOrEmpty(OpName); } }
    public bool IsLocNameTo { get { return !string.IsNullOrEmpty(LocNameTo); } }
    /// <summary>
    /// DateTime.MinValue marks a job without a select date.
    /// </summary>
    public bool IsSelectDate { get { return _model.ProcData.SelectDate != System.DateTime.MinValue; } }

    #endregion

    public SWPIContinueModel(SWPIModel model) { _model = model; }

    /// <summary>
    /// Only these five properties are re-notified. Header fields such as NameStore or HeaderText
    /// stay as first bound.
    /// </summary>
    public void Refresh()
    {
      OnPropertyChanged("EndTimeStr");
      OnPropertyChanged("SendTimeStr");
      OnPropertyChanged("IsEnded");
      OnPropertyChanged("IsSended");
      OnPropertyChanged("ProcTime");
    }
  }

}
