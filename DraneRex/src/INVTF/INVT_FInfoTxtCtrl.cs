/*
 * Builds the fixed help text for a view that describes the data files a process reads and writes:
 * three input files (weight-barcode prefixes, barcodes, product cards) and two output files (a
 * journal and a specification). The constructor fills five numbered heading labels and calls one
 * builder per heading. Every builder follows the same pattern: it assembles a FormattedString from
 * spans and assigns it to its own description label. The spans alternate between plain lead-in
 * text, a bold line-format template, "for example" and a bold sample. The text is set once, at
 * construction, and the builders share no state beyond the XAML labels each writes.
 */
using Android.Hardware;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static DraneRex.Controls.BaseControl;
using static DraneRex.Droid.MainActivity;
using DraneRex.Controls;
using DraneRex.Dialogs;

namespace DraneRex.INVTF
{
  [XamlCompilation(XamlCompilationOptions.Compile)]
  public partial class INVT_FInfoTxtCtrl : ContentView
  {
    // Text sizes depend on the screen, so they come from the activity's BaseControl.
    static double GetTextSizeByIndex(int index) => Droid.MainActivity.BaseControl.GetTextSizeByIndex(index);

    /// <summary>
    /// Heading and description are set in pairs, so each numbered heading sits directly beside the
    /// text built for it.
    /// </summary>
    public INVT_FInfoTxtCtrl()
    {
      // Must run first because FileIn1…FileOutDescr2 are created from the XAML here; before this
      // call they are null and every assignment below would throw.
      InitializeComponent();

      // Input headings are numbered 1–3.
      FileIn1.Text = "1)Файл с префиксами весового штрихкода:";
      CreateDescrIn1();

      FileIn2.Text = "2)Файл данных штрихкодов";
      CreateDescrIn2();

      FileIn3.Text = "3)Файл данных карточек товаров:";
      CreateDescrIn3();


      // Output headings restart numbering at 1 as a separate list rather than continuing from the
      // inputs.
      FileOut1.Text = "1)Файл журнала:";
      CreateDescrOut1();

      FileOut2.Text = "2)Файл спецификации:";
      CreateDescrOut2();

    }

    /// <summary>
    /// Describes the weight-barcode prefix file: each line is "prefix; barcode length;", with the
    /// sample "22; 7". It is the only description that says the file may be left unset when there
    /// are no weight barcodes.
    /// </summary>
    private void CreateDescrIn1()
    {
      // Colours follow one scheme in all five builders: maroon bold for concrete file names and
      // samples, dark olive green bold for line templates, TextColor for connecting prose. Every
      // span passes the same size index 3, so a size change means editing each span.
      var FmTxt = new FormattedString();

      FmTxt.Spans.Add(new Span { Text = "  Файл весовых префиксов ", 
        ForegroundColor   = TextColor, 
        FontSize          = GetTextSizeByIndex(3) });

      // The shown file name is not hard-coded; it is whatever FileSettingsDlg.CreateFileNameExt
      // returns for the key "Prefix", wrapped in quotes, so the help follows that method's naming.
      FmTxt.Spans.Add(new Span
      {
        Text              = $"\"{FileSettingsDlg.CreateFileNameExt("Prefix")}\"",
        FontAttributes    = FontAttributes.Bold,
        ForegroundColor   = Color.Maroon,
        FontSize          = GetTextSizeByIndex(3)
      });

      FmTxt.Spans.Add(new Span
      {
        Text              = " должен содержать данные в виде строк: ",
        ForegroundColor   = TextColor,
        FontSize          = GetTextSizeByIndex(3)
      });

      FmTxt.Spans.Add(new Span
      {
        Text              = "\"префикс; длина штрихкода;\".",
        ForegroundColor   = Color.DarkOliveGreen,
        FontAttributes    = FontAttributes.Bold,
        FontSize          = GetTextSizeByIndex(3)
      });

      FmTxt.Spans.Add(new Span
      {
        Text              = " Например: ",
        ForegroundColor   = TextColor,
        FontSize          = GetTextSizeByIndex(3)
      });

      FmTxt.Spans.Add(new Span
      {
        Text              = "\"22; 7\"",
        FontAttributes    = FontAttributes.Bold,
        ForegroundColor   = Color.Maroon,
        FontSize          = GetTextSizeByIndex(3)
      });

      // This closing sentence makes the prefix file optional, unlike the barcode and card files
      // below, which are stated as required.
      FmTxt.Spans.Add(new Span
      {
        Text              = ". При отсутствии весовых штрихкодов, путь к файлу можно не задавать. ",
        ForegroundColor   = TextColor,
        FontSize          = GetTextSizeByIndex(3)
      });

      // Assigning FormattedText replaces the label's whole content, so running a builder again
      // would not append duplicate spans.
      FileInDescr1.FormattedText = FmTxt;

    }

