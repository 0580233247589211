/*
 * Filter section for transfer invoices inside the receipt documents' filter. It holds a switch and
 * the sender's storage place text, builds a header string summing them up, and raises
 * FilterChanged from the XAML handler.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.IWFR
{
	/// <summary>
	/// Фильтр накладных на перемещение в фильтре документов приёма: включён ли, место хранения отправителя.
	/// </summary>
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class IWFRFilterIW : ContentView
	{
		public event EventHandler FilterChanged;

		public bool IsOn
		{
			get => IsByIW.IsToggled;
			set => IsByIW.IsToggled = value;
		}

		public string LocFrom
		{
			get => NameEB.Text ?? string.Empty;
			set => NameEB.Text = value;
		}

		public IWFRFilterIW(string locFrom, bool isOn, bool isRight)
		{
			InitializeComponent();
			LocFrom = locFrom;
			// Without the right, the switch stays off whatever isOn says, and the whole view is
			// disabled.
			IsOn = isOn && isRight;
			IsEnabled = isRight;
		}

		public string HeaderStr
		{
			get
			{
				if (!IsOn) return "выключен";
				if (string.IsNullOrEmpty(LocFrom)) return "все";
				return $"все\nМесто хранения отправителя содержит: \"{LocFrom}\";";
			}
		}

		private void OnChangeFilter(object sender, EventArgs e)
		{
			FilterChanged?.Invoke(this, e);
		}
	}
}
