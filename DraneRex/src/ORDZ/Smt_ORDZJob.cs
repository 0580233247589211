/*
 * Order job built on Smt_Job: it adds a document ID and a list of SmtDocCQ documents, and turns
 * the job's base into display items for a list. GetBasesList reads whichever collection matches
 * JBase, and InfoStr prefixes the base info with "Заказ " (order).
 */
using DraneRex.Objects;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DraneRex.ORDZ
{
    public partial class Smt_ORDZJob : Smt_Job
    {
        public string DocID { get; set; }
        public SmtDocCQ[] Documents { get; set; }
        public string[] DocumentsAsStr
        {
            get
            {
                // Returns null, not an empty array, when there are no documents; otherwise it
                // returns the IDs in list order.
                if (Documents != null && Documents.Count() > 0)
                {
                    string[] docs = new string[Documents.Count()];
                    for (int i = 0; i < Documents.Count(); i++)
                        docs[i] = Documents[i].ID;
                    return docs;
                }
                else return null;
            }
        }

        public override List<ListItem> GetBasesList()
        {
            List<ListItem> lstBases = new List<ListItem>();
            // Item keys are positions in the source collection, so a chosen key indexes back into
            // it; classifier bases show tree and name, unit and zone bases show ID and name, and
            // document bases show the ID only.
            switch (JBase)
            {
                case SmJobBase.ByClassifs:
                case SmJobBase.ByMatrixClassifs:
                    // A matching base with a null or empty collection yields an empty list.
                    if (Classifs != null && Classifs.Count > 0)
                        for (int i = 0; i < Classifs.Count; i++)
                            lstBases.Add(new ListItem(i, Classifs[i].Tree + " " + Classifs[i].Name));
                    break;
                case SmJobBase.ByPGUnits:
                    if (PgUnits != null && PgUnits.Count > 0)
                        for (int i = 0; i < PgUnits.Count; i++)
                            lstBases.Add(new ListItem(i, PgUnits[i].ID + " " + PgUnits[i].Name));
                    break;
                case SmJobBase.ByInventoryZones:
                    if (InvZones != null && InvZones.Count > 0)
                        for (int i = 0; i < InvZones.Count; i++)
                            lstBases.Add(new ListItem(i, InvZones[i].ID + " " + InvZones[i].Name));
                    break;
                case SmJobBase.ByDocsCQ:
                    if (Documents != null && Documents.Count() > 0)
                        for (int i = 0; i < Documents.Count(); i++)
                            lstBases.Add(new ListItem(i, Documents[i].ID));
                    break;
                default:
                    // Any other base gets a single item with key 0, "Все артикулы" (all articles).
                    lstBases.Add(new ListItem(0, "Все артикулы"));
                    break;
            }
            return lstBases;
        }

        public override string InfoStr
        {
            get
            {
                return "Заказ " + base.InfoStr;
            }
        }
    }
}
