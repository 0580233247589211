/*
 * Links the embedded markup resource to SWPILogRowDlg and supplies typed fields for its named
 * elements: the mark row, the scan control, the info labels and the OK button. Loading happens in
 * one step: the markup is applied to the page, then every named element is looked up and stored in
 * its field. Only after that can the constructor fill the labels and set up the scan control from
 * the log row.
 */
[assembly: global::Xamarin.Forms.Xaml.XamlResourceIdAttribute("DraneRex.src.SWPI.SWPILogRowDlg.xaml", "src/SWPI/SWPILogRowDlg.xaml", typeof(global::DraneRex.SWPI.SWPILogRowDlg))]

namespace DraneRex.SWPI
{
    [global::Xamarin.Forms.Xaml.XamlFilePathAttribute("C:\\!PROJECTS\\Android mobail VS2017\\DraneRex2.4\\DraneRex\\DraneRex\\SWPI\\SWPILogRowDlg.xaml")]
    public partial class SWPILogRowDlg : global::Xamarin.Forms.ContentPage
    {
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private global::Xamarin.Forms.StackLayout MainStack;
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private global::DraneRex.Controls.LabelEx HeaderText;
        /// <summary>
        /// Visible only for marked rows; the constructor sets its visibility from the row.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private global::Xamarin.Forms.StackLayout MarkSL;
        /// <summary>
        /// Shows the row's mark text, set in the constructor.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private global::DraneRex.Controls.EditBoxMS MarkEB;
        /// <summary>
        /// Carries the barcode or PK code, the per-barcode and read quantities, the edit flag and
        /// the label text; OnOK reads the entered quantity back from it.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private global::DraneRex.Controls.ScanCtrl ScanControl;
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private global::Xamarin.Forms.StackLayout BodyStack;
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private global::Xamarin.Forms.StackLayout InfoLayout;
        /// <summary>
        /// Receives the formatted article info and the disabled-control background colour.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private global::DraneRex.Controls.LabelEx ArticleLB;
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private global::Xamarin.Forms.StackLayout DateTimeLayout;
        /// <summary>
        /// Shows the row's scan time text.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private global::DraneRex.Controls.LabelEx DateTimeLB;
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private global::Xamarin.Forms.StackLayout AllQtyLayout;
        /// <summary>
        /// Shows the total already scanned for the row's barcode, article and subarticle, which is
        /// the same figure CheckData starts from.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private global::DraneRex.Controls.LabelEx SumQtyLB;
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private global::Xamarin.Forms.StackLayout OrderLayout;
        /// <summary>
        /// Shows the requested quantity that CheckData uses as the upper limit.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private global::DraneRex.Controls.LabelEx DocLB;
        /// <summary>
        /// Takes focus on appearing when hardware keys are in use.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private global::DraneRex.Controls.ButtonEx btOK;
        
        // XamlG leaves this page's XAML to this generated part (DraneRex.csproj): the resource id above and the loader below.
        private void InitializeComponent() { __InitComponentRuntime(); }

        /// <summary>
        /// The markup must be loaded before the lookups, and the fields stay null until this runs,
        /// so the constructor calls InitializeComponent before filling any control.
        /// </summary>
        private void __InitComponentRuntime() {
            // Applies the markup found through the resource id registered above to this page,
            // building its element tree.
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(SWPILogRowDlg));
            // Each lookup matches an x:Name in the markup, so renaming an element there means
            // renaming both the string and the field here.
            this.MainStack = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.StackLayout>(this, "MainStack");
            this.HeaderText = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::DraneRex.Controls.LabelEx>(this, "HeaderText");
            this.MarkSL = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.StackLayout>(this, "MarkSL");
            this.MarkEB = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::DraneRex.Controls.EditBoxMS>(this, "MarkEB");
            this.ScanControl = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::DraneRex.Controls.ScanCtrl>(this, "ScanControl");
            this.BodyStack = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.StackLayout>(this, "BodyStack");
            this.InfoLayout = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.StackLayout>(this, "InfoLayout");
            this.ArticleLB = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::DraneRex.Controls.LabelEx>(this, "ArticleLB");
            this.DateTimeLayout = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.StackLayout>(this, "DateTimeLayout");
            this.DateTimeLB = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::DraneRex.Controls.LabelEx>(this, "DateTimeLB");
            this.AllQtyLayout = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.StackLayout>(this, "AllQtyLayout");
            this.SumQtyLB = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::DraneRex.Controls.LabelEx>(this, "SumQtyLB");
            this.OrderLayout = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.StackLayout>(this, "OrderLayout");
            this.DocLB = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::DraneRex.Controls.LabelEx>(this, "DocLB");
            this.btOK = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::DraneRex.Controls.ButtonEx>(this, "btOK");
        }
    }
}
