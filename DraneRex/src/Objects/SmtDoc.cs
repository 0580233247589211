using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Xamarin.Forms;
using Environment = Android.OS.Environment;
using MessageBox = DraneRex.Dialogs.MessageBox;

namespace DraneRex.Objects
{
    [Serializable]
    public partial class SmtDocCQ : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        public void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string prop = "")
        { PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(prop)); }

        #region Constructors

        public SmtDocCQ(string id, DateTime createDat, int docState, int clientID, string clientName, string idCO, string numCO, int contractType)
        {
            this._id = id;
            this._createDat = createDat;
            this._docState = docState;
            this._clientID = clientID;
            this._clientName = clientName;
            this._idCO = idCO;
            this._numCO = numCO;
            this._contractType = contractType;
        }
        #endregion


        #region Public properties

        public string ID
        {
            get { return this._id; }
        }

        public DateTime CreateDat
        {
            get { return this._createDat; }
        }

        public int DocState
        {
            get { return this._docState; }
        }

        public int ClientID
        {
            get { return this._clientID; }
        }

        public string ClientName
        {
            get { return this._clientName; }
        }

        public string IDCO
        {
            get { return this._idCO; }
        }

        public string NumCO
        {
            get { return this._numCO; }
        }

        public int ContractType
        {
            get { return this._contractType; }
        }

        public string ContractName
        {
            get 
            {
                // With no contract number the caption is empty rather than a bare "контракт: "
                // prefix.
                if (string.IsNullOrEmpty(NumCO))
                {
                    return string.Empty;
                }

                return "контракт: " + NumCO;
            }
        }

        /// <summary>
        /// Only contract types 1 and 2 have a one-letter marker; any other value gives an empty
        /// string.
        /// </summary>
        public string ContractTypeStr
        {
            get
            {
                if (ContractType == 2)
                {
                    return "М";
                }

                if (ContractType == 1)
                {
                    return "Д";
                }

                return string.Empty;
            }
        }

        public bool IsSelect
        {
            get
            {
                return this._selected;
            }
            set
            {
                this._selected = value;
                OnPropertyChanged("IsSelect");
            }
        }

        public string ClientAndNum
        {
            get
            {
                // Concatenated with no separator, e.g. client "ABC" and ID "12" give "ABC12".
                return ClientName + ID;
            }
        }
        #endregion

    }

#if SMT_OR_SECOND_COPY // Older copy of Smt_OR; Objects/Smt_OR.cs is the complete one (README, second copies).
    public partial class Smt_OR : Smt_Doc, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        new public void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string prop = "")
        { if (PropertyChanged != null) PropertyChanged.Invoke(this, new PropertyChangedEventArgs(prop)); }

        /// <summary>
        /// Hiding the check box also clears the check, so a hidden row never stays checked.
        /// </summary>
        public bool IsShowCheck
        {
            get { return _isShowCheck; }
            set { _isShowCheck = value;
                if (!_isShowCheck)
                {
                    IsChecked = false;
                }
                OnPropertyChanged("IsShowCheck"); }
        }

        public bool IsChecked
        {
            get { return _isChecked; }
            set { _isChecked = value; OnPropertyChanged("IsChecked"); }
        }

        public Xamarin.Forms.Color BackColorCheck
        { get { return DraneRex.Controls.BaseControl.EditColor; } }

        #region Visual properties

        public string SumStr
        {
            get
            {
                string res = string.Empty;
                // Zero or negative totals give an empty caption instead of a zero sum.
                if (TotalSum > 0) res = "сумма:    " + ServiceFunc.ToPriceStr(TotalSum);
                return res;
            }
        }

        public string ClientNameStr
        {
            get { return "поставщик:   " + ClientName; }
        }

        /// <summary>
        /// Lists up to four WE document numbers, then up to four UI ones on a second line, with
        /// "..." when there are more; e.g. six WE numbers show the first four and "...".
        /// </summary>
        public string WEUIStr
        {
            get
            {
                string res = string.Empty;

                if (DocsWEUI != null && DocsWEUI.Count>0)
                {
                    // Sorts the shared DocsWEUI list in place, so reading this caption also
                    // reorders the list.
                    DocsWEUI.Sort(delegate(Smt_MARK a, Smt_MARK b)
                                  { return a.DocSupplID.CompareTo(b.DocSupplID); });

                    var weList = DocsWEUI.Where(x => x.IsByWE).ToList();
                    if (weList != null && weList.Count() > 0)
                    {
                        res = "накл. пост: ";
                        for (int i = 0; i < weList.Count; i++)
                        {
                            // Stops after index 3, so at most four numbers are shown before the
                            // ellipsis.
                            if (i > 3)
                            {
                                res += "...";
                                break;
                            }
                            if (i > 0)
                            {
                                res += ", ";
                            }

                            res += weList[i].DocSupplID;
                        }
                    }

                    var uiList = DocsWEUI.Where(x => x.IsByUI).ToList();
                    if (uiList != null && uiList.Count() > 0)
                    {
                        // The UI line gets a line break only when a WE line was written before it.
                        if (string.IsNullOrEmpty(res))
                        {
                            res = "УПД: ";
                        }
                        else
                        {
                            res += "\nУПД: ";
                        }
                        for (int i = 0; i < uiList.Count; i++)
                        {
                            if (i > 3)
                            {
                                res += "...";
                                break;
                            }
                            if (i > 0)
                            {
                                res += ", ";
                            }

                            res += uiList[i].DocSupplID;
                        }
                    }
                }

                return res;
            }
        }

        /// <summary>
        /// Builds an order from its header, optional extra data and all linked documents; only
        /// documents whose DocBaseID equals this order's ID are attached.
        /// </summary>
        public static Smt_OR Fill(DraneRex.Objects.SmtDocOR or, DraneRex.Objects.SmtDocORAdd1 orAdd, DraneRex.Objects.SmtDocBase3[] wes)
        {
            List<DraneRex.Objects.SmtDocBase3> listWE = new List<DraneRex.Objects.SmtDocBase3>();
            if (wes != null && wes.Length > 0)
            {
                listWE = new List<DraneRex.Objects.SmtDocBase3>(wes);
            }

            Smt_OR el = new Smt_OR();
            el.ID = or.Id;
            el.CreatedAt = or.CreatedAt;

            // Without the extra record the supply date and time stay at their defaults.
            if (orAdd != null)
            {
                el.SupplyDate = orAdd.SupplyDate;
                el.SupplyTime = orAdd.SupplyTime.ToString();
            }

            el.ClientID = or.ClientID;
            el.ClientName = or.ClientName;
            el.DocState = or.DocState;
            el.LocID = or.LocID;
            el.LocName = or.LocName;
            el.IsReceiveByWE = true;
            el.TotalSum = or.Sum;
            el.DocType = "OR";

            // FindAll returns an empty list, never null, when nothing matches.
            List<DraneRex.Objects.SmtDocBase3> list = listWE.FindAll(delegate(DraneRex.Objects.SmtDocBase3 x)
                                                                { return x.DocBaseID == or.Id; });
            if (list != null && list.Count > 0)
            {
                foreach (var li in list)
                {
                    Smt_MARK docWE = new Smt_MARK()
                    {
                        ID = li.DocID,
                        DocType = string.IsNullOrEmpty(li.DocType) ? "WE" : li.DocType,
                        DocBaseID = li.DocBaseID,
                        DocSupplID = li.DocSupplID,
                        DocSum = li.DocSum,
                        CreatedAt = li.CreateDate,
                        SupplierInvoice = li.SupplierInvoice
                    };
                    el.DocsWEUI.Add(docWE);
                }
            }

            return el;
        }

        public static Smt_OR Fill(DraneRex.Objects.SmtDocOR or, DraneRex.Objects.SmtDocORAdd1 orAdd, DraneRex.Objects.SmtDocBase3[] wes,
                                int? crossLocID, string crossLocName)
        {
            var res = Fill(or, orAdd, wes);

            // A missing cross location becomes an empty string, not the text of a null.
            res.CrossLocID = crossLocID == null ? string.Empty : crossLocID.ToString();

            res.CrossLocName = crossLocName;
            return res;
        }
        #endregion
        #region Constructors
        /// <summary>
        /// DocsWEUI is created here so Fill and WEUIStr can add to and read it without null checks.
        /// </summary>
        public Smt_OR()
        {
            this.DocsWEUI = new List<Smt_MARK>();
        }
        #endregion

    }
