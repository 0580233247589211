/*
 * Shows totals for the current job's specification rows and closes through the parent page. The
 * constructor reloads the parent dialog's spec rows when they are flagged stale, then sums
 * quantities over them in one pass. Ordered, scanned, packed and shipped amounts are shown, along
 * with a not-shipped balance. The shipped and not-shipped rows are hidden when the job's data
 * reports it accepted. Every way out of the page, the OK button, the back button or any hardware
 * key, goes through the parent's CloseInfoDlg.
 */
#pragma warning disable 1591, 0169, 1573, 1572, 0162
#line 1 "C:\!PROJECTS\Android mobail VS2017\DraneRex2.4\DraneRex\DraneRex\ORSH\ORSHInfoDlg.xaml"
using DraneRex.Controls;

#line default
#line hidden

namespace DraneRex.ORSH
{
    using System;
    using System.Linq;
    using System.Collections.ObjectModel;
    
    
    [global::Xamarin.Forms.Xaml.XamlFilePathAttribute("C:\\!PROJECTS\\Android mobail VS2017\\DraneRex2.4\\DraneRex\\DraneRex\\ORSH\\ORSHInfoDlg.xaml")]
    [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class ORSHInfoDlg : global::Xamarin.Forms.ContentPage
    {
        /// <summary>
        /// Source of the spec rows and job data below, both reached through its ParentDlg.
        /// </summary>
        private ORSHProcPageEnd _parent;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private global::Xamarin.Forms.StackLayout MainStack;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private global::Xamarin.Forms.ScrollView BodyScroll;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private global::Xamarin.Forms.StackLayout BodyStack;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private global::DraneRex.Controls.LabelEx QtyArtLB;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private global::DraneRex.Controls.LabelEx QtyDocLB;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private global::DraneRex.Controls.LabelEx QtyRealLB;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private global::Xamarin.Forms.StackLayout QtyShippedL;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private global::DraneRex.Controls.LabelEx QtyShippedLB;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private global::Xamarin.Forms.StackLayout QtyNotShippedL;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private global::DraneRex.Controls.LabelEx QtyNotShippedLB;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private global::DraneRex.Controls.LabelEx QtyPackLB;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private global::DraneRex.Controls.ButtonEx btOK;

        /// <summary>
        /// Read through the parent on every access, so the totals reflect the rows as they are
        /// after any reload.
        /// </summary>
        private ObservableCollection<ORSHSpecRow> SpecRows
        {
            get { return _parent.ParentDlg.SpecPage.SpecRows; }
        }

        private Smt_ORSHJob ProcData
        {
            get { return _parent.ParentDlg.ORSHProcModel.ORSHModel.ProcData; }
        }
        public ORSHInfoDlg(ORSHProcPageEnd parent)
        {
            // The parent must be stored before the property getters below are used, since they all
            // reach through it.
            _parent = parent;
            this.InitializeComponent();

            // Reloading before counting keeps the totals from being computed over stale rows.
            if (_parent.ParentDlg.IsNeedReloadSpec)
                _parent.ParentDlg.SpecPage.ReloadSpec();

            // The article count is simply the number of rows, whatever their quantities.
            QtyArtLB.Text = SpecRows.Count().ToString();
            decimal qtyDoc = 0;
            decimal qtyReal = 0;
            decimal qtyShipped = 0;
            decimal qtyNotShipped = 0;
            decimal qtyPack = 0;
            // Each row's ordered Quantity always counts toward qtyDoc, while its scanned amount
            // goes to qtyReal for rows marked IsNotPacking and to qtyPack for all other rows.
            foreach (ORSHSpecRow sr in SpecRows)
            {
                qtyDoc += sr.Quantity;
                if (sr.IsNotPacking)
                    qtyReal += sr.QuantityScan;
                else
                    qtyPack += sr.QuantityScan;

                qtyShipped += sr.QuantityShipped;
                // Only non-packing rows feed the balance, each adding Quantity minus scanned minus
                // shipped; for example Quantity 10, scanned 3 and shipped 2 adds 5.
                if (sr.IsNotPacking)
                    qtyNotShipped = qtyNotShipped + sr.Quantity - sr.QuantityScan - sr.QuantityShipped;
            }
            QtyDocLB.Text = qtyDoc.ToString();
            QtyRealLB.Text = qtyReal.ToString();
            QtyShippedLB.Text = qtyShipped.ToString();
            // The balance is shown negated, so the row above appears as -5, and a row scanned and
            // shipped beyond its Quantity appears as a positive number.
            QtyNotShippedLB.Text = (-qtyNotShipped).ToString();
            QtyPackLB.Text = qtyPack.ToString();

            // For an accepted job the shipped and not-shipped lines are hidden, though their
            // values are still computed.
            QtyShippedL.IsVisible = !ProcData.IsOCAccepted;
            QtyNotShippedL.IsVisible = !ProcData.IsOCAccepted;
        }

        private void OnOK(object sender, EventArgs e)
        {
            _parent.CloseInfoDlg();
        }

        /// <summary>
        /// Returning true stops the default pop; the parent closes the page instead.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            _parent.CloseInfoDlg();
            return true;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            if (Droid.MainActivity.Instance.IsHardwareKeys)
                this.btOK.Focus();
            // The handler is attached only while the page is visible and is removed again in
            // OnDisappearing.
            DraneRex.Droid.MainActivity.Instance._KeyDownHandler += OnKeyDown;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            DraneRex.Droid.MainActivity.Instance._KeyDownHandler -= OnKeyDown;
        }

        /// <summary>
        /// Any key closes the page, not only Enter, and this happens whether or not the device has
        /// hardware keys.
        /// </summary>
        public void OnKeyDown(object sender, Android.Views.Keycode keyCode)
        {
            _parent.CloseInfoDlg();
        }
        
        /// <summary>
        /// Runtime path: loads the markup, then looks up each named control by name, so the names
        /// here must match those in the markup.
        /// </summary>
        private void __InitComponentRuntime()
        {
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(ORSHInfoDlg));
            MainStack = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.StackLayout>(this, "MainStack");
            BodyScroll = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.ScrollView>(this, "BodyScroll");
            BodyStack = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.StackLayout>(this, "BodyStack");
            QtyArtLB = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::DraneRex.Controls.LabelEx>(this, "QtyArtLB");
            QtyDocLB = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::DraneRex.Controls.LabelEx>(this, "QtyDocLB");
            QtyRealLB = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::DraneRex.Controls.LabelEx>(this, "QtyRealLB");
            QtyShippedL = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.StackLayout>(this, "QtyShippedL");
            QtyShippedLB = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::DraneRex.Controls.LabelEx>(this, "QtyShippedLB");
            QtyNotShippedL = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.StackLayout>(this, "QtyNotShippedL");
            QtyNotShippedLB = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::DraneRex.Controls.LabelEx>(this, "QtyNotShippedLB");
            QtyPackLB = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::DraneRex.Controls.LabelEx>(this, "QtyPackLB");
            btOK = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::DraneRex.Controls.ButtonEx>(this, "btOK");
        }
    }
}
