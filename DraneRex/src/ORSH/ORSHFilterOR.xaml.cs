/*
 * Wraps a single switch that turns the filter on or off and reports every change through
 * FilterChanged. InitializeComponent first tries to load the markup at run time, either through
 * the resource loader or through a registered XAML file provider. Failing both, it builds a white
 * vertical stack holding the switch in code and wires the switch's Toggled event to OnSelectDoc.
 * HeaderStr gives the filter's summary text for the switch's current state.
 */
#pragma warning disable 1591, 0169, 1573, 1572, 0162
#line 1 "C:\!PROJECTS\Android mobail VS2017\DraneRex2.4\DraneRex\DraneRex\ORSH\ORSHFilterOR.xaml"
using DraneRex.Controls;

#line default
#line hidden

namespace DraneRex.ORSH
{
    using System;
    
    
    [global::Xamarin.Forms.Xaml.XamlFilePathAttribute("C:\\!PROJECTS\\Android mobail VS2017\\DraneRex2.4\\DraneRex\\DraneRex\\ORSH\\ORSHFilterOR.xaml")]
    [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public class ORSHFilterOR : global::Xamarin.Forms.ContentView
    {
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private global::Xamarin.Forms.StackLayout BodyStack;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private global::DraneRex.Controls.SwitchEx IsByOR;

        /// <summary>
        /// Raised with this control as sender whenever the switch is toggled.
        /// </summary>
        public event EventHandler FilterChanged;

        public bool IsOn
        {
            get { return IsByOR.IsToggled; }
            set { IsByOR.IsToggled = value; }
        }

        /// <summary>
        /// isRight false overrides isOn: the switch is forced off and both it and the whole view
        /// are disabled, so the user cannot turn it on.
        /// </summary>
        public ORSHFilterOR(bool isOn, bool isRight)
        {
            InitializeComponent();
            IsOn = isOn;
            if (!isRight)
            {
                IsOn = false;
                IsByOR.IsEnabled = false;
                IsEnabled = false;
            }
        }

        private void OnSelectDoc(object sender, EventArgs e)
        {
            // Setting IsOn in the constructor already toggles the switch before anyone can
            // subscribe, so this null check is what keeps that first change from throwing.
            if (FilterChanged != null)
                FilterChanged(this, e);
        }

        public string HeaderStr
        {
            get
            {
                // Text is "выключен" when the switch is off and "все" when it is on.
                if (!IsByOR.IsToggled)
                    return "выключен";

                return "все";
            }
        }

        private void OnChangeClient(object sender, EventArgs e)
        {
            if (FilterChanged != null)
                FilterChanged(this, e);
        }

        /// <summary>
        /// Falls back to building the controls in code only when neither run-time source can supply
        /// the markup; both run-time paths return early through __InitComponentRuntime.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private void InitializeComponent()
        {
            global::Xamarin.Forms.Internals.ResourceLoader.ResourceLoadingQuery resourceLoadingQuery = new global::Xamarin.Forms.Internals.ResourceLoader.ResourceLoadingQuery();
            resourceLoadingQuery.AssemblyName = global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(ORSHFilterOR)).Assembly.GetName();
            resourceLoadingQuery.ResourcePath = "ORSH/ORSHFilterOR.xaml";
            resourceLoadingQuery.Instance = this;
            if (global::Xamarin.Forms.Internals.ResourceLoader.IsEnabled)
            {
                if (global::Xamarin.Forms.Internals.ResourceLoader.CanProvideContentFor(resourceLoadingQuery))
                {
                    this.__InitComponentRuntime();
                    return;
                }
            }
            if ((global::Xamarin.Forms.Xaml.Internals.XamlLoader.XamlFileProvider != null))
            {
                var xamlFileProviderResult = global::Xamarin.Forms.Xaml.Internals.XamlLoader.XamlFileProvider(this.GetType());
                if ((xamlFileProviderResult != null))
                {
                    this.__InitComponentRuntime();
                    return;
                }
            }
#line 9 "C:\!PROJECTS\Android mobail VS2017\DraneRex2.4\DraneRex\DraneRex\ORSH\ORSHFilterOR.xaml"
      var switchEx = new DraneRex.Controls.SwitchEx();
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(switchEx, new global::System.Uri(@"C:\!PROJECTS\Android mobail VS2017\DraneRex2.4\DraneRex\DraneRex\ORSH\ORSHFilterOR.xaml;" + "assembly=DraneRex.Android", global::System.UriKind.RelativeOrAbsolute), 9, 10);
#line 6 "C:\!PROJECTS\Android mobail VS2017\DraneRex2.4\DraneRex\DraneRex\ORSH\ORSHFilterOR.xaml"
      var stackLayout = new global::Xamarin.Forms.StackLayout();
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(stackLayout, new global::System.Uri(@"C:\!PROJECTS\Android mobail VS2017\DraneRex2.4\DraneRex\DraneRex\ORSH\ORSHFilterOR.xaml;" + "assembly=DraneRex.Android", global::System.UriKind.RelativeOrAbsolute), 6, 6);
#line 2 "C:\!PROJECTS\Android mobail VS2017\DraneRex2.4\DraneRex\DraneRex\ORSH\ORSHFilterOR.xaml"
      var orshFilterOR = this;
            global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(orshFilterOR, new global::System.Uri(@"C:\!PROJECTS\Android mobail VS2017\DraneRex2.4\DraneRex\DraneRex\ORSH\ORSHFilterOR.xaml;" + "assembly=DraneRex.Android", global::System.UriKind.RelativeOrAbsolute), 2, 2);
            
#line default
#line hidden

            global::Xamarin.Forms.Internals.INameScope namescope;
            namescope = global::Xamarin.Forms.Internals.NameScope.GetNameScope(orshFilterOR) ??
                        new global::Xamarin.Forms.Internals.NameScope();

            global::Xamarin.Forms.Internals.NameScope.SetNameScope(orshFilterOR, namescope);
            namescope.RegisterName("BodyStack", stackLayout);
            if (stackLayout.StyleId == null)
                stackLayout.StyleId = "BodyStack";
            namescope.RegisterName("IsByOR", switchEx);
            if (switchEx.StyleId == null)
                switchEx.StyleId = "IsByOR";

            this.BodyStack = stackLayout;
            this.IsByOR = switchEx;
#line 6 "C:\!PROJECTS\Android mobail VS2017\DraneRex2.4\DraneRex\DraneRex\ORSH\ORSHFilterOR.xaml"
            stackLayout.SetValue(global::Xamarin.Forms.VisualElement.BackgroundColorProperty, global::Xamarin.Forms.Color.White);
#line 6 "C:\!PROJECTS\Android mobail VS2017\DraneRex2.4\DraneRex\DraneRex\ORSH\ORSHFilterOR.xaml"
            stackLayout.SetValue(global::Xamarin.Forms.StackLayout.OrientationProperty, global::Xamarin.Forms.StackOrientation.Vertical);
#line 9 "C:\!PROJECTS\Android mobail VS2017\DraneRex2.4\DraneRex\DraneRex\ORSH\ORSHFilterOR.xaml"
            switchEx.SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(0D, 5D, 0D, 0D));
#line 9 "C:\!PROJECTS\Android mobail VS2017\DraneRex2.4\DraneRex\DraneRex\ORSH\ORSHFilterOR.xaml"
            switchEx.Text = "Вкл./выкл.";
#line 9 "C:\!PROJECTS\Android mobail VS2017\DraneRex2.4\DraneRex\DraneRex\ORSH\ORSHFilterOR.xaml"
            switchEx.TextSizeIndex = 3;
#line 9 "C:\!PROJECTS\Android mobail VS2017\DraneRex2.4\DraneRex\DraneRex\ORSH\ORSHFilterOR.xaml"
            switchEx.Toggled += this.OnSelectDoc;
#line 6 "C:\!PROJECTS\Android mobail VS2017\DraneRex2.4\DraneRex\DraneRex\ORSH\ORSHFilterOR.xaml"
            stackLayout.Children.Add(switchEx);
#line 2 "C:\!PROJECTS\Android mobail VS2017\DraneRex2.4\DraneRex\DraneRex\ORSH\ORSHFilterOR.xaml"
            orshFilterOR.SetValue(global::Xamarin.Forms.ContentView.ContentProperty, stackLayout);
#line default
#line hidden
        }

        /// <summary>
        /// Runtime path: loads the markup and then looks up the two named controls by name.
        /// </summary>
        private void __InitComponentRuntime()
        {
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(ORSHFilterOR));
            BodyStack = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.StackLayout>(this, "BodyStack");
            IsByOR = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::DraneRex.Controls.SwitchEx>(this, "IsByOR");
        }
    }
}
