using Xamarin.Forms;

namespace DraneRex.Dialogs
{
    /// <summary>
    /// A process dialog that can show the quantity input over itself; while InputQuantityDlg is
    /// open, scans are not taken.
    /// </summary>
    public interface IInputQuantityDlg
    {
        InputQuantityDlg InputQuantityDlg { get; set; }
        INavigation Navigation { get; }
    }
}
