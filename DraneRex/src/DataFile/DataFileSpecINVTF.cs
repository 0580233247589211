/*
 * Formats inventory records as semicolon-terminated text lines for DFile.SaveToFile. A spec line
 * is article;quantity;, and a log line is the scan time in invariant yyyy-MM-dd HH:mm:ss form
 * followed by the barcode, article and quantity. Quantities use the caller's decimal separator.
 */
using DraneRex.Core;
using System;
using System.Globalization;

namespace DraneRex.DataFile
{
    public class DataFileSpecINVTF : ISetSplittedData
    {
        public string Article { get; set; }
        public decimal Quantity { get; set; }

        string ISetSplittedData.SetData(char decDevider)
        {
            return Article + ";" + ServiceFunc.StrFromDecimal(Quantity, decDevider) + ";";
        }
    }
    public class DataFileLogINVTF : ISetSplittedData
    {
        public string Barcode { get; set; }
        public string Article { get; set; }
        public DateTime DateScan { get; set; }
        public decimal Quantity { get; set; }

        string ISetSplittedData.SetData(char decDevider)
        {
            return DateScan.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + ";" +
                Barcode + ";" + Article + ";" + ServiceFunc.StrFromDecimal(Quantity, decDevider) + ";";
        }
    }
}
