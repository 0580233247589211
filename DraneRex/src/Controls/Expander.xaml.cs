/*
 * A collapsible section: tapping the header flips IsExpanded, which shows or hides the content
 * layout and swaps the arrow image, then raises Expand. AddContain appends views to that layout,
 * and IsExpanded reads the layout's visibility, so the state has no separate field.
 */
using DraneRex.Core;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Expander : ContentView
    {
        public event EventHandler Expand;

        public string Text
        {
            get { return SafeString.AvoidNull(HeaderText.Text); }
            set { HeaderText.Text = value; }
        }

        public bool IsExpanded
        {
            get { return this.ListViewLayout.IsVisible; }
            set { 
                // The up arrow marks an open section and the down arrow a closed one.
                StatusImage.Source = value ? "ExpanderUp.png" : "ExpanderDown.png";
                this.ListViewLayout.IsVisible = value;
            }
        }

        public Expander()
        {
            InitializeComponent();
            this.ExpanderBC.BackgroundColor = BaseControl.BackGroundColor;
        }

        public void AddContain(ContentView content)
        {
            this.ListViewLayout.Children.Add(content);
        }

        void OnExpand(object sender, EventArgs e)
        {
            // The state flips before Expand is raised, so handlers already see the new value.
            this.IsExpanded = !IsExpanded;
            OnExpand(e);
        }

        void OnExpand(EventArgs e)
        {
            if (Expand != null)
                Expand(this, e);
        }
    }
}
