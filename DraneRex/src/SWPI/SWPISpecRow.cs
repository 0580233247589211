/*
 * Spec line of a selection request. It shows requested and remaining quantities, turns pale green
 * when fully scanned, and matches searches on article or name.
 */
using DraneRex.Objects;
using DraneRex.Core;
using Xamarin.Forms;
using DraneRex.Controls;

namespace DraneRex.SWPI
{
  public class SWPISpecRow : PROCSpecRow
  {
    public decimal RequestedQuantity { get; set; }
    public string RequestedQuantityStr
    { get { return ServiceFunc.ToQuantityStr(RequestedQuantity); } }

    /// <summary>
    /// Оставшееся количество к отбору
    /// </summary>
    public string QuantityToRequestStr
    { get { return ServiceFunc.ToQuantityStr(RequestedQuantity - QuantityScan); } }

    public override string Title
    {
      get
      {
        // Rows without an article come from unknown barcodes and get a fixed title.
        if (!string.IsNullOrEmpty(Article)) { return ShortName; }

        return "Неизвестный штрихкод";
      }
    }

    public override Color BackColor
    {
      get { return IsSelected ? BaseControl.BackGroundColor : RowColor; }
      // The setter ignores the value. Any assignment just makes the view re-read BackColor,
      // RowColor and ArticleFA.
      set { OnPropertyChanged("BackColor"); OnPropertyChanged("RowColor"); OnPropertyChanged("ArticleFA"); }
    }

    public Color RowColor
    {
      // Only an exact match turns the row green, so both under- and over-scanned rows keep the
      // edit colour.
      get { return RequestedQuantity == QuantityScan ? Color.PaleGreen : BaseControl.EditColor; }
      set { OnPropertyChanged("RowColor"); }
    }

    public override bool FindRow(string findStr)
    {
      if (ServiceFunc.FindSubStrInStr(Article, findStr, true)) { return true; }
      if (ServiceFunc.FindSubStrInStr(ShortName, findStr, true)) { return true; }

      return false;
    }

    public SWPISpecRow() : base() { }
  }
}
