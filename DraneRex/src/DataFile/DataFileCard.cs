/*
 * Parses one product-card line of the form article;name;measurement[;country] and throws on the
 * first rule the line breaks, with the row number in the message. Every field is trimmed before it
 * is checked, so " A1 ;Bolt;pcs" gives the article "A1".
 */
using System;

namespace DraneRex.DataFile
{
    public class DataFileCard : IGetSplittedData
    {
        public string Article { get; set; }
        public string Name { get; set; }
        public string Country { get; set; }
        public string Measurement { get; set; }

        /// <summary>
        /// This method always throws, so each check that follows a call is reached only when the
        /// earlier data was valid.
        /// </summary>
        private void ThrowErrorInfo(int rowNum, string mess)
        {
            throw new Exception("Ошибка считывания данных карточки товара. " +
                string.Format("Строка № {0}. {1}", rowNum, mess));
        }

        void IGetSplittedData.GetData(string rowValue, int rowNum)
        {
            var rowArray = rowValue.Split(DFile.FIELD_SPLITTER);
            // Fewer than three fields is rejected; for example, "A1;Bolt" splits into 2 parts.
            if (rowArray.Length < 3)
            {
                ThrowErrorInfo(rowNum, "Недостаточное количество разделителей.");
            }
            Article = rowArray[0].Trim();
            if (String.IsNullOrEmpty(Article))
            {
                ThrowErrorInfo(rowNum, "Пустая строка артикула");
            }
            if (Article.Length > 50)
            {
                ThrowErrorInfo(rowNum, "Cтрока артикула более 50 символов");
            }
            Name = rowArray[1].Trim();
            if (String.IsNullOrEmpty(Name))
            {
                ThrowErrorInfo(rowNum, "Пустая строка названия");
            }
            if (Name.Length > 255)
            {
                ThrowErrorInfo(rowNum, "Cтрока названия более 255 символов");
            }
            // Measurement may be empty, but it may be no longer than 6 characters.
            Measurement = rowArray[2].Trim();
            if (Measurement.Length > 6)
            {
                ThrowErrorInfo(rowNum, "Cтрока размерности более 6 символов");
            }
            // Country is optional and stays unset when the line has only three fields, and any
            // fields after the fourth are ignored.
            if (rowArray.Length > 3)
            {
                Country = rowArray[3].Trim();
                if (Country.Length > 255)
                {
                    ThrowErrorInfo(rowNum, "Cтрока \"Страна\" более 255 символов");
                }
            }
        }
    }
}
