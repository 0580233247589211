/*
 * Order-picking specification line. It derives the collected quantity from scanned marks or from
 * the plain counter, compares two versions of a line, and picks the row color from ordered against
 * collected quantity. It also formats quantity and sum strings, and Refresh announces the derived
 * values after RealQuantity changes.
 */
using System.Linq;

using Xamarin.Forms;

using DraneRex.Objects;
using DraneRex.Controls;
using DraneRex.Core;
using DraneRex.Droid;

using ScannerHT380KLib;
using System;


namespace DraneRex.OCPI
{
    public partial class OCPISpecRow : PROCSpecRow
    {
        public bool IsNotAvaliable
        {
            get { return !IsAvaliable; }
        }

        public bool IsNotAvaliableOrFilled
        {
            get
            {
                if (IsNotAvaliable)
                {
                    // Only unavailable lines can be true, and only while less than ordered is
                    // collected. Example: Quantity 5 with RealQuantity 3 gives true; RealQuantity
                    // 5 gives false.
                    return Quantity > RealQuantity;
                }
                else
                {
                    return false;
                }
            }
        }

        public void Refresh()
        {
            // Only these five names are announced; RealQuantityEx, IsNotAvaliableOrFilled and
            // QuantitySumStr are not raised here.
            OnPropertyChanged("RealQuantity");
            OnPropertyChanged("RowColor");
            OnPropertyChanged("BackColor");
            OnPropertyChanged("RealQuantityStr");
            OnPropertyChanged("RealQuantitySumStr");
        }

        public decimal RealQuantityEx
        {
            get
            {
                // Marked lines sum their mark quantities, alcohol lines count one per alcohol
                // mark, and other lines use the stored RealQuantity; IsMarked wins when both flags
                // are set. Example: marks with quantities 1 and 2 give 3 even when RealQuantity
                // holds 5.
                if (IsMarked)
                {
                    if ((Marks == null) || (Marks.Count == 0))
                    {
                        return 0;
                    }
                    else
                    {
                        decimal result = 0;
                        foreach (var mark in Marks)
                        {
                            result += mark.Quantity;
                        }

                        return result;
                    }
                }
                else if (IsAlcohol)
                {
                    if (AlcoMarks == null || AlcoMarks.Count == 0)
                    {
                        return 0;
                    }
                    else
                    {
                        return (decimal)AlcoMarks.Count;
                    }
                }
                else
                {
                    return RealQuantity;
                }
            }

        }

        /// <summary>
        /// Marks, AlcoMarks and GoodsID are not set in the copy.
        /// </summary>
        public OCPISpecRow CopyWithoutMark()
        {
            var result = new OCPISpecRow()
            {
                DisplayItem = this.DisplayItem,
                SpecItem = this.SpecItem,
                Article = this.Article,
                ShortName = this.ShortName,
                Quantity = this.Quantity,
                RealQuantity = this.RealQuantity,
                Price = this.Price,
                IsAvaliable = this.IsAvaliable,
                Remain = this.Remain,
                IsMarked = this.IsMarked,
                IsAlcohol = this.IsAlcohol,
                IsEdit = this.IsEdit

            };
            return result;
        }


        /// <summary>
        /// A match needs three things: the same RealQuantity (not checked when baseRow is marked),
        /// the same availability, and, for a marked baseRow, the same mark count with each of its
        /// mark codes present in this row. Mark quantities are not compared. Both rows need
        /// non-null Marks when baseRow is marked.
        /// </summary>
        public bool IsEqualMarkAndQty(OCPISpecRow baseRow)
        {
            //Проверка, что количество совпадает
            if ((baseRow.RealQuantity != this.RealQuantity) && (!baseRow.IsMarked))
            {
                return false;
            }

            // Проверка доступности в целом
            if (baseRow.IsAvaliable != this.IsAvaliable)
            {
                return false;
            }

            // Проверка, что маркированность совпадает
            if (baseRow.IsMarked)
            {
                // Проверка по длине
                if (baseRow.Marks.Count != this.Marks.Count)
                {
                    return false;
                }
                else
                {
                    foreach (var mark in baseRow.Marks)
                    {
                        var myMark = this.Marks.SingleOrDefault(x => (x.Mark == mark.Mark));
                        if (myMark == null)
                        {
                            return false;
                        }
                    }
                }
            }

            return true;
        }


        public string RealQuantityStr
        {
            // Uses RealQuantityEx, so marked and alcohol lines show their mark totals, while
            // RealQuantitySumStr prices the stored RealQuantity instead.
            get { return ServiceFunc.ToQuantityStr(this.RealQuantityEx); }
        }

        public string RemainStr
        {
            get { return ServiceFunc.ToQuantityStr(Remain); }
        }

        public override string Title
        {
            get
            {
                // Rows with a null or empty article show a fixed unknown-barcode label instead of
                // ShortName.
                if (!String.IsNullOrEmpty(Article))
                {
                    return ShortName;
                }
                else
                {
                    return "Неизвестный штрихкод";
                }
            }
        }

        public string QuantitySumStr
        {
            // Example: Price 12.5 and Quantity 4 give 50 before formatting; this is the ordered
            // amount, not the collected one.
            get { return ServiceFunc.ToPriceStr(Price * Quantity); }
        }


        public string RealQuantitySumStr
        {
            get { return ServiceFunc.ToPriceStr(Price * RealQuantity); }
        }

        public override Color BackColor
        {
            get
            {
                if (!IsSelected)
                {
                    return RowColor;
                }
                return BaseControl.BackGroundColor;
            }
            // The setter only raises a notification; the value is not stored.
            set { OnPropertyChanged("BackColor"); }
        }

        public Color RowColor
        {
            get
            {
                // Checks run in order and the first match wins. Example with Quantity 5:
                // unavailable and nothing collected gives Gainsboro; 3 collected gives
                // LightSteelBlue if unavailable and Khaki otherwise; 5 gives PaleGreen; 6 gives
                // LightBlue; available with 0 collected falls through to the edit color.
                if ((!IsAvaliable) && (RealQuantity == 0))
                {
                    return Color.Gainsboro;
                }
                else if ((RealQuantity > 0) && (RealQuantity < Quantity))
                {
                    if (!IsAvaliable)
                    {
                        return Color.LightSteelBlue;
                    }
                    return Color.Khaki;
                }
                else if (Quantity == RealQuantity)
                {
                    return Color.PaleGreen;
                }
                else if (Quantity < RealQuantity)
                {
                    return Color.LightBlue;
                }
                else
                {
                    return BaseControl.EditColor;
                }
            }
        }

        public override bool FindRow(string findStr)
        {
            // Only the article and the short name are searched, article first.
            if (Core.ServiceFunc.FindSubStrInStr(this.Article, findStr, true))
            {
                return true;
            }

            if (Core.ServiceFunc.FindSubStrInStr(this.ShortName, findStr, true))
            {
                return true;
            }

            return
                    false;
        }
    }
}
