/*
 * Display form of a PK document. LocStr shows the location name, then "=>" and a line break, then
 * the first destination name.
 */
using DraneRex.Core;

namespace DraneRex.Objects
{
    public class Smt_DocPK : Smt_Doc
    {
        public int Location { get; set; }
        public string LocationName { get; set; }
        public int LocationFirstDestTo { get; set; }
        public string LocationFirstDestToName { get; set; }
        public string LocStr { get { return LocationName + "=>\n" + LocationFirstDestToName; } }
    }
}
