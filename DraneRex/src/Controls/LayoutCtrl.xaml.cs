/*
 * A content view that takes the shared background colour when built and shows a caller-supplied
 * string in its TextInfo label.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LayoutCtrl : ContentView
    {
        public LayoutCtrl()
        {
            InitializeComponent();

            BackgroundColor = BaseControl.BackGroundColor;
        }

        public void SetText(string info)
        {
            TextInfo.Text = info;
        }
    }
}
