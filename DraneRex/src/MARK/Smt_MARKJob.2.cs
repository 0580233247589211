/*
 * Mark-counting job that derives its display names and mode flags from DocID, DocType, DocSupplID
 * and IsCreateBeforeUI. A non-empty DocID means work by document, and the before-acceptance mode
 * applies only when there is no DocID.
 */
using System.Linq;
using Xamarin.Forms;
using DraneRex.Controls;
using DraneRex.Core;
using DraneRex.Core.Objects;
using DraneRex.Droid;
using DraneRex.Objects;

namespace DraneRex.MARK
{
    public class Smt_MARKJob : Smt_Job
    {        
        public bool IsByDoc
        {
            get
            {
                return !string.IsNullOrEmpty(DocID);
            }
        }

        public string NameWEorUI
        {
            get
            {
                return string.Concat(DocSupplID, "\n(", DocID, ")");
            }
        }

        public string NameBeforeUI
        {
            get
            {
                // Cut to 100 characters plus "...", so at most 103.
                string str = string.Format("{0} от {1} \n от поставщика {2} ", DocSupplID, ServiceFunc.DateToStr(CreateDate), ClientName);
                if (str.Length > 100)
                {
                    str = str.Substring(0, 100) + "...";
                }
                return str;
            }
        }
        
        public string NameDoc
        {
            get
            {
                // WE and UI show the supplier's number with DocID in parentheses below it; other
                // types show DocID alone.
                if(DocType == "WE" || DocType == "UI")
                    return NameWEorUI;
                return DocID;                        
            }
        }
        
        public bool IsCreateBeforeUIDoc
        {
            get
            {
                return IsCreateBeforeUI && !IsByDoc;
            }
        }
        
        public bool IsShowDocInfo
        {
            get
            {
                return IsCreateBeforeUIDoc || IsByDoc;
            }
        }
        
        public string NameDocProc
        {
            get
            {
                // Before-acceptance mode wins; otherwise NameDoc is used, even when no DocID is
                // set.
                if(IsCreateBeforeUIDoc)
                    return NameBeforeUI;
                return NameDoc;
            }
        }
 
        public override string InfoStr
        {
            get
            {
                string s = string.Format("Подсчёт кодов КИЗ .");
                // Only WE and IW add a document part, so a UI DocID adds nothing here; the GUID is
                // appended in every case.
                if(!string.IsNullOrEmpty(DocID))
                {
                    if(DocType == "WE")
                        s += string.Format("по накладной поставщика: {0}.", DocID);
                    if(DocType == "IW")
                        s += string.Format("по накладной на перемещение: {0}.", DocID);
                }
                s += string.Format(" GUID: {0}.", GUID);
                return s;
            }
        }
    }
}
