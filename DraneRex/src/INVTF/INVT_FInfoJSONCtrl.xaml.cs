/*
 * A Xamarin.Forms help panel that explains, in Russian, the JSON formats of three input files and
 * two output files used by the inventory process. The constructor loads the XAML, then sets each
 * numbered header label and calls one builder per file. Each builder assembles a FormattedString
 * from spans and assigns it to its own description label. The builders share no state and can run
 * in any order. Plain prose spans use BaseControl.TextColor, concrete file names and examples use
 * bold Maroon, and schema templates use bold DarkOliveGreen, all at text size index 3.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraneRex.Controls;
using DraneRex.Dialogs;
using Xamarin.Essentials;

namespace DraneRex.INVTF
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class INVT_FInfoJSONCtrl : ContentView
	{
        /// <summary>
        /// InitializeComponent must run first: FileIn1, FileInDescr1 and the other named labels are
        /// set from the XAML by that call, so touching them earlier would throw a
        /// NullReferenceException.
        /// </summary>
        public INVT_FInfoJSONCtrl ()
		{
			InitializeComponent();

            // Headers are numbered separately per group, inputs 1 to 3 and outputs 1 to 2, so
            // adding a file means renumbering only within its group.
            FileIn1.Text = "1)Файл с префиксами весового штрихкода:";
            CreateDescrIn1();
            FileIn2.Text = "2)Файл данных штрихкодов";
            CreateDescrIn2();
            FileIn3.Text = "3)Файл данных карточек товаров:";
            CreateDescrIn3();
            FileOut1.Text = "1)Файл журнала:";
            CreateDescrOut1();
            FileOut2.Text = "2)Файл спецификации:";
            CreateDescrOut2();

        }

        /// <summary>
        /// Builds the weight-prefix file description from seven spans in sequence: intro, quoted
        /// file name, schema lead-in, schema, "for example", sample record, and a note that the
        /// path is optional.
        /// </summary>
        void CreateDescrIn1()
        {
            // A fresh FormattedString is created on each call, so calling the method again
            // replaces the label's text instead of appending to it.
            var formattedString = new FormattedString();

            formattedString.Spans.Add(new Span
            {
                Text = "  Файл весовых префиксов ",
                ForegroundColor = BaseControl.TextColor, FontSize = DraneRex.Droid.MainActivity.BaseControl.GetTextSizeByIndex(3)
            });
            // The displayed name comes from FileSettingsDlg.CreateFileNameExt with key "Prefix"
            // and true, and String.Format wraps it in literal double quotes, so a returned name N
            // is shown as "N".
            formattedString.Spans.Add(new Span
            {
                Text = String.Format("\"{0}\"",FileSettingsDlg.CreateFileNameExt("Prefix",true)),
                ForegroundColor = Color.Maroon, FontAttributes = FontAttributes.Bold, FontSize = DraneRex.Droid.MainActivity.BaseControl.GetTextSizeByIndex(3)
            });
            formattedString.Spans.Add(new Span
            {
                Text = " должен содержать данные в виде массива структур: ",
                ForegroundColor = BaseControl.TextColor, FontSize = DraneRex.Droid.MainActivity.BaseControl.GetTextSizeByIndex(3)
            });
            // Schema text is display only: nothing in this control reads, parses or validates the
            // prefix file, so changing the keys here does not change what the loader accepts.
            formattedString.Spans.Add(new Span
            {
                Text = "\"{\"Prefix\":\"префикс\",\"Length\":длина штрихкода}\"." ,
                ForegroundColor = Color.DarkOliveGreen, FontAttributes = FontAttributes.Bold, FontSize = DraneRex.Droid.MainActivity.BaseControl.GetTextSizeByIndex(3)
            });
            formattedString.Spans.Add(new Span
            {
                Text = " Например: ",
                ForegroundColor = BaseControl.TextColor, FontSize = DraneRex.Droid.MainActivity.BaseControl.GetTextSizeByIndex(3)
            });
            // In the sample, Prefix is a quoted string and Length a bare number, matching the
            // schema above it.
            formattedString.Spans.Add(new Span
            {
                Text = "{\"Prefix\":\"22\",\"Length\":7}",
                ForegroundColor = Color.Maroon, FontAttributes = FontAttributes.Bold, FontSize = DraneRex.Droid.MainActivity.BaseControl.GetTextSizeByIndex(3)
            });
            // Marks this file as the only optional input: the other two descriptions say their
            // file is required.
            formattedString.Spans.Add(new Span
            {
                Text = ". При отсутствии весовых штрихкодов, путь к файлу можно не задавать. ",
                ForegroundColor = BaseControl.TextColor, FontSize = DraneRex.Droid.MainActivity.BaseControl.GetTextSizeByIndex(3)
            });

            // Setting FormattedText on the XAML label FileInDescr1 displays the whole span
            // sequence built above.
            FileInDescr1.FormattedText = formattedString;
        }

        /// <summary>
        /// Same span pattern for the barcode file, using the key "Barcodes" for the shown file
        /// name; the closing span states the file is mandatory.
        /// </summary>
        void CreateDescrIn2()
        {
            var formattedString = new FormattedString();

            formattedString.Spans.Add(new Span
            {
                Text = "  Файл штрихкодов ",
                ForegroundColor = BaseControl.TextColor, FontSize = DraneRex.Droid.MainActivity.BaseControl.GetTextSizeByIndex(3)
            });
            formattedString.Spans.Add(new Span
            {
                Text = String.Format("\"{0}\"",FileSettingsDlg.CreateFileNameExt("Barcodes", true)),
                ForegroundColor = Color.Maroon, FontAttributes = FontAttributes.Bold, FontSize = DraneRex.Droid.MainActivity.BaseControl.GetTextSizeByIndex(3)
            });
            formattedString.Spans.Add(new Span
            {
                Text = " должен содержать данные в виде массива структур: ",
                ForegroundColor = BaseControl.TextColor, FontSize = DraneRex.Droid.MainActivity.BaseControl.GetTextSizeByIndex(3)
            });
            // Barcode and Article are quoted strings while Quantity is an unquoted number, so the
            // sample below uses 24.0 to show a fractional-capable value.
            formattedString.Spans.Add(new Span
            {
                Text = "{\"Barcode\":\"штрихкод\", \"Article\":\"артикул\", \"Quantity\":количество}",
                ForegroundColor = Color.DarkOliveGreen, FontAttributes = FontAttributes.Bold, FontSize = DraneRex.Droid.MainActivity.BaseControl.GetTextSizeByIndex(3)
            });
            formattedString.Spans.Add(new Span
            {
                Text = " Например: ",
                ForegroundColor = BaseControl.TextColor, FontSize = DraneRex.Droid.MainActivity.BaseControl.GetTextSizeByIndex(3)
            });
            // The sample Article value is the same one used in the cards sample, showing that
            // barcode records and product cards are linked through the Article field.
            formattedString.Spans.Add(new Span
            {
                Text = "{\"Barcode\":\"2400005561304\", \"Article\":\"Ц013677\", \"Quantity\":24.0}",
                ForegroundColor = Color.Maroon, FontAttributes = FontAttributes.Bold, FontSize = DraneRex.Droid.MainActivity.BaseControl.GetTextSizeByIndex(3)
            });
            formattedString.Spans.Add(new Span
            {
                Text = ". Наличие файла обязательно для процесса. ",
                ForegroundColor = BaseControl.TextColor, FontSize = DraneRex.Droid.MainActivity.BaseControl.GetTextSizeByIndex(3)
            });

            FileInDescr2.FormattedText = formattedString;
        }

        /// <summary>
        /// Same span pattern for the product-card file, using the key "Cards"; each card maps an
        /// Article to a Name and a Measurement unit.
        /// </summary>
        void CreateDescrIn3()
        {
            var formattedString = new FormattedString();

            formattedString.Spans.Add(new Span
            {
                Text = "  Файл карточек товаров ",
                ForegroundColor = BaseControl.TextColor, FontSize = DraneRex.Droid.MainActivity.BaseControl.GetTextSizeByIndex(3)
            });
            formattedString.Spans.Add(new Span
            {
                Text = String.Format("\"{0}\"", FileSettingsDlg.CreateFileNameExt("Cards", true)),
                ForegroundColor = Color.Maroon, FontAttributes = FontAttributes.Bold, FontSize = DraneRex.Droid.MainActivity.BaseControl.GetTextSizeByIndex(3)
            });
            formattedString.Spans.Add(new Span
            {
                Text = " должен содержать данные в виде массива структур: ",
                ForegroundColor = BaseControl.TextColor, FontSize = DraneRex.Droid.MainActivity.BaseControl.GetTextSizeByIndex(3)
            });
            // Measurement is shown with a fixed sample unit "ШТ" inside the template itself,
            // unlike Article and Name, which are placeholders.
            formattedString.Spans.Add(new Span
            {
                Text = "{\"Article\":\"артикул\", \"Name\":\"Название товара\",\"Measurement\":\"ШТ\" }",
                ForegroundColor = Color.DarkOliveGreen, FontAttributes = FontAttributes.Bold, FontSize = DraneRex.Droid.MainActivity.BaseControl.GetTextSizeByIndex(3)
            });
            formattedString.Spans.Add(new Span
            {
                Text = " Например: ",
                ForegroundColor = BaseControl.TextColor, FontSize = DraneRex.Droid.MainActivity.BaseControl.GetTextSizeByIndex(3)
            });
            formattedString.Spans.Add(new Span
            {
                Text = "{\"Article\":\"Ц013677\", \"Name\":\"НАПИТОК \"KINLEY\" тоник газированная 0.5л\",\"Measurement\":\"ШТ\" }",
                ForegroundColor = Color.Maroon, FontAttributes = FontAttributes.Bold, FontSize = DraneRex.Droid.MainActivity.BaseControl.GetTextSizeByIndex(3)
            });
            formattedString.Spans.Add(new Span
            {
                Text = ". Наличие файла обязательно для процесса. ",
                ForegroundColor = BaseControl.TextColor, FontSize = DraneRex.Droid.MainActivity.BaseControl.GetTextSizeByIndex(3)
            });

            FileInDescr3.FormattedText = formattedString;
        }

        /// <summary>
        /// Describes the scan-log output; unlike the input builders it calls no FileSettingsDlg
        /// helper, because the file name is given as a fixed pattern and sample text.
        /// </summary>
        void CreateDescrOut1()
        {
            var formattedString = new FormattedString();

            formattedString.Spans.Add(new Span
            {
                Text = "  Файл журнала содержит данные в виде массива структур: ",
                ForegroundColor = BaseControl.TextColor, FontSize = DraneRex.Droid.MainActivity.BaseControl.GetTextSizeByIndex(3)
            });
            // Each log record holds one scan: barcode, article, scan timestamp and quantity.
            formattedString.Spans.Add(new Span
            {
                Text = "{\"Barcode\":\"Штрихкод\",\"Article\":\"Артикул\",\"DateScan\":\"Дата и время сканирования\",\"Quantity\":Количество}",
                ForegroundColor = Color.DarkOliveGreen, FontAttributes = FontAttributes.Bold, FontSize = DraneRex.Droid.MainActivity.BaseControl.GetTextSizeByIndex(3)
            });
            formattedString.Spans.Add(new Span
            {
                Text = ". Например: ",
                ForegroundColor = BaseControl.TextColor, FontSize = DraneRex.Droid.MainActivity.BaseControl.GetTextSizeByIndex(3)
            });
            // Quantity 0.458 in the sample illustrates a fractional amount taken from a weight
            // barcode, consistent with the "22" prefix example.
            formattedString.Spans.Add(new Span
            {
                Text = "{\"Barcode\":\"2200011\",\"Article\":\"000042\",\"DateScan\":\"2022 - 08 - 03T10:54:59\",\"Quantity\":0.458}",
                ForegroundColor = Color.Maroon, FontAttributes = FontAttributes.Bold, FontSize = DraneRex.Droid.MainActivity.BaseControl.GetTextSizeByIndex(3)
            });
            formattedString.Spans.Add(new Span
            {
                Text = ". Название файла формируется как: ",
                ForegroundColor = BaseControl.TextColor, FontSize = DraneRex.Droid.MainActivity.BaseControl.GetTextSizeByIndex(3)
            });
            // The name pattern is literal text; this control does not generate or check the actual
            // output name.
            formattedString.Spans.Add(new Span
            {
                Text = "\"ResultLogINVT_DD.mm.YY_HH.MM.SS.json\"",
                ForegroundColor = Color.DarkOliveGreen, FontAttributes = FontAttributes.Bold, FontSize = DraneRex.Droid.MainActivity.BaseControl.GetTextSizeByIndex(3)
            });
            formattedString.Spans.Add(new Span
            {
                Text = ". Например: ",
                ForegroundColor = BaseControl.TextColor, FontSize = DraneRex.Droid.MainActivity.BaseControl.GetTextSizeByIndex(3)
            });
            formattedString.Spans.Add(new Span
            {
                Text = "\"ResultLogINVT_21.08.2022_16.24.05.json\"",
                ForegroundColor = Color.Maroon, FontAttributes = FontAttributes.Bold, FontSize = DraneRex.Droid.MainActivity.BaseControl.GetTextSizeByIndex(3)
            });
            // The trailing period is its own span in body colour, so the punctuation after the
            // bold sample is not rendered bold or Maroon.
            formattedString.Spans.Add(new Span
            {
                Text = ".",
                ForegroundColor = BaseControl.TextColor, FontSize = DraneRex.Droid.MainActivity.BaseControl.GetTextSizeByIndex(3)
            });

            FileOutDescr1.FormattedText = formattedString;
        }

        /// <summary>
        /// Describes the specification output, which holds totals rather than individual scans; the
        /// span pattern mirrors the log builder.
        /// </summary>
        void CreateDescrOut2()
        {
            var formattedString = new FormattedString();

            formattedString.Spans.Add(new Span
            {
                Text = "  Файл спецификации содержит суммарные данные в виде массива структур: ",
                ForegroundColor = BaseControl.TextColor, FontSize = DraneRex.Droid.MainActivity.BaseControl.GetTextSizeByIndex(3)
            });
            // Only Article and Quantity remain here, so each record gives a total quantity per
            // article, without barcode or scan time.
            formattedString.Spans.Add(new Span
            {
                Text = "{\"Article\":\"Артикул\",\"Quantity\":Количество}",
                ForegroundColor = Color.DarkOliveGreen, FontAttributes = FontAttributes.Bold, FontSize = DraneRex.Droid.MainActivity.BaseControl.GetTextSizeByIndex(3)
            });
            formattedString.Spans.Add(new Span
            {
                Text = ". Например: ",
                ForegroundColor = BaseControl.TextColor, FontSize = DraneRex.Droid.MainActivity.BaseControl.GetTextSizeByIndex(3)
            });
            // The sample quantity 20 is a bare integer, showing that totals may be written without
            // a decimal part.
            formattedString.Spans.Add(new Span
            {
                Text = "{\"Article\":\"Ц027077\", \"Quantity\":20}",
                ForegroundColor = Color.Maroon, FontAttributes = FontAttributes.Bold, FontSize = DraneRex.Droid.MainActivity.BaseControl.GetTextSizeByIndex(3)
            });
            formattedString.Spans.Add(new Span
            {
                Text = ". Название файла формируется как: ",
                ForegroundColor = BaseControl.TextColor, FontSize = DraneRex.Droid.MainActivity.BaseControl.GetTextSizeByIndex(3)
            });
            // As with the log, this pattern is display text only and uses the ResultSpecINVT
            // prefix to distinguish specification files from ResultLogINVT log files.
            formattedString.Spans.Add(new Span
            {
                Text = "\"ResultSpecINVT_DD.mm.YY_HH.MM.SS.json\"",
                ForegroundColor = Color.DarkOliveGreen, FontAttributes = FontAttributes.Bold, FontSize = DraneRex.Droid.MainActivity.BaseControl.GetTextSizeByIndex(3)
            });
            formattedString.Spans.Add(new Span
            {
                Text = ". Например: ",
                ForegroundColor = BaseControl.TextColor, FontSize = DraneRex.Droid.MainActivity.BaseControl.GetTextSizeByIndex(3)
            });
            formattedString.Spans.Add(new Span
            {
                Text = "\"ResultSpecINVT_21.08.2022_16.24.05.json\"",
                ForegroundColor = Color.Maroon, FontAttributes = FontAttributes.Bold, FontSize = DraneRex.Droid.MainActivity.BaseControl.GetTextSizeByIndex(3)
            });
            formattedString.Spans.Add(new Span
            {
                Text = ".",
                ForegroundColor = BaseControl.TextColor, FontSize = DraneRex.Droid.MainActivity.BaseControl.GetTextSizeByIndex(3)
            });

            // FileOutDescr2 is the last label filled; after the constructor returns every header
            // and description label has been set exactly once.
            FileOutDescr2.FormattedText = formattedString;
        }
    }
}
