namespace DraneRex.ORSH
{
    // ORSHContinueDlg.xaml.cs and ORSHInfoDlg.xaml.cs hold their views' fields and the loading of
    // the XAML (__InitComponentRuntime) that their constructors call as InitializeComponent.
    public partial class ORSHContinueDlg
    {
        private void InitializeComponent() => __InitComponentRuntime();
    }

    public partial class ORSHInfoDlg
    {
        private void InitializeComponent() => __InitComponentRuntime();
    }
}
