/*
 * Parses one delimited data-file row into a barcode, an article and an optional quantity. It
 * throws an exception carrying the row number when a field is missing, empty, too long or not a
 * valid number. Callers use the explicit IGetSplittedData.GetData, then read QuantityDec as a
 * plain decimal.
 */
using DraneRex.Core;
using System;

namespace DraneRex.DataFile
{
    public class DataFileBC : IGetSplittedData
    {
        public string Barcode { get; set; }
        public string Article { get; set; }
        public decimal? Quantity { get; set; }

        /// <summary>
        /// Treats a missing quantity as 0.
        /// </summary>
        public decimal QuantityDec
        {
            get
            {
                if (!Quantity.HasValue)
                {
                    return 0;
                }
                return Convert.ToDecimal(Quantity);
            }
        }
        /// <summary>
        /// Always throws, so any check that calls it ends parsing of the row; for row 5 the message
        /// reads "Строка № 5." followed by the detail.
        /// </summary>
        private void ThrowErrorInfo(int rowNum, string mess)
        {
            throw new Exception("Ошибка считывания данных штрихкода. " +
                string.Format("Строка № {0}. {1}", rowNum, mess));
        }

        /// <summary>
        /// Expects "barcode;article;quantity". Barcode and article must be non-empty and at most 50
        /// characters.
        /// </summary>
        void IGetSplittedData.GetData(string rowValue, int rowNum)
        {
            var rowArray = rowValue.Split(DFile.FIELD_SPLITTER);
            // Fields after the third are ignored, and fewer than three throws before any field is
            // indexed.
            if (rowArray.Length < 3)
            {
                ThrowErrorInfo(rowNum, "Недостаточное количество разделителей.");

            }
            // Each field is assigned before it is checked, so when a later check throws, the
            // object keeps the fields already set.
            Barcode = rowArray[0].Trim();
            if (String.IsNullOrEmpty(Barcode))
            {
                ThrowErrorInfo(rowNum, "Пустая строка штрихкода");
            }
            if (Barcode.Length > MainModel.MAXLEN_BARCODE)
            {
                ThrowErrorInfo(rowNum, "Cтрока штрихкода более 50 символов");
            }
            Article = rowArray[1].Trim();
            if (String.IsNullOrEmpty(Article))
            {
                ThrowErrorInfo(rowNum, "Пустая строка артикула");
            }
            if (Article.Length > 50)
            {
                ThrowErrorInfo(rowNum, "Cтрока артикула более 50 символов");
            }

            // An empty quantity field is stored as 0 rather than null, so parsed rows never leave
            // Quantity null.
            string str = rowArray[2].Trim();
            if (String.IsNullOrEmpty(str))
            {
                Quantity = 0;
                return;
            }
            decimal val;
            if (!ServiceFunc.TryParseDecimal(str, true, true, out val))
            {
                ThrowErrorInfo(rowNum, "Ошибка чтения количества");
            }
            Quantity = val;
        }
    }
}
