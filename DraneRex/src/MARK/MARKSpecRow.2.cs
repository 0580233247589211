/*
 * Spec row for mark counting that adds nothing to PROCSpecRow beyond a constructor calling the
 * base one.
 */
using Android.Database.Sqlite;
using SQLite;
using Xamarin.Forms;
using DraneRex.Controls;
using DraneRex.Droid;
using DraneRex.Core;
using DraneRex.Core.Objects;
using static DraneRex.Controls.BaseControl;
using DraneRex.Objects;

namespace DraneRex.MARK
{
    public class MARKSpecRow : PROCSpecRow
    {
       
        public MARKSpecRow() : base() { }
        
    }

}