    /// <summary>
    /// Describes the barcode file: lines of "barcode; article; quantity;", with the file name taken
    /// from CreateFileNameExt("Barcodes").
    /// </summary>
    private void CreateDescrIn2()
    {
      var FmTxt = new FormattedString();

      FmTxt.Spans.Add(new Span
      {
        Text              = "  Файл штрихкодов ",
        ForegroundColor   = TextColor,
        FontSize          = GetTextSizeByIndex(3)
      });

      FmTxt.Spans.Add(new Span
      {
        Text              =  $"\"{FileSettingsDlg.CreateFileNameExt("Barcodes")}\"",
        FontAttributes    = FontAttributes.Bold,
        ForegroundColor   = Color.Maroon,
        FontSize          = GetTextSizeByIndex(3)
      });

      FmTxt.Spans.Add(new Span
      {
        Text              = " должен содержать данные в виде строк: ",
        ForegroundColor   = TextColor,
        FontSize          = GetTextSizeByIndex(3)
      });

      FmTxt.Spans.Add(new Span
      {
        Text              = "\"штрихкод; артикул; количество;\".",
        ForegroundColor   = Color.DarkOliveGreen,
        FontAttributes    = FontAttributes.Bold,
        FontSize          = GetTextSizeByIndex(3)
      });

      FmTxt.Spans.Add(new Span
      {
        Text              = " Например: ",
        ForegroundColor   = TextColor,
        FontSize          = GetTextSizeByIndex(3)
      });

      // The sample's article value matches the one in the product-card sample, showing how a
      // barcode row points to a card row.
      FmTxt.Spans.Add(new Span
      {
        Text              = "\"2400005595347; Ц016777; 20\"",
        FontAttributes    = FontAttributes.Bold,
        ForegroundColor   = Color.Maroon,
        FontSize          = GetTextSizeByIndex(3)
      });

      // Marks the file as mandatory for the process.
      FmTxt.Spans.Add(new Span
      {
        Text            = ". Наличие файла обязательно для процесса. ",
        ForegroundColor = TextColor,
        FontSize        = GetTextSizeByIndex(3)
      });

      FileInDescr2.FormattedText = FmTxt;

    }

    /// <summary>
    /// Describes the product-card file: lines of "article; product name; unit", with the name taken
    /// from CreateFileNameExt("Cards").
    /// </summary>
    private void CreateDescrIn3()
    {
      var FmTxt = new FormattedString();

      FmTxt.Spans.Add(new Span
      {
        Text              = "  Файл карточек товаров ",
        ForegroundColor   = TextColor,
        FontSize          = GetTextSizeByIndex(3)
      });

      FmTxt.Spans.Add(new Span
      {
        Text              = $"\"{FileSettingsDlg.CreateFileNameExt("Cards")}\"",
        FontAttributes    = FontAttributes.Bold,
        ForegroundColor   = Color.Maroon,
        FontSize          = GetTextSizeByIndex(3)
      });

      FmTxt.Spans.Add(new Span
      {
        Text            = " должен содержать данные в виде строк: ",
        ForegroundColor = TextColor,
        FontSize        = GetTextSizeByIndex(3)
     });

      FmTxt.Spans.Add(new Span
      {
        Text              = "\"артикул; Название товара; Размерность\".",
        ForegroundColor   = Color.DarkOliveGreen,
        FontAttributes    = FontAttributes.Bold,
        FontSize          = GetTextSizeByIndex(3)
      });

      FmTxt.Spans.Add(new Span
      {
        Text              = " Например: ",
        ForegroundColor   = TextColor,
        FontSize          = GetTextSizeByIndex(3)
      });

      FmTxt.Spans.Add(new Span
      {
        Text              = "\"Ц016777; Лук репчатый; КГ\"",
        FontAttributes    = FontAttributes.Bold,
        ForegroundColor   = Color.Maroon,
        FontSize          = GetTextSizeByIndex(3)
      });


      // Same mandatory notice as the barcode file.
      FmTxt.Spans.Add(new Span
      {
        Text              = ". Наличие файла обязательно для процесса. ",
        ForegroundColor   = TextColor,
        FontSize          = GetTextSizeByIndex(3)
      });

      FileInDescr3.FormattedText = FmTxt;

    }

