/*
 * IWFR job that adds a transfer invoice number, empty by default, and a typed view of the numeric
 * DocState.
 */
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using DraneRex.Controls;
using DraneRex.Core;
using DraneRex.Objects;

namespace DraneRex.IWFR
{
    public class Smt_IWFRJob: Smt_Job
    {
        /// <summary>Номер накладной на перемещение</summary>
        public string DocID { get; set; } = string.Empty;

        public DocState State
        {
            get
            {
                return (DocState)this.DocState;
            }
        }

    }

}
