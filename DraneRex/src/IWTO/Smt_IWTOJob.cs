/*
 * IWTO job that adds only a typed view of the numeric DocState field.
 */
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using DraneRex.Controls;
using DraneRex.Core;
using DraneRex.Objects;

namespace DraneRex.IWTO
{
    public partial class Smt_IWTOJob: Smt_Job
    {
        public DocState State
        {
            get
            {
                return (DocState)this.DocState;
            }
        }
    }

}