    /// <summary>
    /// Describes the journal output, one line per entry: "input time; barcode; article; quantity;".
    /// Unlike the inputs, its name is a fixed pattern rather than a call to CreateFileNameExt.
    /// </summary>
    private void CreateDescrOut1()
    {
      var FmTxt = new FormattedString();

      FmTxt.Spans.Add(new Span
      {
        Text              = "  Файл журнала содержит данные в виде строк: ",
        ForegroundColor   = TextColor,
        FontSize          = GetTextSizeByIndex(3)
      });

      FmTxt.Spans.Add(new Span
      {
        Text              = "\"Время ввода; Штрихкод; Артикул; Количество;\".",
        ForegroundColor   = Color.DarkOliveGreen,
        FontAttributes    = FontAttributes.Bold,
        FontSize          = GetTextSizeByIndex(3)
      });

      FmTxt.Spans.Add(new Span
      {
        Text              = " Например: ",
        ForegroundColor   = TextColor,
        FontSize          = GetTextSizeByIndex(3)
      });

      FmTxt.Spans.Add(new Span
      {
        Text              = "\"15:35:44 21.07.2022;2400055101987;Ц027077;20;\".",
        FontAttributes    = FontAttributes.Bold,
        ForegroundColor   = Color.Maroon,
        FontSize          = GetTextSizeByIndex(3)
      });

      FmTxt.Spans.Add(new Span
      {
        Text              = ". Название файла формируется как: ",
        ForegroundColor   = TextColor,
        FontSize          = GetTextSizeByIndex(3)
      });

      // The name pattern and the sample below are literal text; nothing here derives them from the
      // code that creates the file, so a naming change there must be mirrored by hand.
      FmTxt.Spans.Add(new Span
      {
        Text              = "\"ResultLogINVT_DD.mm.YY_HH.MM.SS.txt\"",
        ForegroundColor   = Color.DarkOliveGreen,
        FontAttributes    = FontAttributes.Bold,
        FontSize          = GetTextSizeByIndex(3)
      });

      FmTxt.Spans.Add(new Span
      {
        Text              = ". Например: ",
        ForegroundColor   = TextColor,
        FontSize          = GetTextSizeByIndex(3)
      });

      FmTxt.Spans.Add(new Span
      {
        Text              = "\"ResultLogINVT_21.08.2022_16.24.05.txt\"",
        FontAttributes    = FontAttributes.Bold,
        ForegroundColor   = Color.Maroon,
        FontSize          = GetTextSizeByIndex(3)
      });

      // A separate span closes the sentence after the quoted sample name so the period stays in
      // plain text colour.
      FmTxt.Spans.Add(new Span
      {
        Text              = ".",
        ForegroundColor   = TextColor,
        FontSize          = GetTextSizeByIndex(3)
      });

      FileOutDescr1.FormattedText = FmTxt;

    }
    /// <summary>
    /// Describes the specification output, which holds summed rows of "article; quantity;". It
    /// mirrors the journal builder span for span.
    /// </summary>
    private void CreateDescrOut2()
    {
      var FmTxt = new FormattedString();

      FmTxt.Spans.Add(new Span
      {
        Text              = "  Файл спецификации содержит суммарные данные в виде строк: ",
        ForegroundColor   = TextColor,
        FontSize          = GetTextSizeByIndex(3)
      });

      FmTxt.Spans.Add(new Span
      {
        Text              = "\"Артикул; Количество;\".",
        ForegroundColor   = Color.DarkOliveGreen,
        FontAttributes    = FontAttributes.Bold,
        FontSize          = GetTextSizeByIndex(3)
      });

      FmTxt.Spans.Add(new Span
      {
        Text              = " Например: ",
        ForegroundColor   = TextColor,
        FontSize          = GetTextSizeByIndex(3)
      });

      FmTxt.Spans.Add(new Span
      {
        Text              = "\"Ц027077;20;\".",
        FontAttributes    = FontAttributes.Bold,
        ForegroundColor   = Color.Maroon,
        FontSize          = GetTextSizeByIndex(3)
      });

      FmTxt.Spans.Add(new Span
      {
        Text              = ". Название файла формируется как: ",
        ForegroundColor   = TextColor,
        FontSize          = GetTextSizeByIndex(3)
      });

      // Differs from the journal pattern only in the ResultSpec prefix; the time-stamp part is the
      // same literal text.
      FmTxt.Spans.Add(new Span
      {
        Text              = "\"ResultSpecINVT_DD.mm.YY_HH.MM.SS.txt\"",
        ForegroundColor   = Color.DarkOliveGreen,
        FontAttributes    = FontAttributes.Bold,
        FontSize          = GetTextSizeByIndex(3)
      });

      FmTxt.Spans.Add(new Span
      {
        Text              = ". Например: ",
        ForegroundColor   = TextColor,
        FontSize          = GetTextSizeByIndex(3)
      });

      FmTxt.Spans.Add(new Span
      {
        Text              = "\"ResultSpecINVT_21.08.2022_16.24.05.txt\"",
        FontAttributes    = FontAttributes.Bold,
        ForegroundColor   = Color.Maroon,
        FontSize          = GetTextSizeByIndex(3)
      });

      // Closing period span, as in the journal description.
      FmTxt.Spans.Add(new Span
      {
        Text              = ".",
        ForegroundColor   = TextColor,
        FontSize          = GetTextSizeByIndex(3)
      });

      // Last assignment; after it all five description labels are filled and the view's text is
      // complete.
      FileOutDescr2.FormattedText = FmTxt;

    }

  }
}
