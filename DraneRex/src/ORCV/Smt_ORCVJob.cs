/*
 * Receipt-job members derived from the job's own data: whether it spans several orders or supplier
 * documents, the order and supplier-document ids for sending out, a formatted supply date and
 * time, and a typed document state. Group mode, meaning CountOR above 1, turns confident receipt
 * off whatever value was stored.
 */
using DraneRex.Core;
using DraneRex.Objects;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DraneRex.ORCV
{
    public partial class Smt_ORCVJob : Smt_Job
    {
        public bool IsConfidentReceive
        {
            // The stored value is kept but reads false whenever IsMultiOR holds.
            get { return _isConfidentReceive && !IsMultiOR; }
            set { _isConfidentReceive = value; }
        }

        public string SupplyDateTimeStr
        {
            get
            {
                string result = string.Empty;
                // DateTime.MinValue means no supply date and gives an empty string. An unparsable
                // SupplyTime becomes 0 before IntToTimeStr formats it.
                if (SupplyDate != DateTime.MinValue)
                {
                    result = SupplyDate.DateToStrShort();
                    if (!SupplyTime.TryParseInt(out int sTime))
                        sTime = 0;

                    result += " " + sTime.IntToTimeStr();
                }
                return result;
            }
        }

        public DocState State => (DocState)DocState;

        public bool IsMultiOR => CountOR > 1;

        public string[] DocsOR
        {
            get
            {
                // Group mode is decided by CountOR, but the array is sized and filled from Orders.
                // Single mode returns a one-element array holding DocID.
                if (IsMultiOR)
                {
                    var ordres = new string[Orders.Count];

                    for (int i = 0; i < Orders.Count; i++)
                        ordres[i] = Orders[i].ID;
                    return ordres;
                }
                else
                {
                    var ordres = new string[] { DocID };
                    return ordres;
                }
            }
        }

        public bool IsMultiWEUI => CountWEUI > 1;

        public Tuple<string, string>[] DocsWEUI
        {
            get
            {
                // Multi mode reads DocsSupply as (ID, DocType) pairs. Single mode yields one pair
                // of DocWEUIID and DocWEUIType, even when both are empty.
                if (IsMultiWEUI)
                {
                    var ordres = new Tuple<string, string>[DocsSupply.Count];

                    for (int i = 0; i < DocsSupply.Count; i++)
                        ordres[i] = new Tuple<string, string>(DocsSupply[i].ID, DocsSupply[i].DocType);
                    return ordres;
                }
                else
                {
                    var ordres = new Tuple<string, string>[] { new Tuple<string, string>(DocWEUIID, DocWEUIType) };
                    return ordres;
                }
            }
        }

        public SmtDocBase3[] DocsSupplyOut
        {
            get
            {
                var res = new List<SmtDocBase3>();
                // A null or empty DocsSupply gives an empty array, never null. Each entry is
                // paired with this job's DocID.
                if (DocsSupply == null || DocsSupply.Count == 0) return res.ToArray();

                foreach (var item in DocsSupply)
                    res.Add(new SmtDocBase3(DocID, item.ID, item.DocSupplID, item.DocSum, item.CreatedAt, item.SupplierInvoice, item.DocType));

                return res.ToArray();
            }
        }
    }
}
