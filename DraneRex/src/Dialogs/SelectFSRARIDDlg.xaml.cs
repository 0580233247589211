/*
 * Shows the storage place's FSRAR identifiers as a list. Tapping one ends the choice with its
 * FSRARID, and Back ends it with an empty string. Close passes the result on once and then drops
 * the handler.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using DraneRex.Objects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraneRex.Dialogs
{
    /// <summary>
    /// Выбор идентификатора организации в ФСРАР места хранения. The handler gets the chosen
    /// FSRARID, or an empty string when the choice is left.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelectFSRARIDDlg : ContentPage
    {
        private EventHandler<string> _onSelectHandler;

        public SelectFSRARIDDlg(SmtFSRARID[] fsrars, EventHandler<string> onSelectHandler)
        {
            _onSelectHandler = onSelectHandler;
            InitializeComponent();
            // Each list item keeps the whole SmtFSRARID as its value and shows its FSRARID.
            ListBoxItems.Items = new ObservableCollection<ListItem>(
                fsrars.Select(x => (ListItem)new ListItemFSRAR(x, x.FSRARID)));
        }

        private void OnItemSelect(object sender, EventArgs e)
        {
            var fsrar = ListBoxItems.SelectedItem?.Value as SmtFSRARID;
            // A tap that leaves no SmtFSRARID selected keeps the dialog open.
            if (fsrar != null)
                Close(fsrar.FSRARID);
        }

        protected override bool OnBackButtonPressed()
        {
            Close(string.Empty);
            return true;
        }

        private void Close(string fsrarID)
        {
            if (_onSelectHandler != null)
            {
                var handler = _onSelectHandler;
                // The handler is cleared before the call, so a later tap or Back after the choice
                // does nothing.
                _onSelectHandler = null;
                handler(this, fsrarID);
            }
        }
    }
}
