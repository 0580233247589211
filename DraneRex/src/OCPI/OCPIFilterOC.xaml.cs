/*
 * A filter view that holds a client-name text. It raises FilterChanged when a document is selected
 * or the client text changes. Client and HeaderStr give whoever handles the event the current
 * filter value and a readable description of it.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraneRex.Controls;
using DraneRex.Core;
using DraneRex.Objects;

namespace DraneRex.OCPI
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OCPIFilterOC : ContentView
    {
        public event EventHandler FilterChanged;

        public string Client 
        {
            get 
            {
                return ClientEB.Text;
            }
            set
            {
                ClientEB.Text = value;
            }
        }

        public OCPIFilterOC(string сlient, bool isRight)
        {
            InitializeComponent();
            Client = сlient;
            // When isRight is false, the whole view is disabled, so the preset client text cannot
            // be changed.
            if (!isRight)
                IsEnabled = false;
        }

        void OnSelectDoc(object sender, EventArgs e)
        {
            if (FilterChanged != null)
                FilterChanged(this, e);
        }

        public string HeaderStr
        {
            get
            {
                string str = string.Empty;
                // This returns an empty string when there is no client filter. Otherwise it
                // returns a line that starts with a newline, so it can follow other header text.
                if (!string.IsNullOrEmpty(Client))
                    str += string.Format("\nКонтрагент заказа содержит: \"{0}\";", Client);

                return str;
            }
        }

        void OnChangeClient(object sender, EventArgs e)
        {
            if (FilterChanged != null)
                FilterChanged(this, e);
        }

    }
}
