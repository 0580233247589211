/*
 * Links the embedded markup resource to SWPILoadDlg and declares a typed field for each named
 * element, so the code-behind can reach MainStack, the buttons, the document layout and the days
 * box. The markup is applied to the page first, and then every named element is looked up by its
 * name and stored. Only after that can the constructor fill and size these controls.
 */
[assembly: global::Xamarin.Forms.Xaml.XamlResourceIdAttribute("DraneRex.src.SWPI.SWPILoadDlg.xaml", "src/SWPI/SWPILoadDlg.xaml", typeof(global::DraneRex.SWPI.SWPILoadDlg))]

namespace DraneRex.SWPI
{
    [global::Xamarin.Forms.Xaml.XamlFilePathAttribute("C:\\!PROJECTS\\Android mobail VS2017\\DraneRex2.4\\DraneRex\\DraneRex\\SWPI\\SWPILoadDlg.xaml")]
    public partial class SWPILoadDlg : global::Xamarin.Forms.ContentPage
    {
        /// <summary>
        /// OnSizeChanged takes its width from this container to size the buttons, the document
        /// layout and the days box.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private global::Xamarin.Forms.StackLayout MainStack;
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private global::Xamarin.Forms.StackLayout TopStack;
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private global::DraneRex.Controls.ButtonSquare btBack;
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private global::Xamarin.Forms.StackLayout TopStack1;
        /// <summary>
        /// Resized to half of MainStack's width on every size change, like btLoadDoc.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private global::DraneRex.Controls.ButtonEx btStartByDoc;
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private global::Xamarin.Forms.StackLayout LoadDocLayout;
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private global::DraneRex.Controls.ButtonEx btLoadDoc;
        /// <summary>
        /// Holds the day count: the constructor prefills it from user settings and OnLoad parses
        /// it.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private global::DraneRex.Controls.EditBox ebDays;
        
        // XamlG leaves this page's XAML to this generated part (DraneRex.csproj): the resource id above and the loader below.
        private void InitializeComponent() { __InitComponentRuntime(); }

        /// <summary>
        /// Order matters: the markup must be loaded before any name lookup, and the fields stay
        /// null until this runs, so the constructor calls InitializeComponent before it touches
        /// ebDays or subscribes to size changes.
        /// </summary>
        private void __InitComponentRuntime() {
            // Applies the markup found through the resource id registered above to this page,
            // building its element tree.
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(SWPILoadDlg));
            // Each lookup resolves an x:Name from the loaded markup to its typed field, so
            // renaming an element in the markup means changing the string and the field here as
            // well.
            this.MainStack = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.StackLayout>(this, "MainStack");
            this.TopStack = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.StackLayout>(this, "TopStack");
            this.btBack = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::DraneRex.Controls.ButtonSquare>(this, "btBack");
            this.TopStack1 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.StackLayout>(this, "TopStack1");
            this.btStartByDoc = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::DraneRex.Controls.ButtonEx>(this, "btStartByDoc");
            this.LoadDocLayout = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.StackLayout>(this, "LoadDocLayout");
            this.btLoadDoc = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::DraneRex.Controls.ButtonEx>(this, "btLoadDoc");
            this.ebDays = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::DraneRex.Controls.EditBox>(this, "ebDays");
        }
    }
}
