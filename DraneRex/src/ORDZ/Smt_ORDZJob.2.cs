/*
 * Order job that lists its base items for display according to its job base type and exposes its
 * document ids as a string array. GetBasesList returns one ListItem per classifier, planogram
 * unit, inventory zone or document, numbered from 0, and a single "Все артикулы" item for any
 * other base.
 */
using System.Collections.Generic;
using DraneRex.Objects;

namespace DraneRex.ORDZ
{
    public class Smt_ORDZJob : Smt_Job
    {
        public string[] DocumentsAsStr
        {
            get
            {
                // Returns null, not an empty array, when Documents is null or empty.
                if (Documents != null && System.Linq.Enumerable.Count(Documents) > 0)
                {
                    string[] res = new string[System.Linq.Enumerable.Count(Documents)];
                    for (int i = 0; i < System.Linq.Enumerable.Count(Documents); i++)
                        res[i] = Documents[i].ID;
                    return res;
                }
                return null;
            }
        }

        public override List<ListItem> GetBasesList()
        {
            var res = new List<ListItem>();

            switch (JBase)
            {
                // Classifier and matrix-classifier bases share one branch, each item labelled with
                // its tree and name.
                case SmJobBase.ByClassifs:
                case SmJobBase.ByMatrixClassifs:
                    // A null or empty list gives an empty result for these bases, not the "Все
                    // артикулы" fallback.
                    if (Classifs != null && Classifs.Count > 0)
                    {
                        for (int i = 0; i < Classifs.Count; i++)
                            res.Add(new ListItem(i, $"{Classifs[i].Tree} {Classifs[i].Name}"));
                    }
                    break;

                case SmJobBase.ByPGUnits:

                    if (PgUnits != null && PgUnits.Count > 0)
                    {
                        for (int i = 0; i < PgUnits.Count; i++)
                            res.Add(new ListItem(i, $"{PgUnits[i].ID} {PgUnits[i].Name}"));
                    }
                    break;

                case SmJobBase.ByInventoryZones:

                    if (InvZones != null && InvZones.Count > 0)
                    {
                        for (int i = 0; i < InvZones.Count; i++)
                            res.Add(new ListItem(i, $"{InvZones[i].ID} {InvZones[i].Name}"));
                    }
                    break;

                case SmJobBase.ByDocsCQ:

                    if (Documents != null && System.Linq.Enumerable.Count(Documents) > 0)
                    {
                        for (int i = 0; i < System.Linq.Enumerable.Count(Documents); i++)
                            res.Add(new ListItem(i, Documents[i].ID));
                    }
                    break;
                // Only base types with no case above get the single catch-all item.
                default:
                    res.Add(new ListItem(0, "Все артикулы"));
                    break;
            }

            return res;
        }

        /// <summary>
        /// Prefixes "Заказ " to the base info string.
        /// </summary>
        public override string InfoStr => "Заказ " + base.InfoStr;
    }
}
