/*
 * Display object for an OR document, bound to Xamarin.Forms views through INotifyPropertyChanged.
 * Fill builds it from an SmtDocOR header, optional SmtDocORAdd1 supply data and an array of
 * related SmtDocBase3 documents. Only documents whose DocBaseID equals the order's Id become
 * Smt_MARK entries in DocsWEUI. WEUIStr then turns those entries into a label of supplier numbers:
 * entries flagged IsByWE come first, and entries flagged IsByUI follow on a second line. Within
 * this class only IsShowCheck and IsChecked raise change notifications.
 */
using System.Collections.Generic;
using System.Linq;
using DraneRex.Core;
using DraneRex.Controls;
using Xamarin.Forms;
using System.ComponentModel;

namespace DraneRex.Objects
{
    public class Smt_OR : Smt_Doc, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged with the given name. By the INotifyPropertyChanged convention,
        /// the default empty string tells listeners that all properties may have changed.
        /// </summary>
        public void OnPropertyChanged(string prop = "")
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(prop));
        }
        public string CrossLocID { get; set; }
        public string CrossLocName { get; set; }
        public bool IsReceiveByWE { get; set; }
        public bool IsConfidentReceive { get; set; }
        public bool IsNotCheckORQty { get; set; }
        public string SupplyDocs { get; set; }
        /// <summary>
        /// Отображать чек-бокс
        /// </summary>
        private bool _isShowCheck;
        public bool IsShowCheck
        {
            get { return _isShowCheck; }
            // Hiding the check box also clears IsChecked. That raises IsChecked's notification
            // before IsShowCheck's own.
            set
            {
                _isShowCheck = value;
                if (!_isShowCheck) IsChecked = false;
                OnPropertyChanged("IsShowCheck");
            }
        }
        /// <summary>
        /// Выделена галочкой
        /// </summary>
        private bool _isChecked;
        public bool IsChecked
        {
            get { return _isChecked; }
            set
            {
                _isChecked = value;
                OnPropertyChanged("IsChecked");
            }
        }
        public Color BackColorCheck { get { return BaseControl.EditColor; } }
        /// <summary>
        /// Returns empty text when TotalSum is zero or negative, so no sum line appears for such
        /// orders.
        /// </summary>
        public string SumStr
        {
            get
            {
                string sum = string.Empty;
                if (TotalSum > 0) sum = "сумма:    " + ServiceFunc.ToPriceStr(TotalSum);
                return sum;
            }
        }

        public string ClientNameStr
        {
            get
            {
                return "поставщик:   " + ClientName;
            }
        }

        public string WEUIStr 
        {
            get 
            {
                string weUI = string.Empty;
                if (DocsWEUI != null && DocsWEUI.Count > 0)
                {
                    // Sorts DocsWEUI in place by supplier number on every read, so just reading
                    // this property reorders the list that other code sees.
                    DocsWEUI.Sort((a, b) => a.DocSupplID.CompareTo(b.DocSupplID));
                    var docWE = DocsWEUI.Where(x => x.IsByWE).ToList();
                    if (docWE != null && docWE.Count() > 0)
                    {
                        weUI = "накл. пост: ";
                        for (int i = 0; i < docWE.Count; i++)
                        {
                            // Only the first four numbers are listed. A fifth or later entry adds
                            // "..." with no comma before it, so six entries give "A, B, C, D...".
                            if (i > 3)
                            {
                                weUI += "...";
                                break;
                            }
                            if (i > 0) weUI += ", ";
                            weUI += docWE[i].DocSupplID;
                        }
                    }
                    var docUI = DocsWEUI.Where(x => x.IsByUI).ToList();
                    if (docUI != null && docUI.Count() > 0)
                    {
                        // The UI part gets its own prefix, and it starts on a new line only if a
                        // WE part came before it.
                        if (string.IsNullOrEmpty(weUI)) weUI = "УПД: ";
                        else weUI += "\nУПД: ";
                        for (int i = 0; i < docUI.Count; i++)
                        {
                            if (i > 3)
                            {
                                weUI += "...";
                                break;
                            }
                            if (i > 0) weUI += ", ";
                            weUI += docUI[i].DocSupplID;
                        }
                    }
                }
                return weUI;
            } 
        }
        public List<Smt_MARK> DocsWEUI { get; } = new List<Smt_MARK>();
        /// <summary>
        /// Every order built here starts with IsReceiveByWE set to true and DocType "OR". Without
        /// orAdd, SupplyDate and SupplyTime are not assigned. Otherwise the integer supply time is
        /// stored as its decimal text, so 930 becomes "930".
        /// </summary>
        public static Smt_OR Fill(SmtDocOR or, SmtDocORAdd1 orAdd, SmtDocBase3[] wes)
        {
            List<SmtDocBase3> lstWES = new List<SmtDocBase3>();
            // A null or empty wes array becomes an empty list, so FindAll below runs without a
            // null check.
            if (wes != null && wes.Length > 0) lstWES = new List<SmtDocBase3>(wes);
            var smtOR = new Smt_OR
            {
                ID = or.Id,
                CreatedAt = or.CreatedAt,
                ClientID = or.ClientID,
                ClientName = or.ClientName,
                DocState = or.DocState,
                LocID = or.LocID,
                LocName = or.LocName,
                IsReceiveByWE = true,
                TotalSum = or.Sum,
                DocType = "OR"
            };
            if (orAdd != null)
            {
                smtOR.SupplyDate = orAdd.SupplyDate;
                smtOR.SupplyTime = orAdd.SupplyTime.ToString();
            }
            var weuiList = lstWES.FindAll(x => x.DocBaseID == or.Id);
            if (weuiList != null && weuiList.Count > 0)
            {
                foreach (var docWE in weuiList)
                {
                    var docUI = new Smt_MARK
                    {
                        ID = docWE.DocID,
                        DocType = string.IsNullOrEmpty(docWE.DocType) ? "WE" : docWE.DocType,
                        DocBaseID = docWE.DocBaseID,
                        DocSupplID = docWE.DocSupplID,
                        DocSum = docWE.DocSum,
                        CreatedAt = docWE.CreateDate,
                        SupplierInvoice = docWE.SupplierInvoice,
                    };
                    smtOR.DocsWEUI.Add(docUI);
                }
            }
            return smtOR;
        }
        /// <summary>
        /// Overload that also sets the cross location. A null crossLocID becomes an empty string
        /// rather than null, while crossLocName is copied as it is.
        /// </summary>
        public static Smt_OR Fill(SmtDocOR or, SmtDocORAdd1 orAdd, SmtDocBase3[] wes, int? crossLocID, string crossLocName)
        {
            var smtOr = Fill(or, orAdd, wes);
            smtOr.CrossLocID = crossLocID == null ? string.Empty : crossLocID.ToString();
            smtOr.CrossLocName = crossLocName;
            return smtOr;
        }
    }
}
