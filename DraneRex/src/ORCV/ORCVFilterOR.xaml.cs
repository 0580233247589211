using System;
using System.Collections.Generic;
using System.Linq;
using DraneRex.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.ORCV
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ORCVFilterOR : ContentView
	{
		private ORCVFilterORModel _model;

		public event EventHandler FilterChanged;
		public bool IsOn
		{
			get => IsByOR.IsToggled;
			set => IsByOR.IsToggled = value;
		}
		public string Supplier
		{
			get => NameEB.Text;
			set => NameEB.Text = value;
		}
		public int State
		{
			// With no model yet, "All" is reported, matching the model's own default.
			get => (_model != null) ? _model.SelectedIndex : (int)ScORCVStatus.All;
			set
			{
				// Values outside the Ordered..All range are ignored, so the radio group never gets
				// an index it has no option for.
				if (_model != null && value >= (int)ScORCVStatus.Ordered
					&& value <= (int)ScORCVStatus.All)
				{
					_model.SelectedIndex = value;
				}
			}
		}

		/// <summary>
		/// When isRight is false the whole view is disabled and the switch is forced off, whatever
		/// isOn says.
		/// </summary>
		public ORCVFilterOR(string supplier, bool isOn, bool isRight, int state)
		{
			InitializeComponent();

			Supplier = supplier;
			IsOn = isOn;
			if (!isRight)
			{
				IsOn = false;
				IsByOR.IsEnabled = false;
				IsEnabled = false;
			}

			// The model is created after Supplier and IsOn are set, so those first assignments
			// fire no state-change handling through the model.
			_model = new ORCVFilterORModel();
			BindingContext = _model;
			_model.PropertyChanged += OnStateChange;
			// Assigning the initial state raises PropertyChanged only if it differs from the
			// default All; no listener is attached to FilterChanged yet, so no event reaches the
			// caller.
			_model.SelectedIndex = state;
		}

		/// <summary>
		/// Picking a status turns the filter on, since a chosen status would otherwise have no
		/// effect.
		/// </summary>
		private void OnStateChange(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			if (FilterChanged != null)
			{
				if (!IsOn)
				{
					IsOn = true;
				}
				FilterChanged(this, null);
			}
		}

		private void OnSelectDoc(object sender, EventArgs e)
		{
			FilterChanged?.Invoke(this, e);
		}

		public string HeaderStr
		{
			get
			{
				var filter = string.Empty;
				// When the switch is off, the supplier text is not shown either.
				if (!IsByOR.IsToggled) return "выключен";

				if (_model.SelectedIndex == (int)ScORCVStatus.All)
				{
					filter = "все";
				}
				else if (_model.SelectedIndex == (int)ScORCVStatus.Accepted)
				{
					filter = "в статусе \"Принят\"";
				}
				else if (_model.SelectedIndex == (int)ScORCVStatus.Ordered)
				{
					filter = "в статусе \"Размещён\"";
				}

				if (!string.IsNullOrEmpty(Supplier))
				{
					filter += $"\nПоставщик заказа содержит: \"{Supplier}\";";
				}

				return filter;
			}
		}

		private void OnChangeSupplier(object sender, EventArgs e)
		{
			FilterChanged?.Invoke(this, e);
		}
	}

#if ORCVFILTERORMODEL_SECOND_COPY
	/// <summary>
	/// Binding source for the status radio group; option keys are ScORCVStatus values.
	/// </summary>
	public class ORCVFilterORModel : System.ComponentModel.INotifyPropertyChanged
	{
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		private Dictionary<int, RadioButtonData> _optionsList;
		public Dictionary<int, RadioButtonData> OptionsList
		{
			get => _optionsList;
			set
			{
				_optionsList = value;
				NotifyPropertyChanged(nameof(OptionsList));
			}
		}

		private int _selectedIndex;
		public int SelectedIndex
		{
			get => _selectedIndex;
			set
			{
				// Equal values are dropped, so re-selecting the same status raises no
				// FilterChanged.
				if (value == _selectedIndex) return;
				_selectedIndex = value;
				NotifyPropertyChanged(nameof(SelectedIndex));
			}
		}

		public ORCVFilterORModel()
		{
			_optionsList = new Dictionary<int, RadioButtonData>();
			_selectedIndex = (int)ScORCVStatus.All;
			LoadData();
		}

		public void NotifyPropertyChanged(string propertyName)
		{
			PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
		}

		private void LoadData()
		{
			OptionsList.Add((int)ScORCVStatus.Ordered, new RadioButtonData("размещен", true, 0));
			OptionsList.Add((int)ScORCVStatus.Accepted, new RadioButtonData("принят", true, 0));
			OptionsList.Add((int)ScORCVStatus.All, new RadioButtonData("все", true, 0));
		}
	}
#endif
}
