/*
 * A Xamarin view that filters customer orders with an on/off toggle, a client text and two radio
 * buttons for order state. Edits raise FilterChanged, and HeaderStr summarizes the settings as
 * text.
 */
using System;
using Xamarin.Forms.Xaml;

namespace DraneRex.ORSH
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ORSHFilterOC : Xamarin.Forms.ContentView
    {
		public event EventHandler FilterChanged;
        public bool IsSelectState { get; private set; }
		public bool IsOn
		{
			get { return IsByCO.IsToggled; }
			set { IsByCO.IsToggled = value; }
		}
		public string Client
		{
			get { return ClientEB.Text; }
			set { ClientEB.Text = value; }
		}
		public int SelectedState 
		{
			// The value is 1 when "all" is checked and 0 otherwise. The setter writes both
			// buttons, and any value other than 0 or 1 leaves both unchecked.
			get { return rbOCAll.Checked ? 1 : 0; }
			set
			{
				rbOCSel.Checked = value == 0;
				rbOCAll.Checked = value == 1;
			}
		}

		public ORSHFilterOC(string сlient, bool isOn, bool isRight, bool isSelectState, int selectedState)
        {
            InitializeComponent();
			Client = сlient;
			IsOn = isOn;
			IsSelectState = isSelectState;
			// Without the right, the toggle is forced off and the whole view is disabled,
			// overriding isOn.
			if (!isRight)
            {
				IsOn = false;
				IsByCO.IsEnabled = false;
				IsEnabled = false;
			}
			SelectedState = selectedState;
        }
		private void OnSelectDoc(object sender, EventArgs e)
		{
			if (FilterChanged != null)
				FilterChanged(this, e);
		}
        public string HeaderStr
        {
            get
            {
				string res = string.Empty;
				// When the toggle is off, the summary is a single word. The state line appears
				// only when state selection is allowed and SelectedState is 0.
				if (!IsByCO.IsToggled)
					return "выключен";
                res = "все";
				if (!string.IsNullOrEmpty(Client))
					res += $"\nКонтрагент заказа содержит: \"{Client}\";";
				if (IsSelectState && SelectedState == 0)
					res += $"\nСостояние: только собранные заказы;";
				return res;
            }
        }

		private void OnChangeClient(object sender, EventArgs e)
		{
			if (FilterChanged != null)
				FilterChanged(this, e);
		}

		private void OnChangeCheckOC(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			// Both buttons can be momentarily checked. The button that did not raise the event is
			// unchecked, keeping them exclusive, and FilterChanged fires only in this case.
			if (e.PropertyName == "Checked" && rbOCSel.Checked && rbOCAll.Checked)
			{
				if (sender == rbOCSel)
					rbOCAll.Checked = false;
				else
					rbOCSel.Checked = false;
				if (FilterChanged != null)
					FilterChanged(this, e);
			}
		}
	}
}
