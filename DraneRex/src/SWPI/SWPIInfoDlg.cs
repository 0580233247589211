/*
 * Summary dialog for a selection job. It counts spec rows and totals requested and scanned
 * quantities and their difference, reloading the spec first when the parent flags it. OK, back or
 * any hardware key closes the dialog through the parent.
 */
using System.Collections.ObjectModel;
using System.Linq;
using DraneRex.Controls;
using DraneRex.Core;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.SWPI
{
  [XamlCompilation(XamlCompilationOptions.Compile)]
  public partial class SWPIInfoDlg : ContentPage
  {
    SWPIProcPageEnd _parent;
    ObservableCollection<SWPISpecRow> SpecRows { get { return _parent.ParentDlg.SpecPage.SpecRows; } }
    Smt_SWPIJob ProcData { get { return _parent.ParentDlg.SWPIProcModel.SWPIModel.ProcData; } }

    public SWPIInfoDlg(SWPIProcPageEnd parent)
    {
      _parent = parent;
      InitializeComponent();

      // детали актуализируем при открытии диалога, если требуется
      if (_parent.ParentDlg.IsNeedReloadSpec == true)
      {
        // The reload comes before the totals so they reflect the latest scans.
        _parent.ParentDlg.SpecPage.ReloadSpec();
      }

      QtyArtLB.Text = SpecRows.Count().ToString();
      decimal qty = 0;
      decimal qtyR = 0;
      foreach (var row in SpecRows)
      {
        qty += row.RequestedQuantity;
        qtyR += row.QuantityScan;
      }
      QtyDocLB.Text = qty.ToString();
      QtyRealLB.Text = qtyR.ToString();
      // Requested minus scanned: requested 10 and scanned 7 shows 3, and over-scanning gives a
      // negative value.
      QtyDeviationLB.Text = (qty - qtyR).ToString();
    }

    private void OnOK(object sender, System.EventArgs e) { _parent.CloseInfoDlg(); }
    protected override bool OnBackButtonPressed()
    {
      _parent.CloseInfoDlg();
      return true;
    }
    protected override void OnAppearing()
    {
      base.OnAppearing();
      if (Droid.MainActivity.Instance.IsHardwareKeys) { btOK.Focus(); }
      Droid.MainActivity.Instance._KeyDownHandler += OnKeyDown;
    }
    protected override void OnDisappearing()
    {
      base.OnDisappearing();
      Droid.MainActivity.Instance._KeyDownHandler -= OnKeyDown;
    }
    public void OnKeyDown(object sender, Android.Views.Keycode keyCode)
    {
      // Any key closes the dialog, not only Enter.
      _parent.CloseInfoDlg();
    }
  }

}
