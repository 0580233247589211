/*
 * One property of a goods card; PropText builds a fresh formatted line on each read, with the name
 * and a colon in bold, then the plain value.
 */
using Xamarin.Forms;

namespace DraneRex.Objects
{
    /// <summary>
    /// Свойство товара (STCardProperties)
    /// </summary>
    public class Smt_Props
    {
        public string Article { get; set; }
        public string PropId { get; set; }
        public string PropVal { get; set; }
        public string PropName { get; set; }
        public FormattedString PropText => new FormattedString { Spans = { new Span { Text = PropName + ": ", FontAttributes = FontAttributes.Bold }, new Span { Text = PropVal } } };
    }
}
