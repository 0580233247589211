using System;
using Xamarin.Forms.Xaml;

namespace DraneRex.IWTO
{
    /// <summary>
    /// Filter section of the warehouse requisitions (SO) in the shipping documents' filter: on/off
    /// and the text the place of delivery contains.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class IWTOFilterSO : Xamarin.Forms.ContentView
    {
        public event EventHandler FilterChanged;

        public bool IsOn
        {
            get { return IsBySO.IsToggled; }
            set { IsBySO.IsToggled = value; }
        }

        public string LocTo
        {
            get { return LocToEB.Text ?? string.Empty; }
            set { LocToEB.Text = value; }
        }

        /// <summary>Without the right the filter is off and cannot be turned on.</summary>
        public IWTOFilterSO(string locTo, bool isOn, bool isRight)
        {
            InitializeComponent();
            LocTo = locTo;
            IsOn = isOn;
            if (!isRight)
            {
                IsOn = false;
                IsBySO.IsEnabled = false;
                IsEnabled = false;
            }
        }

        public string HeaderStr
        {
            get
            {
                if (!IsBySO.IsToggled)
                    return "выключен";
                string res = "все";
                if (!string.IsNullOrEmpty(LocTo))
                    res += $"\nМесто поставки содержит: \"{LocTo}\";";
                return res;
            }
        }

        private void OnSelectDoc(object sender, EventArgs e)
        {
            FilterChanged?.Invoke(this, e);
        }

        private void OnChangeLocTo(object sender, EventArgs e)
        {
            FilterChanged?.Invoke(this, e);
        }
    }
}
