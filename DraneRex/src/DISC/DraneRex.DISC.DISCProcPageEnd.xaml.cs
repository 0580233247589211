/*
 * Declares the page's named markup elements as fields and binds them at run time.
 * __InitComponentRuntime loads the page's markup onto this instance, looks up each element by name
 * and stores it in the matching field. The other part of the class uses these fields in SetModel,
 * OnSizeChanged and EnableDisable, so they stay null until this loading has run. Warning 1591,
 * which reports missing XML doc comments, is switched off for this block and restored at its end.
 */
#pragma warning disable 1591

namespace DraneRex.DISC {
    /// <summary>
    ///DISCProcPageEnd
    /// </summary>
    [global::Xamarin.Forms.Xaml.XamlFilePathAttribute("C:\\!PROJECTS\\Android mobail VS2017\\DraneRex2.4\\DraneRex\\DraneRex\\DISC\\DISCProcPageEn" +
        "d.xaml")]
    public partial class DISCProcPageEnd : global::Xamarin.Forms.ContentPage {
        
        /// <summary>
        /// Its width drives the printer button's width in OnSizeChanged.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private global::Xamarin.Forms.StackLayout MainStack;
        
        /// <summary>
        /// Gets the disabled background colour in SetModel, together with BodyStack.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private global::Xamarin.Forms.StackLayout BodyStackEx;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private global::Xamarin.Forms.ScrollView BodyScroll;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private global::Xamarin.Forms.StackLayout BodyStack;
        
        /// <summary>
        /// ciBD, ciStore and ciProcTime receive the job's database and user, location name and
        /// processing time in SetModel.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private global::DraneRex.Controls.CtrlInf ciBD;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private global::DraneRex.Controls.CtrlInf ciStore;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private global::DraneRex.Controls.CtrlInf ciProcTime;
        
        /// <summary>
        /// Resized in OnSizeChanged and hidden once the job is ended.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private global::DraneRex.Controls.ButtonEx btPrinter;
        
        /// <summary>
        /// Shown unless the job is ended but not yet sent, and told through IsSendedProc whether
        /// the job was sent.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private global::DraneRex.Controls.CtrInfoLabel InfoLayout;
        
        /// <summary>
        /// Visible until the job is sent. BottomStackYesNo takes its place after that, so exactly
        /// one of the two shows after EnableDisable.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private global::Xamarin.Forms.StackLayout BottomStack;
        
        /// <summary>
        /// btSend and btFinish are opposites by IsEnded: finish before the end, send after it.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private global::DraneRex.Controls.ButtonEx btSend;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private global::DraneRex.Controls.ButtonEx btFinish;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private global::Xamarin.Forms.StackLayout BottomStackYesNo;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private global::DraneRex.Controls.ButtonEx btYes;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private global::DraneRex.Controls.ButtonEx btNo;
        
        /// <summary>
        /// The markup must load first, because each FindByName searches the name scope that loading
        /// creates. A name missing from the markup leaves its field null.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private void __InitComponentRuntime() {
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(DISCProcPageEnd));
            MainStack = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.StackLayout>(this, "MainStack");
            BodyStackEx = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.StackLayout>(this, "BodyStackEx");
            BodyScroll = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.ScrollView>(this, "BodyScroll");
            BodyStack = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.StackLayout>(this, "BodyStack");
            ciBD = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::DraneRex.Controls.CtrlInf>(this, "ciBD");
            ciStore = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::DraneRex.Controls.CtrlInf>(this, "ciStore");
            ciProcTime = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::DraneRex.Controls.CtrlInf>(this, "ciProcTime");
            btPrinter = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::DraneRex.Controls.ButtonEx>(this, "btPrinter");
            InfoLayout = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::DraneRex.Controls.CtrInfoLabel>(this, "InfoLayout");
            BottomStack = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.StackLayout>(this, "BottomStack");
            btSend = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::DraneRex.Controls.ButtonEx>(this, "btSend");
            btFinish = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::DraneRex.Controls.ButtonEx>(this, "btFinish");
            BottomStackYesNo = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.StackLayout>(this, "BottomStackYesNo");
            btYes = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::DraneRex.Controls.ButtonEx>(this, "btYes");
            btNo = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::DraneRex.Controls.ButtonEx>(this, "btNo");
        }
    }
}

#pragma warning restore 1591
