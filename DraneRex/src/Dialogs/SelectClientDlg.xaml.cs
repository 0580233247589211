/*
 * Lets the user pick either the retail buyer or a client from the locally loaded list, which is
 * filtered by the text typed. The radio model's SelectedIndex decides both what the list area
 * shows and what OK returns: 0 gives the fixed RetailByer record, and 1 gives the row tapped last.
 * Every way out goes through Close, which hands the result to the handler only once.
 */
using System;
using System.ComponentModel;
using DraneRex.Objects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.Dialogs
{
    /// <summary>
    /// Выбор контрагента: розничный покупатель или контрагент из загруженного списка (STClient).
    /// The handler gets the client, or null when the choice is cancelled.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelectClientDlg : ContentPage
    {
        /// <summary>Розничный покупатель (код -3, в базе не хранится)</summary>
        public static readonly Smt_Client RetailByer = new Smt_Client { ID = -3, Name = "Розничный покупатель" };

        private MainModel _mainModel;
        private ClientSettingsModel _model;
        private EventHandler<Smt_Client> _onSelectHandler;
        private Smt_Client _selectedItem;

        public SelectClientDlg(MainModel model, EventHandler<Smt_Client> onSelectHandler)
        {
            _mainModel = model;
            _onSelectHandler = onSelectHandler;
            _model = new ClientSettingsModel();
            _model.PropertyChanged += OnModelChanged;
            InitializeComponent();
            BodyStack.BackgroundColor = Controls.BaseControl.BtDisableColor;
            BindingContext = _model;
            // Index 1, a client from the list, is preselected after the PropertyChanged
            // subscription so that OnModelChanged can show the list for it.
            _model.SelectedIndex = 1;
            LoadClients();
        }

        private void OnModelChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SelectedIndex")
                ClientsLayout.IsVisible = _model.SelectedIndex == 1;
        }

        private void LoadClients()
        {
            // The list is replaced, so a row tapped in the old list must not be returned by OK.
            _selectedItem = null;
            // A null filter text is passed on as an empty string.
            ClientsView.ItemsSource = _mainModel.GetClientsBD(FilterText.Text ?? string.Empty);
        }

        private void OnFilterChanged(object sender, TextChangedEventArgs e)
        {
            LoadClients();
        }

        private void OnSelectItem(object sender, SelectedItemChangedEventArgs e)
        {
            _selectedItem = e.SelectedItem as Smt_Client;
        }

        private void OnOK(object sender, EventArgs e)
        {
            if (_model.SelectedIndex == 0)
            {
                // Index 0 needs no row: the retail buyer record is returned whatever row is
                // tapped.
                Close(RetailByer);
                return;
            }
            if (_selectedItem == null)
            {
                MessageBox.Show("Выберите контрагента", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            Close(_selectedItem);
        }

        private void OnCancel(object sender, EventArgs e)
        {
            Close(null);
        }

        protected override bool OnBackButtonPressed()
        {
            Close(null);
            return true;
        }

        private void Close(Smt_Client client)
        {
            if (_onSelectHandler != null)
            {
                // The handler is cleared before it runs, so a second OK, Cancel or Back, even one
                // raised from inside the handler, reports nothing.
                var handler = _onSelectHandler;
                _onSelectHandler = null;
                handler(this, client);
            }
        }
    }
}
