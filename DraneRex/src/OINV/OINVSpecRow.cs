/*
 * Inventory spec row adding display strings for the starting remainder and for the counted
 * quantity's deviation from it, a layout width tied to screen width, and a Copy.
 */
using System;
using Xamarin.Forms;

using DraneRex.Controls;
using DraneRex.Objects;
using DraneRex.Core;
using DraneRex.Droid;

namespace DraneRex.OINV
{
    public class OINVSpecRow : PROCSpecRow
    {
        public string RemainStr => ServiceFunc.ToQuantityStr(RemainStart);
        /// <summary>Показывать учётный остаток (OINVModel.IsShowRemain)</summary>
        public bool IsShowRemain { get; set; }
        /// <summary>
        /// Example: Quantity 7 with RemainStart 10 gives a deviation of -3, which ToQuantityStr
        /// then formats.
        /// </summary>
        public string QuantityDeviationStr => ServiceFunc.ToQuantityStr(Quantity - RemainStart);

        /// <summary>
        /// 58% of the screen width, rounded by Convert.ToInt32. For example, 720 × 0.58 = 417.6,
        /// which becomes 418.
        /// </summary>
        public int QuantityesLayoutWidth => Convert.ToInt32(MainActivity.BaseControl.ScreenWidth * 0.58);

        public OINVSpecRow Copy()
        {
            // Only these nine properties are copied; IsShowRemain and every other property keep
            // their defaults in the copy.
            return new OINVSpecRow()
            {
                Article = Article,
                Quantity = Quantity,
                Price = Price,
                RemainStart = RemainStart,
                NumRow = NumRow,
                GoodsID = GoodsID,
                SubArticle = SubArticle,
                ShortName = ShortName,
                IsSelected = IsSelected
            };
        }


    }
}
