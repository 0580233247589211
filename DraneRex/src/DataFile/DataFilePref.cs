/*
 * Parses a barcode-prefix line of the form prefix;length into a prefix and a total barcode length.
 * It throws with the row number on the first invalid field. The prefix must be non-empty and at
 * most 50 characters long after trimming.
 */
using DraneRex.Core;
using System;

namespace DraneRex.DataFile
{
    public class DataFilePref : IGetSplittedData
    {
        public string Prefix { get; set; }
        public int Length { get; set; }

        private void ThrowErrorInfo(int rowNum, string mess)
        {
            throw new Exception("Ошибка считывания данных префиксов. " +
                string.Format("Строка № {0}. {1}", rowNum, mess));
        }

        void IGetSplittedData.GetData(string rowValue, int rowNum)
        {
            var rowArray = rowValue.Split(DFile.FIELD_SPLITTER);
            if (rowArray.Length < 2)
            {
                ThrowErrorInfo(rowNum, "Недостаточное количество разделителей.");
            }
            Prefix = rowArray[0].Trim();
            if (String.IsNullOrEmpty(Prefix))
            {
                ThrowErrorInfo(rowNum, "Пустая строка префикса");
            }
            if (Prefix.Length > 50)
            {
                ThrowErrorInfo(rowNum, "Длина префикса более 50 символов");
            }
            string str = rowArray[1].Trim();
            if (String.IsNullOrEmpty(str))
            {
                ThrowErrorInfo(rowNum, "Пустая строка длины штрихкода");
            }
            int val;
            // A value that cannot be parsed as an integer stops parsing here.
            if (!ServiceFunc.TryParseInt(str, out val))
            {
                ThrowErrorInfo(rowNum, "Ошибка чтения длины штрихкода");
            }
            if (val == 0)
            {
                ThrowErrorInfo(rowNum, "Длина штрихкода = 0");
            }
            // The barcode length must be at least the prefix length, so "460;13" passes and
            // "46012;3" fails because 3 < 5. Negative lengths also fail here, since the prefix has
            // at least one character.
            if (val < Prefix.Length)
            {
                ThrowErrorInfo(rowNum, "Длина префикса меньше длины штрихкода");
            }
            Length = val;
        }
    }
}
