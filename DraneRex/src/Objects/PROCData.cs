/*
 * Adds display, selection and search members to partial data classes: PROCDataRow and its
 * PROCLogRow and PROCSpecRow subclasses, locations, Smt_MARK documents, barcodes and list items.
 * Colour and caption getters are computed on each read from flags such as IsCurrent, IsSelected or
 * IsEnabled. Setters of those flags raise PropertyChanged under the name of the dependent
 * property, often "BackColor", so bound views read it again. Several "setters" store nothing and
 * exist only to raise that event. Text searches all go through ServiceFunc.FindSubStrInStr over a
 * fixed set of fields and return true on the first field that matches.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Environment = Android.OS.Environment;
using StreamReader = System.IO.StreamReader;
using ImageSize = Android.Util.TypedValue;
using BitmapFactory = Android.Graphics.BitmapFactory;
using Bitmap = Android.Graphics.Bitmap;
using System.Xml.Serialization;
using System.IO;
using DraneRex.Core;
using DraneRex.Droid;
using SQLite;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace DraneRex.Objects
{
    public partial class PROCDataRow : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        public void OnPropertyChanged([CallerMemberName] string prop = "")
        { if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(prop)); }

        #region visual

        

        /// <summary>
        /// Takes 48% of the screen width and rounds it with Convert.ToInt32; for example, 1080
        /// gives 518.4, which becomes 518.
        /// </summary>
        public int QuantityesLayoutWidth
        {
            get { return Convert.ToInt32(MainActivity.BaseControl.ScreenWidth * 0.48); }
        }

        public int TextLayoutWidth
        {
            get { return Convert.ToInt32(MainActivity.BaseControl.ScreenWidth * 0.48); }
        }

        /// <summary>
        /// A row that resolved to an article is green, while a row with an empty or null article is
        /// orange.
        /// </summary>
        public virtual Color BarCodeColor
        {
            get
            {
                if (!string.IsNullOrEmpty(Article))
                {
                    return Color.DarkOliveGreen;
                }
                return Color.DarkOrange;
            }
        }

        #endregion

        /// <summary>
        /// Matches the search text only against Article, unlike the wider FindRow searches of the
        /// subclasses.
        /// </summary>
        public bool FindRowArticle(string findStr)
        {
            if (ServiceFunc.FindSubStrInStr(Article, findStr, true))
            {
                return true;
            }

            return false;
        }

    }

    public partial class PROCLogRow : PROCDataRow
    {

        /// <summary>
        /// Makes room for about 2.3 text lines; for example, a text height of 20 gives 46.
        /// </summary>
        public int TextLayoutHeight
        {
            get { return Convert.ToInt32(MainActivity.BaseControl.TextHeight * 2.3); }
        }

        /// <summary>
        /// A row without an article shows "Неизвестный штрихкод" plus its comment. The setter
        /// stores nothing and only raises a change event so the title is read again.
        /// </summary>
        public virtual string Title
        {
            get
            {
                if (!string.IsNullOrEmpty(Article))
                {
                    return Article + "   " + ShortName + " " + ServiceFunc.FormatSubArticleString(SubArticle);
                }
                return "Неизвестный штрихкод " + Comment;
            }
            set { OnPropertyChanged("Title"); }
        }

        /// <summary>
        /// Packing rows get a grey background when not current; all other rows get the edit colour.
        /// </summary>
        public Xamarin.Forms.Color BackColorNotSelect
        {
            get
            {
                if (IsPacking)
                {
                    return System.Drawing.Color.Gainsboro;
                }
                return DraneRex.Controls.BaseControl.EditColor; 
                }
        }

        /// <summary>
        /// The current row always shows the main background colour whatever its card type, and
        /// ChangeCurrent raises the change event for this property.
        /// </summary>
        public virtual Xamarin.Forms.Color BackColor
        {
            get { if (!IsCurrent) return BackColorNotSelect; 
                return DraneRex.Controls.BaseControl.BackGroundColor; }
            }

        public string DateTimeOutStr
        {
            get { return ServiceFunc.DateTimeToStr(TimeScan); }
        }

        /// <summary>
        /// Hiding the check box also clears IsSelect, so a row whose box is hidden never stays
        /// selected. IsSelect is cleared before the IsShowCheck event is raised.
        /// </summary>
        public bool IsShowCheck
        {
            get { return _isShowCheck; }
            set { _isShowCheck = value;
                if (!_isShowCheck)
                {
                    IsSelect = false;
                }
            OnPropertyChanged("IsShowCheck"); }
        }

        public bool IsSelect
        {
            get { return _isSelect; }
            set { _isSelect = value; OnPropertyChanged("IsSelect"); }
        }

        /// <summary>
        /// A row counts as belonging to a PK document when DocPK is not empty.
        /// </summary>
        public bool IsByPK
        {
            get
            {
                return !string.IsNullOrEmpty(DocPK);
            }
        }

        /// <summary>
        /// Prefixes the document key, e.g. DocPK "123" gives "PK|123". Rows without a key give an
        /// empty string.
        /// </summary>
        public string DocPKBC
        {
            get
            {
                if (!IsByPK)
                {
                    return "";
                }
                return "PK|" + DocPK;
            }
        }

        /// <summary>
        /// Unmarked rows always count as filled. Marked rows need both a barcode and a mark that
        /// are not empty.
        /// </summary>
        public bool IsFilled
        {
            get
            {
                return (!IsMarked || (!string.IsNullOrEmpty(Barcode) && !string.IsNullOrEmpty(Mark)));
            }
        }

        public bool IsPacking
        {
            get
            {
                return this.CardType == Convert.ToInt32(SmtCardType.Packing);
            }
        }

        /// <summary>
        /// Formats barcode quantity times read count with the product, e.g. 2 and 3 end with "x 3 =
        /// 6". The setter only raises the change event.
        /// </summary>
        public string QuantityReadingStr
        {
            get { return ServiceFunc.ToQuantityStr(QuantityBarcode) + " x " + QuantityReading.ToString()
                    + " = " + (QuantityBarcode * QuantityReading).ToString();
            }
            set { OnPropertyChanged("QuantityReadingStr"); }
        }

        /// <summary>
        /// Toggles the flag and then raises the event for BackColor, which is the value that
        /// depends on it.
        /// </summary>
        public void ChangeCurrent()
        {
            IsCurrent = !IsCurrent;
            OnPropertyChanged("BackColor");
        }

        public PROCLogRow()
        {
            Empty();
        }

        /// <summary>
        /// Resets every field to its blank state. The card type becomes Thing, so IsPacking is
        /// false after a reset.
        /// </summary>
        public virtual void Empty()
        {
            NumRow = 0;
            Barcode = string.Empty;
            Article = string.Empty;
            SubArticle = string.Empty;
            ShortName = string.Empty;
            QuantityBarcode = 0;
            QuantityReading = 0;
            Price = 0;
            Comment = string.Empty;

            // The backing field is written directly, so the reset raises no event and does not run
            // the IsSelect clearing in the IsShowCheck setter.
            IsCurrent = false; 
            IsPersist = true;
            _isShowCheck = false;
            TimeScan = DateTime.MinValue;
            TimeFitness = DateTime.MinValue;

            MasurementId = 0;
            DocPK = string.Empty;
            IdPK = 0;
            IsMarked = false;
            IsNonMarkRemain = false;

            Mark = string.Empty;
            this.CardType = Convert.ToInt32(SmtCardType.Thing);
            Country = string.Empty;

            RemainStart = 0;
            RemainCurrent = 0;
            QuantityDoc = 0;

            IsOSU = false;
            IsAlcohol = false;
            AlcoMark = string.Empty;
        }

        /// <summary>
        /// Does not call Empty, so fields it does not take, such as CardType, Country, the remains,
        /// QuantityDoc and AlcoMark, keep whatever the class gives them by default.
        /// </summary>
        public PROCLogRow(int numRow, string barcode, string article, string subarticle, string shortName,
                        decimal quantityBarcode, decimal quantityReading, string comment, 
                        DateTime datetime, bool isPersist, bool isShowCheck, int measurementId, decimal price,
            DateTime timeFitness, string docPK, int idPK, bool isMarked, string mark, bool isOSU, bool isAlcohol
            )
        {
            NumRow = numRow;
            Barcode = barcode;
            Article = article;
            SubArticle = subarticle;
            ShortName = shortName;
            QuantityBarcode = quantityBarcode;
            QuantityReading = quantityReading;
            TimeScan = datetime;
            Comment = comment;

            IsCurrent = false; 
            IsPersist = isPersist;
            _isShowCheck = isShowCheck;

            MasurementId = measurementId;
            Price = price;
            TimeFitness = timeFitness;
            IsMarked = isMarked;
            Mark = mark;

            DocPK = docPK;
            IdPK = idPK;

            IsOSU = isOSU;
            IsAlcohol = isAlcohol;
        }

        /// <summary>
        /// Copies through the long constructor, so the new row has only the values that constructor
        /// takes, and IsCurrent is false on the copy.
        /// </summary>
        protected PROCLogRow CopyData()
        {
            return new PROCLogRow(NumRow, Barcode, Article, SubArticle, ShortName, 
                QuantityBarcode, QuantityReading, Comment, TimeScan, IsPersist, IsShowCheck, MasurementId, Price,
                TimeFitness, DocPK, IdPK, IsMarked, Mark, IsOSU, IsAlcohol);
        }

        /// <summary>
        /// Tries barcode, article, short name and mark in that order and stops at the first match.
        /// </summary>
        public virtual bool FindRow(string findStr)
        {
            if (ServiceFunc.FindSubStrInStr(Barcode, findStr, true))
            {
                return true; }
            if (ServiceFunc.FindSubStrInStr(Article, findStr, true))
            {
                return true;
            }
            if (ServiceFunc.FindSubStrInStr(ShortName, findStr, true))
            {
                return true;
            }
            if (ServiceFunc.FindSubStrInStr(Mark, findStr, true))
            {
                return true;
            }
            return false;
        }

        public bool FindRowBarcode(string findStr)
        {
            if (ServiceFunc.FindSubStrInStr(Barcode, findStr, true))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Gives an empty string when the barcode equals the article ignoring case, so the same
        /// code is not shown twice. Otherwise it gives the barcode.
        /// </summary>
        public string BarcodeData
        {
            get
            {
                if (Barcode.ToUpper() == Article.ToUpper())
                {
                    
                    return string.Empty;
                }

                return Barcode;
            }
        }

        
    }

    public partial class PROCSpecRow : PROCDataRow
    {
        /// <summary>
        /// Formats SubArticle with the same helper that the log row title uses.
        /// </summary>
        public string PropertyStr
        {
            get
            {
                return ServiceFunc.FormatSubArticleString(SubArticle); 
            }
        }

        public string PriceStr
        {
            get { return DraneRex.Core.ServiceFunc.ToPriceStr(Price); }
        }

        public string QuantityRealStr
        {
            get { return DraneRex.Core.ServiceFunc.ToQuantityStr(QuantityScan); }
        }
        /// <summary>
        /// Uses the same card-type test as PROCLogRow.IsPacking, and IsNotPacking is its negation
        /// for binding.
        /// </summary>
        public bool IsPacking
        {
            get
            {
                return this.CardType == Convert.ToInt32(SmtCardType.Packing);
            }
        }
        public bool IsNotPacking
        {
            get
            {
                return !IsPacking;
            }
        }

        /// <summary>
        /// The value assigned to BackColor is ignored. The assignment only raises BackColor's
        /// change event, and the getter recomputes the colour from IsSelected.
        /// </summary>
        public bool IsSelected
        {
            get
            {
                return this._selected;
            }
            set
            {
                this._selected = value;
                this.BackColor = DraneRex.Controls.BaseControl.EditColor;
            }
        }

        public string QuantityStr
        {
            get { return DraneRex.Core.ServiceFunc.ToQuantityStr(Quantity); }
        }

      

        /// <summary>
        /// Unlike the log row, this title shows no article when one exists, and shows no comment
        /// for an unknown barcode.
        /// </summary>
        public virtual string Title
        {
            get
            {
                if (!string.IsNullOrEmpty(Article))
                {
                    return ShortName + " " + ServiceFunc.FormatSubArticleString(SubArticle); 
                }
                return "Неизвестный штрихкод";
            }
        }

        /// <summary>
        /// Selected rows get the main background colour and others the edit colour. The setter
        /// stores nothing.
        /// </summary>
        public virtual Xamarin.Forms.Color BackColor
        {
            get
            {
                if (!IsSelected)
                {
                    return DraneRex.Controls.BaseControl.EditColor;
                }
                return DraneRex.Controls.BaseControl.BackGroundColor;
            }

            set
            {
                OnPropertyChanged("BackColor");
            }
        }

        /// <summary>
        /// Searches GoodsID, article and short name. FindRowBarcode below checks GoodsID only.
        /// </summary>
        public virtual bool FindRow(string findStr)
        {
            if (ServiceFunc.FindSubStrInStr(GoodsID, findStr, true))
            {
                return true;
            }
            if (ServiceFunc.FindSubStrInStr(Article, findStr, true))
            {
                return true;
            }
            if (ServiceFunc.FindSubStrInStr(ShortName, findStr, true))
            {
                return true;
            }
            return false;
        }

        public bool FindRowBarcode(string findStr)
        {
            if (ServiceFunc.FindSubStrInStr(GoodsID, findStr, true))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Selected rows show their article in bold. The setter only raises the change event.
        /// </summary>
        public Xamarin.Forms.FontAttributes ArticleFA
        { get { if (IsSelected) return FontAttributes.Bold; return FontAttributes.None; }
            set { OnPropertyChanged("ArticleFA"); }
        }

    }

    public partial class Smt_Location : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        public void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string prop = "")
        { this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(prop)); }

        /// <summary>
        /// The value assigned to BackColor is ignored; the assignment only raises the event so the
        /// colour is recomputed from IsSelected.
        /// </summary>
        public bool IsSelected
        {
            get
            {
                return this._selected;
            }
            set
            {
                this._selected = value;
                this.BackColor = DraneRex.Controls.BaseControl.EditColor;
            }
        }

        public Xamarin.Forms.Color BackColor
        {
            get
            {
                if (!IsSelected)
                {
                    return DraneRex.Controls.BaseControl.EditColor;
                }
                return DraneRex.Controls.BaseControl.BackGroundColor;
            }

            set
            {
                OnPropertyChanged("BackColor");
            }
        }

        /// <summary>
        /// The text form of a location is its Name.
        /// </summary>
        public override string ToString()
        {
            return this.Name;
        }
        #region Constructors
        #endregion

    }

    

        public partial class Smt_MARK : Smt_Doc, INotifyPropertyChanged
        {
            /// <summary>
            /// The document kind is carried by the two-letter DocType code set in the Fill
            /// overloads: "WE", "IW" or "UI".
            /// </summary>
            public bool IsByWE
            {
                get {return DocType == "WE"; }
            }

            public bool IsByIW
            {
                get { return DocType == "IW"; }
            }

            public bool IsByUI
            {
                get { return DocType == "UI"; }
            }

            public bool IsByWEorUI
            {
                get { return DocType == "WE" || DocType == "UI"; }
            }
        public string DocLocTo { get { return "Приход в: " + this.LocToName; } }
        public string DocClientFrom { get { return "От поставщика: " + this.ClientName; } }

        #region PropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;
            public void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string prop = "")
            { if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(prop)); }
            #endregion PropertyChanged





        //поля для Visual
        public Xamarin.Forms.Color BackColor
            {
                // Disabled documents are always light grey. Enabled ones show the main background
                // only when exactly that colour was stored, and white for any other stored colour.
                get {
                    if (this.IsEnabled)
                    {
                        if (this._backColor == DraneRex.Controls.BaseControl.BackGroundColor)
                        {
                            return DraneRex.Controls.BaseControl.BackGroundColor;
                        }
                        else
                        {
                            return Xamarin.Forms.Color.White;
                        }
                    }
                    return Xamarin.Forms.Color.LightGray;
                    }
                set { this._backColor = value; this.OnPropertyChanged("BackColor"); }
            }

            public bool IsEnabled
            {
                get { return this._isEnabled; }
                // Raises the BackColor event only on a real change, because the colour depends on
                // this flag.
                set { if (this._isEnabled != value) { this._isEnabled = value; this.OnPropertyChanged("BackColor"); } }
            }
            public bool IsChecked
            {
                get { return this._isChecked; }
                set
                {
                    // While disabled, any assignment stores false, so a disabled document cannot
                    // be checked. The event is raised in both cases.
                    if (IsEnabled)
                    {
                        this._isChecked = value; this.OnPropertyChanged("IsChecked");
                    }
                    else
                    {
                        this._isChecked = false; this.OnPropertyChanged("IsChecked");
                    }
                }
            }




            /// <summary>
            /// Joins up to four supplier numbers with commas and no space, then adds "..." if a
            /// fifth exists. For example, six documents give "a,b,c,d...". A null or empty list
            /// gives an empty string.
            /// </summary>
            public static string GetNumbers(List<Smt_MARK> docs)
            {
                if (docs != null && docs.Count > 0)
                {
                    string str = string.Empty;
                    for (int i = 0; i < docs.Count; i++)
                    {
                        // Index 4 is the fifth document; the loop stops there after appending the
                        // ellipsis.
                        if (i > 3)
                        {
                            str += "...";
                            return str;
                        }

                        if (i > 0)
                        {
                            str += ",";
                        }

                        str += docs[i].DocSupplID;
                    }

                    return str;
                }

                return string.Empty;
            }

            /// <summary>
            /// A creation date of DateTime.MinValue means no date and gives an empty caption.
            /// </summary>
            public string DateStr
            {
                get { if (this.CreatedAt == DateTime.MinValue) return string.Empty; 
                    return CreatedAtStr; }
            }

            /// <summary>
            /// Zero or negative sums give an empty caption instead of a formatted amount.
            /// </summary>
            public string DocSumStr
            {
                get { if (this.DocSum <= 0) return string.Empty; 
                   return ServiceFunc.ToPriceStr(DocSum); }
            }

            public string SupplierInvoiceStr
            {
                get
                {
                    if (!string.IsNullOrEmpty(SupplierInvoice))
                    {
                        return "Счёт-фактура: " + SupplierInvoice;
                    }
                    return string.Empty;
                }
            }

            /// <summary>
            /// The initializer sets IsEnabled before IsChecked. The IsChecked setter reads
            /// IsEnabled, so the reverse order would depend on the constructor's default.
            /// </summary>
            public static Smt_MARK Fill(SmtDocWE we)
            {
                return new Smt_MARK()
                {
                    ID = we.DocID,
                    CreatedAt = we.CreateDate,
                    DocSum = we.DocSum,
                    DocSupplID = we.DocSupplID,
                    SupplierInvoice = we.SupplierInvoice,
                    DocState = we.Status,
                    DocType = "WE",
                    IsCreateBeforeUPD = false,
                    IsEnabled = true,
                    IsChecked = false
                };
            }

            /// <summary>
            /// The IW form carries a destination location and no supplier number or invoice.
            /// </summary>
            public static Smt_MARK Fill(SmtDocIW iw)
            {
                return new Smt_MARK()
                {
                    ID = iw.DocID,
                    CreatedAt = iw.CreateDate,
                    DocSum = iw.DocSum,
                    DocState = iw.Status,
                    DocType = "IW",
                    LocToID = iw.LocToID,
                    LocToName = iw.LocToName,
                    IsCreateBeforeUPD = false,
                    IsEnabled = true,
                    IsChecked = false
                };
            }

            /// <summary>
            /// The UI form has no sum. Its supplier document number goes into DocSupplID, so
            /// GetNumbers and DocSupplStr show it like a WE number.
            /// </summary>
            public static Smt_MARK Fill(SmtDocUI ui)
            {
                return new Smt_MARK()
                {
                    ID = ui.DocID,
                    CreatedAt = ui.CreateDate,
                    DocState = ui.Status,
                    DocType = "UI",
                    ClientID = ui.ClientIndex,
                    ClientName = ui.ClientName,
                    IsCreateBeforeUPD = false,
                    DocSupplID = ui.SupplierDoc,
                    IsEnabled = true,
                    IsChecked = false
                };
            }

            public string DocSupplStr
            {
                get { return " Номер: " + this.DocSupplID; }
            }
            #region Constructors
            /// <summary>
            /// Starts enabled with a white stored colour, so BackColor is white until the main
            /// background colour is assigned.
            /// </summary>
            public Smt_MARK()
            {
                this._backColor = Xamarin.Forms.Color.White;
                this._isEnabled = true;
            }
            #endregion



        }

    public partial class Smt_Barcode : INotifyPropertyChanged
    {
        /// <summary>
        /// A negative quantity marks a weighed item and shows "весовой". Any other value prints as
        /// is, e.g. 6 gives "6".
        /// </summary>
        public string QuantityStr
        {
            get 
            {
                if (this.Quantity < 0)
                {
                    return "весовой";
                }
                return this.Quantity.ToString();
            }
        }


        /// <summary>
        /// Both this setter and ChangeCurrent raise the BackColor event, because the colour is
        /// derived from the flag.
        /// </summary>
        public bool IsCurrent
        {
            get
            {
                return this._isCurrent;
            }
            set
            {
                this._isCurrent = value;
                OnPropertyChanged("BackColor");
            }
        }

        public Xamarin.Forms.Color BackColor
        {
            get { if (!IsCurrent) return DraneRex.Controls.BaseControl.EditColor;
            return DraneRex.Controls.BaseControl.BackGroundColor; }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        public void ChangeCurrent()
        {
            this._isCurrent = !this._isCurrent;
            OnPropertyChanged("BackColor");
        }

        public void OnPropertyChanged([CallerMemberName] string prop = "")
        { this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(prop)); }

        /// <summary>
        /// Uses the same negative-quantity rule as QuantityStr.
        /// </summary>
        public bool IsWeight
        {
            get { return this.Quantity < 0; }
        }

        
    }

    public partial class ListItem : INotifyPropertyChanged
    {
        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        /// <summary>
        /// Value and Description have no setters; they are fixed by the constructors.
        /// </summary>
        public object Value
        {
            get { return _value; }
        }

        public string Description
        {
            get { return _description; }
        }

        /// <summary>
        /// Raises the BackColor event because the background is derived from this flag: white when
        /// unselected, the main background when selected.
        /// </summary>
        public bool Selected
        {
            get { return _selected; }
            set
            {
                _selected = value;
                OnPropertyChanged("BackColor");
            }
        }

        public bool IsChecked
        {
            get { return _isChecked; }
            set { _isChecked = value; this.OnPropertyChanged("IsChecked"); }
        }



        public Xamarin.Forms.Color BackColor
        {
            get
            {
                if (!Selected)
                {
                    return Xamarin.Forms.Color.White;
                }
                return DraneRex.Controls.BaseControl.BackGroundColor;
            }

            set
            {
                this.OnPropertyChanged("BackColor");
            }
        }

        public void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string prop = "")
        { if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(prop)); }

        /// <summary>
        /// The text form of an item is its Description.
        /// </summary>
        public override string ToString()
        {
            return this.Description;
        }


        #region Constructors

        /// <summary>
        /// Both constructors start unselected. They set IsChecked through its property, which
        /// raises a change event before any handler can be attached.
        /// </summary>
        public ListItem(object value, string description)
        {
            _selected = false;
            _value = value;
            _description = description;
            this.IsChecked = false;
        }
        public ListItem(object value, string description, bool isChecked)
        {
            _selected = false;
            _value = value;
            _description = description;
            this.IsChecked = isChecked;
        }
        #endregion
    }
}