#endif



    public partial class Smt_PGZone : INotifyPropertyChanged
    {
        /// <summary>
        /// Types 1, 3 and 6 carry both X and Y; the others use X only.
        /// </summary>
        private bool IsDim2 { get { return TypeId == 1 || TypeId == 3 || TypeId == 6; } }

        public string ShelfNameStr { get { return string.Format("полка  № {0}", ShelfID); } }

        public bool IsShowShelfInfo { get { return TypeId == 1 || TypeId == 3; } }

        public Xamarin.Forms.Color ClassifColor
        {
            get
            {
                if (!string.IsNullOrEmpty(this.Article))
                {
                    return Xamarin.Forms.Color.DarkOliveGreen;
                }
                return Xamarin.Forms.Color.DarkOrange;
            }
        }

        /// <summary>
        /// For two-dimensional types this gives e.g. "поз.: 3x2", otherwise "поз.: 3".
        /// </summary>
        public string PosStr
        {
            get
            {
                if (IsDim2)
                {
                    return string.Format("поз.: {0}x{1}", PosX, PosY);
                }
                return string.Format("поз.: {0}", PosX);
            }
        }

        public string DimStr
        {
            get
            {
                if (IsDim2)
                {
                    return string.Format("размер: {0}x{1}", DimX, DimY);
                }
                return string.Format("размер: {0}", DimX);
            }
        }

        public bool IsSelected
        {
            get
            {
                return this._isSelected;
            }
            // Assigning BackColor only raises its change event; the value given is ignored and the
            // getter recomputes the colour from IsSelected.
            set
            {
                this._isSelected = value;
                this.BackColor = DraneRex.Controls.BaseControl.EditColor;
            }
        }

        #region PropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;
        public void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string prop = "")
        { this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(prop)); }
        #endregion PropertyChanged



        public Xamarin.Forms.Color BackColor
        {
            get { if (!IsSelected) return RowColor;
            return DraneRex.Controls.BaseControl.BackGroundColor; }
            // The setter stores nothing; it exists so setters elsewhere can trigger a colour
            // refresh.
            set { OnPropertyChanged("BackColor"); }
        }

        private Xamarin.Forms.Color RowColor { get { return DraneRex.Controls.BaseControl.EditColor; } }

        public string Title
        {
            get
            {
                // Zones without an article show their classifier instead.
                if (string.IsNullOrEmpty(Article))
                {
                    return Classif;
                }
                return Article;
            }
        }
    }
}
