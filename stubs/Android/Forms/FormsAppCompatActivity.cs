// Stand-in for Xamarin.Forms' Android platform part: the activity that hosts a Forms Application.
// LoadApplication makes it the application's platform: it shows MainPage and the modal pages pushed
// over it (a shown page and the pages in it are platform-enabled; the page on top gets Appearing and
// Disappearing as on a device), passes the back key to the page on top and the life cycle to the
// Application. What the renderers do for the app's code is done too: a tabbed page's tab chosen
// appears and the one left disappears, a view takes the focus asked for (one at a time, an enabled
// one only; disabled, it loses it) and a picker in focus opens its list (an alert). Nothing is drawn.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Android.OS;
using AndroidX.AppCompat.App;

namespace Xamarin.Forms.Platform.Android {

	public class FormsAppCompatActivity : AppCompatActivity {
		readonly PagePlatform platform = new PagePlatform ();
		Application application;
		bool started;

		internal static FormsAppCompatActivity Current { get; private set; }

		protected override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);
			Current = this;
		}

		protected void LoadApplication (Application application)
		{
			this.application = application ?? throw new ArgumentNullException (nameof (application));
			// The alerts and timers of an application shown before were in its window and process, which are gone.
			Forms.CloseAlerts ();
			AndroidPlatformServices.StopTimers ();
			Application.SetCurrentApplication (application);
			application.NavigationProxy.Inner = platform;
			application.PropertyChanged += OnApplicationPropertyChanged;
			application.DescendantAdded += OnDescendantAdded;
			if (application.MainPage != null)
				platform.SetRoot (application.MainPage);
		}

		void OnApplicationPropertyChanged (object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == nameof (Application.MainPage))
				platform.SetRoot (application.MainPage);
		}

		// A page or view put into a shown one (a tab) has its renderer too.
		static void OnDescendantAdded (object sender, ElementEventArgs e) => Render (e.Element);

		static VisualElement focused;

		static void Render (Element element)
		{
			if (element is Page page)
				page.IsPlatformEnabled = true;
			if (element is VisualElement visual) {
				visual.FocusChangeRequested -= OnFocusChangeRequested;
				visual.FocusChangeRequested += OnFocusChangeRequested;
				visual.PropertyChanging -= OnPropertyChanging;
				visual.PropertyChanging += OnPropertyChanging;
				visual.PropertyChanged -= OnPropertyChanged;
				visual.PropertyChanged += OnPropertyChanged;
			}
		}

		// In the window: in the main page or in a modal page over it (a page popped is out).
		static bool InWindow (Element element)
		{
			while (element.Parent != null)
				element = element.Parent;
			return element is Application;
		}

		static void OnFocusChangeRequested (object sender, VisualElement.FocusRequestArgs e)
		{
			var element = (VisualElement) sender;
			e.Result = !e.Focus || element.IsEnabled && InWindow (element);
			if (!e.Result)
				return;
			SetFocus (e.Focus ? element : null);
			// Android's picker shows its items in a dialog: an item tapped is chosen, and the dialog closed takes the focus away.
			if (e.Focus && element is Picker picker)
				Forms.Open (new Forms.Alert (picker.Title, null, picker.Items.Append ("Отмена"), item => {
					if (picker.Items.Contains (item))
						picker.SelectedIndex = picker.Items.IndexOf (item);
					SetFocus (null);
				}));
		}

		static void SetFocus (VisualElement element)
		{
			VisualElement left = focused;
			focused = element;
			((IElementController) left)?.SetValueFromRenderer (VisualElement.IsFocusedPropertyKey, false);
			((IElementController) element)?.SetValueFromRenderer (VisualElement.IsFocusedPropertyKey, true);
		}

		// The tab left disappears before the tabbed page shows the one chosen, which appears.
		static void OnPropertyChanging (object sender, PropertyChangingEventArgs e)
		{
			if (e.PropertyName == nameof (TabbedPage.CurrentPage) && sender is TabbedPage tabs && InWindow (tabs))
				tabs.CurrentPage?.SendDisappearing ();
		}

		static void OnPropertyChanged (object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == nameof (TabbedPage.CurrentPage) && sender is TabbedPage tabs && InWindow (tabs))
				tabs.CurrentPage?.SendAppearing ();
			else if (e.PropertyName == nameof (VisualElement.IsEnabled) && sender == focused && !focused.IsEnabled)
				SetFocus (null);
		}

		protected override void OnStart ()
		{
			base.OnStart ();
			if (!started) {
				started = true;
				application?.SendStart ();
			}
		}

		protected override void OnResume ()
		{
			base.OnResume ();
			platform.CurrentPage?.SendAppearing ();
		}

		protected override void OnPause ()
		{
			platform.CurrentPage?.SendDisappearing ();
			base.OnPause ();
		}

		protected override void OnStop ()
		{
			application?.SendSleep ();
			base.OnStop ();
		}

		protected override void OnDestroy ()
		{
			if (application != null) {
				application.PropertyChanged -= OnApplicationPropertyChanged;
				application.DescendantAdded -= OnDescendantAdded;
			}
			if (Current == this)
				Current = null;
			base.OnDestroy ();
		}

		public override void OnBackPressed ()
		{
			if (platform.CurrentPage?.SendBackButtonPressed () == true)
				return;
			base.OnBackPressed ();
		}

		// The application's navigation: the main page and the modal pages over it.
		sealed class PagePlatform : INavigation {
			readonly List<Page> modals = new List<Page> ();
			Page root;

			public Page CurrentPage {
				get {
					lock (modals)
						return modals.Count > 0 ? modals[modals.Count - 1] : root;
				}
			}

			public void SetRoot (Page page)
			{
				CurrentPage?.SendDisappearing ();
				lock (modals) {
					modals.Clear ();
					root = page;
				}
				Show (page);
			}

			static void Show (Page page)
			{
				if (page == null)
					return;
				Render (page);
				foreach (Element element in page.Descendants ())
					Render (element);
				page.SendAppearing ();
			}

			public IReadOnlyList<Page> ModalStack {
				get {
					lock (modals)
						return modals.ToList ();
				}
			}

			public IReadOnlyList<Page> NavigationStack => new List<Page> ();

			public Task PushModalAsync (Page modal) => PushModalAsync (modal, true);

			public Task PushModalAsync (Page modal, bool animated)
			{
				CurrentPage?.SendDisappearing ();
				lock (modals)
					modals.Add (modal);
				Show (modal);
				return Task.CompletedTask;
			}

			public Task<Page> PopModalAsync () => PopModalAsync (true);

			public Task<Page> PopModalAsync (bool animated)
			{
				Page modal;
				lock (modals) {
					if (modals.Count == 0)
						throw new InvalidOperationException ("PopModalAsync failed because modal stack is currently empty.");
					modal = modals[modals.Count - 1];
					modals.RemoveAt (modals.Count - 1);
				}
				modal.SendDisappearing ();
				CurrentPage?.SendAppearing ();
				return Task.FromResult (modal);
			}

			static InvalidOperationException NoNavigationPage () =>
				new InvalidOperationException ("PushAsync is not supported globally on Android, please use a NavigationPage.");

			public void InsertPageBefore (Page page, Page before) => throw NoNavigationPage ();
			public Task<Page> PopAsync () => throw NoNavigationPage ();
			public Task<Page> PopAsync (bool animated) => throw NoNavigationPage ();
			public Task PopToRootAsync () => throw NoNavigationPage ();
			public Task PopToRootAsync (bool animated) => throw NoNavigationPage ();
			public Task PushAsync (Page page) => throw NoNavigationPage ();
			public Task PushAsync (Page page, bool animated) => throw NoNavigationPage ();
			public void RemovePage (Page page) => throw NoNavigationPage ();
		}
	}
}
