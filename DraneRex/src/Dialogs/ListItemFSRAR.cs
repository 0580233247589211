using System.ComponentModel;
using Java.Lang;

using Xamarin.Forms;
using Xamarin.Essentials;
using Xamarin.Forms.Shapes;

using DraneRex.Core;
using DraneRex.Objects;

using Plugin.Settings;
using Plugin.Settings.Abstractions;

namespace DraneRex.Dialogs
{
    public class ListItemFSRAR : ListItem
    {
        public ListItemFSRAR(object value, string description)
            : base(value, description)
        {
        }

        /// <summary>
        /// The item's text is the FSRARID when Value is an SmtFSRARID, and the description
        /// otherwise, including when Value is null.
        /// </summary>
        public override string ToString()
        {
            SmtFSRARID itemFSRAR = this.Value as SmtFSRARID;
            if (itemFSRAR != null)
                return itemFSRAR.FSRARID;
            return this.Description;
        }
    }
}
