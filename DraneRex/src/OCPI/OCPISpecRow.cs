/*
 * OCPISpecRow adds picking data to PROCSpecRow: picked quantity, availability, remaining stock,
 * and lists of marking and alcohol marks. RealQuantityEx works out the picked amount from the mark
 * lists for marked or alcohol goods. RowColor and the sum strings use the stored RealQuantity.
 * OCPISpecMarkRow and OCPISpecAlcoRow are bindable rows for single marks, with a selection
 * highlight. After RealQuantity or the marks change, Refresh must be called so bound views update.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using DraneRex.Core;
using DraneRex.Objects;
using DraneRex.Controls;
using Xamarin.Forms;
using Newtonsoft.Json;
using DraneRex.Droid;

namespace DraneRex.OCPI
{
	public class OCPISpecRow : PROCSpecRow
	{
		public int SpecItem
		{
			get; set;
		}

		public decimal RealQuantity
		{
			get; set;
		}

        public bool IsAvaliable
        {
            get; set;
        }

        public decimal Remain
        {
            get; set;
        }

        /// <summary>
        /// Rows are editable by default, and CopyWithoutMark carries the flag over.
        /// </summary>
        public bool IsEdit { get; set; } = true;

        public bool IsNotAvaliable
        {
            get
            {
                return !IsAvaliable;
            }
        }

        public bool IsNotAvaliableOrFilled
        {
            get
            {
                // This is true only for a row that is unavailable and still short. For example,
                // Quantity 5, RealQuantity 3 and IsAvaliable false give true, while RealQuantity 5
                // gives false.
                return IsNotAvaliable && Quantity > RealQuantity;
            }
        }

        public List<OCPISpecMarkRow> Marks { get; set; }

        public List<OCPISpecAlcoRow> AlcoMarks { get; set; }

        /// <summary>
        /// This re-announces the properties derived from picking, including RealQuantityStr, which
        /// reads RealQuantityEx. RemainStr and QuantitySumStr are not re-announced.
        /// </summary>
        public void Refresh()
        {
            OnPropertyChanged("RealQuantity");
            OnPropertyChanged("RowColor");
            OnPropertyChanged("BackColor");
            OnPropertyChanged("RealQuantityStr");
            OnPropertyChanged("RealQuantitySumStr");
        }

        /// <summary>
        /// IsMarked is checked before IsAlcohol, so a row with both flags sums Marks. Marked rows
        /// add up each mark's Quantity, so marks of 1 and 2 give 3. Alcohol rows count their marks,
        /// each counting as one. Other rows return RealQuantity. A null or empty list gives 0.
        /// </summary>
        public decimal RealQuantityEx
        {
            get
            {
                if(IsMarked)
                {
                    if (Marks == null || Marks.Count == 0) return 0;
                    decimal qty = 0;
                    foreach(OCPISpecMarkRow mrrow in Marks)
                    {
                        qty += mrrow.Quantity;
                    }
                    return qty;
                }
                else if (IsAlcohol)
                {
                    if (AlcoMarks == null || AlcoMarks.Count == 0) return 0;
                    return AlcoMarks.Count;
                }
                else
                {
                    return RealQuantity;
                }
            }
        }


        /// <summary>
        /// возвращает копию строки без марок
        /// </summary>
        /// <returns></returns>
        public OCPISpecRow CopyWithoutMark()
        {
            // Only the listed properties are set, so Marks and AlcoMarks stay null in the copy and
            // every other property keeps its default.
            return new OCPISpecRow()
            {
                DisplayItem = DisplayItem,
                SpecItem = SpecItem,
                Article = Article,
                ShortName = ShortName,
                Quantity = Quantity,
                RealQuantity = RealQuantity,
                Price = Price,
                IsAvaliable = IsAvaliable,
                Remain = Remain,
                IsMarked = IsMarked,
                IsAlcohol = IsAlcohol,
                IsEdit = IsEdit,  
            };
        }

        public bool IsEqualMarkAndQty(OCPISpecRow baseRow)
        {
            // The quantity difference is ignored when baseRow is marked, because the marks are
            // compared instead. For marked rows, the counts must match and every mark of baseRow
            // must be found in this row's Marks. AlcoMarks are not part of the comparison.
            if (baseRow.RealQuantity != RealQuantity && !baseRow.IsMarked) return false;
            if (baseRow.IsAvaliable != IsAvaliable) return false;
            if (baseRow.IsMarked)
            {
                if (baseRow.Marks.Count != Marks.Count) return false;
                foreach(OCPISpecMarkRow mark in baseRow.Marks)
                {
                    if (Marks.Where(x => x.Mark == mark.Mark).SingleOrDefault() == null) return false;
                }
            }
            return true;
        }


		public string RealQuantityStr
		{
			get { return ServiceFunc.ToQuantityStr(RealQuantityEx); }
		}

        public string RemainStr
        {
            get { return ServiceFunc.ToQuantityStr(Remain); }
        }

        public override string Title
		{
			get
			{
                // A row without an article shows a fixed unknown-barcode label instead of its
                // name.
                if (!string.IsNullOrEmpty(Article))
                    return ShortName;
                else
                    return "Неизвестный штрихкод";
            }
		}


        public string QuantitySumStr
        {
            get
            {
                return ServiceFunc.ToPriceStr(Price * Quantity);   
            }
        }

        public string RealQuantitySumStr
        {
            get
            {
                // This uses the stored RealQuantity, not RealQuantityEx, so the sum does not
                // follow the mark lists.
                return ServiceFunc.ToPriceStr(Price * RealQuantity);
            }
        }

        public override Color BackColor
        {
            get
            {
                if (!IsSelected)
                    return RowColor;
                return BaseControl.BackGroundColor;
            }
            // The setter ignores the value and only raises the notification, so assigning anything
            // makes bindings re-read the computed getter.
            set
            {
                OnPropertyChanged("BackColor");
            }
        }

        public Color RowColor
        {
            get
            {
                // The cases are checked in order. Unavailable with nothing picked gives gray.
                // Partly picked gives steel blue if unavailable, otherwise khaki. Exactly picked
                // gives green, and over-picked gives light blue. For example, Quantity 4 and
                // RealQuantity 2 on an available row give Khaki. An available row with nothing
                // picked falls through to EditColor.
                if(!IsAvaliable && RealQuantity == 0)
                    return Color.Gainsboro;
                if (RealQuantity > 0 && RealQuantity < Quantity)
                {
                    if (!IsAvaliable)
                        return Color.LightSteelBlue;
                    return Color.Khaki;
                }
                else if (Quantity == RealQuantity)
                    return Color.PaleGreen;

                else if (Quantity < RealQuantity)
                    return Color.LightBlue;

                return BaseControl.EditColor;
            }
        }

        public override bool FindRow(string findStr)
		{
			// The search text is matched against the article first, then the short name.
			if (ServiceFunc.FindSubStrInStr(Article, findStr, true))
				return true;
			if (ServiceFunc.FindSubStrInStr(ShortName, findStr, true))
				return true;

			return false;
		}
	}


    /// <summary>
    /// A single mark with its own quantity. RealQuantityEx sums these quantities for marked rows.
    /// </summary>
    public class OCPISpecMarkRow : INotifyPropertyChanged 
    {
        bool _selected;

        public int DisplayItem { get; set; }
        public int SpecItem { get; set; }
        public string Barcode { get; set; }
        public string Mark { get; set; }
        public decimal Quantity { get; set; }

        public int QuantityWidth
        {
            // Width is 15% of the screen width, so 720 gives 108.
            get { return Convert.ToInt32(MainActivity.BaseControl.ScreenWidth * 0.15); }
        }

        public bool IsSelected
        {
            get { return _selected; }
            set
            {
                _selected = value;
                // Assigning BackColor only triggers its notifying setter, and the getter then
                // derives the color from _selected.
                BackColor = BaseControl.EditColor;
            }
        }

        public Color BackColor
        {
            get
            {
                if (!IsSelected)
                    return BaseControl.EditColor;
                return BaseControl.BackGroundColor;
            }
            set
            {
                OnPropertyChanged("BackColor");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        public void OnPropertyChanged(string prop = "")
        {
            try
            {
                // With no subscriber, PropertyChanged is null and the call throws. The empty catch
                // absorbs that, so notifications raised before binding are dropped.
                PropertyChanged(this, new PropertyChangedEventArgs(prop));
            }
            catch (Exception)
            {

            }

        }
    }


    /// <summary>
    /// A single alcohol mark with no quantity of its own; each one counts as one in RealQuantityEx.
    /// Selection and notification work as in OCPISpecMarkRow.
    /// </summary>
    public class OCPISpecAlcoRow : INotifyPropertyChanged
    {
        bool _selected;

        public int DisplayItem { get; set; }
        public int SpecItem { get; set; }
        public string Barcode { get; set; }
        public string Mark { get; set; }

        public int QuantityWidth
        {
            get { return Convert.ToInt32(MainActivity.BaseControl.ScreenWidth * 0.15); }
        }

        public bool IsSelected
        {
            get { return _selected; }
            set
            {
                _selected = value;
                BackColor = BaseControl.EditColor;
            }
        }

        public Color BackColor
        {
            get
            {
                if (!IsSelected)
                    return BaseControl.EditColor;
                return BaseControl.BackGroundColor;
            }
            set
            {
                OnPropertyChanged("BackColor");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        public void OnPropertyChanged(string prop = "")
        {
            try
            {
                PropertyChanged(this, new PropertyChangedEventArgs(prop));
            }
            catch (Exception)
            {

            }

        }
    }
}
