/*
 * Turns a printer label template into print-ready bytes for one card. CreateLabelData stores the
 * card and copy count. GetLabelData reads the template, whose path comes from user settings and is
 * cached in _labelFilePath. ConvertData decodes the template, measures the NAME widths and splits
 * the card name, then copies it character by character: a backslash hands the next character to
 * ProcessEscape, and '%' hands the following text to GetReplaceValue and FindValue, which replace
 * a known field name and an optional '=N' width. SaveLabelFile stores a received template in the
 * temp Label folder and records its path in settings for later lookups.
 */
using DraneRex.Core;
using DraneRex.Dialogs;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using Xamarin.Essentials;
using Device = Xamarin.Forms.Device;

namespace DraneRex.Objects
{
    public class LabelData
    {
        /// <summary>
        /// Subfolder of License.GetTempPath() that holds label templates; SaveLabelFile writes
        /// there and GetLabelFilePath resolves bare file names against it.
        /// </summary>
        public const string LABELDIR = "Label";
        /// <summary>
        /// Digit count for %COPIES when no '=N' width follows, so 3 copies print as 0003.
        /// </summary>
        private const int COPIES_LEN = 4;

        /// <summary>
        /// Field names recognized after '%' in a template. Matching is by prefix, so FindValue must
        /// test NAME2 and NAME1 before NAME; otherwise %NAME1 would match NAME and leave the 1 as
        /// literal text.
        /// </summary>
        private const string ARTICUL = "ARTICUL";
        private const string NAME2 = "NAME2";
        private const string NAME1 = "NAME1";
        private const string NAME = "NAME";
        private const string BARCODE = "BARCODE";
        private const string QUANTITY = "QUANTITY";
        private const string PRICERUB = "PRICERUB";
        private const string COMMENT = "COMMENT";
        private const string MEASURE = "MEASURE";

        private const string GROUPNUM = "GROUPNUM";
        private const string GROUPNAME = "GROUPNAME";
        private const string PRICERINT = "PRICERINT";
        private const string PRICERFRACT = "PRICERFRACT";

        private const string COPIES = "COPIES";
        private const string BARPRICE = "BARPRICE";
        private const string PRINTDATE = "PRINTDATE";
        private const string PRINTTIME = "PRINTTIME";
        private const string COUNTRY = "COUNTRY";
        private const string MANUFACTURER = "MANUFACTURER";
        private const string DESCRNN_COMPOSITION = "DESCRNN_Sys.Composition";
        /// <summary>
        /// DESCR and Sys.Composition bound a composition field such as DESCR2_Sys.Composition,
        /// which IsComposition parses for its line number.
        /// </summary>
        private const string DESCR = "DESCR";
        private const string COMPOSITION = "Sys.Composition";
        private const string PRICEDATESET = "PRICEDATESET";

        /// <summary>
        /// GetLabelData fills this on first use and does not look it up again afterwards, so a path
        /// saved later by SaveLabelFile does not affect this instance once it is set.
        /// </summary>
        string _labelFilePath; // Путь к файлу печатной формы для этикеток 
        /// <summary>
        /// Set from the isUpper argument on each ConvertData call and read by GetReplaceValue.
        /// </summary>
        bool _isUpper;  // Преобразовывать печатаеммые строки в верхний регистр

        protected CardData _cardData; // Содержит данные для генерации этикетки

        public string IpAddress { get; set; }

        public int Port { get; set; }

        public string PrinterName { get; set; }

        /// <summary>
        /// Built lazily by СhReplaceArray.
        /// </summary>
        List<CharReplace> _chReplaceArray;

        public LabelData()
        {
            IpAddress = string.Empty;
            Port = -1;
            PrinterName = string.Empty;
        }

        /// <summary>
        /// CreateLabelData sets this to the requested count and resets it to 0 when the template
        /// contains %COPIES, so the count is then carried only inside the label data.
        /// </summary>
        public int Copies { get; set; }

        /// <summary>
        /// Escape table for ProcessEscape, which compares the character after a backslash with each
        /// entry's Dist and appends that entry's Source. The list is created on first access and
        /// again whenever it is found empty.
        /// </summary>
        public List<CharReplace> СhReplaceArray
        {
            get
            {
                if (_chReplaceArray == null || _chReplaceArray.Count == 0)
                {
                    _chReplaceArray = new List<CharReplace>();
                    _chReplaceArray.Add(new CharReplace('a', '\a'));
                    _chReplaceArray.Add(new CharReplace('b', '\b'));
                    _chReplaceArray.Add(new CharReplace('f', '\f'));
                    _chReplaceArray.Add(new CharReplace('t', '\f'));
                    _chReplaceArray.Add(new CharReplace('v', '\f'));
                    _chReplaceArray.Add(new CharReplace('n', '\n'));
                    _chReplaceArray.Add(new CharReplace('r', '\r'));
                }
                return _chReplaceArray;
            }
        }


        /// <summary>
        /// Чтение бинарного файла
        /// </summary>
        /// <param name="fileName">имя файла</param>
        /// <param name="data">данные файла</param>
        /// <returns></returns>
        public bool ReadFile(string fileName, out byte[] data)
        {
            data = null;
            // Opening happens outside the try, so a missing or locked file throws to the caller
            // instead of returning false; FileShare.None also makes the open fail while another
            // handle holds the file.
            using (FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.None))
            {
                try
                {
                    data = new byte[fileStream.Length];
                    int toReadBytes = (int)fileStream.Length;
                    int length = 0;

                    // Read may return fewer bytes than asked, so the loop repeats until the file
                    // length is filled; if Read returns 0 early, data keeps its full length with
                    // the unread tail left as zeros.
                    while (toReadBytes > 0)
                    {
                        int readBytes = fileStream.Read(data, length, toReadBytes);
                        if (readBytes == 0)
                        {
                            break;
                        }
                        length += readBytes;
                        toReadBytes -= readBytes;
                    }
                    toReadBytes = data.Length;
                }
                catch (Exception)
                {
                    // A read failure returns false, but data still holds the buffer that was
                    // already allocated.
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Запись бинарного файла
        /// </summary>
        /// <param name="fileName">имя файла</param>
        /// <param name="data">данные файла</param>
        /// <returns></returns>
        public static bool WriteFile(string fileName, byte[] data)
        {
            // FileMode.Create replaces any existing file. As in ReadFile, an exception while
            // opening propagates, and only a failed write returns false.
            using (FileStream fileStream = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                try
                {
                    fileStream.Write(data, 0, data.Length);
                }
                catch (Exception)
                {
                    return false;
                }
                return true;
            }
        }

        public static bool SaveLabelFile(SmtLabelInfo info)
        {
            // An empty template is treated as an error: the stored label file, if it exists, is
            // deleted and its saved name cleared, and this branch always throws. A return value
            // therefore means data was present.
            if (info.LabelData == null || info.LabelData.Length == 0)
            {
                string name = UserSettings.PCTR.GetLabelName();
                if (File.Exists(name))
                {
                    File.SetAttributes(name, FileAttributes.Normal);
                    File.Delete(name);
                    // Удалим пустое имя файла этикетки (без перезахода заново не перезаписать файл этикеток в устройстве)
                    UserSettings.PCTR.SetLabelName(string.Empty);
                }
                // Иначе обойти сбой в свойствах файла 'Attributes -> Normal' при печати двух этикеток подряд
                Thread.Sleep(500);
                throw new BaseException("Файл этикеток отсутствует или пуст");

            }
            // Определим путь для файла этикетки
            string labelDir = Path.Combine(License.GetTempPath(), LABELDIR);
            // CreateDirectory does nothing when the folder already exists.
            Directory.CreateDirectory(labelDir);
            // Получим только имя файла без пути
            string fileName = Path.GetFileName(info.LabelInfo.LabelFilePath);

            // On non-Windows platforms Path.GetFileName does not treat '\' as a separator, so a
            // Windows path arrives whole; this keeps only the text after the last backslash, e.g.
            // C:\Labels\price.prn becomes price.prn. A backslash at position 0 is left in place.
            int pos = fileName.LastIndexOf("\\");
            if (pos > 0)
            {
                fileName = fileName.Substring(pos + 1);
            }

            string pftpath = Path.Combine(labelDir, fileName);

            // The path is recorded in settings whatever WriteFile returns, and the write result is
            // what the method returns.
            var res = LabelData.WriteFile(pftpath, info.LabelData);
            // Запомним файл диктования этикетки
            UserSettings.PCTR.SetLabelName(pftpath);
            return res;
        }

        /// <summary>
        /// Тестовая печать этикеток
        /// </summary>
        /// <param name="cardData"></param>
        /// <param name="сopies"></param>
        /// <param name="isUpper"></param>
        /// <param name="coding"></param>
        public void TestPrintLabel(CardData cardData, int сopies, bool isUpper, CodingIndex coding)
        {
            // Runs the normal pipeline with isMarkedDiscount off and writes the bytes to Test.txt
            // under the application path instead of to a printer. Nothing is written when the
            // template is missing or empty.
            byte[] data = CreateLabelData(cardData, сopies, isUpper, coding, false);
            if (data != null && data.Length > 0)
            {
                WriteFile(Path.Combine(ServiceFunc.AppPath(), "Test.txt"), data);
            }
        }

        /// <summary>
        /// Вернуть файл этикетки (если не задан, то вывод сообщения об ошибке)
        /// </summary>
        /// <returns></returns>
        private string GetLabelFilePath()
        {
            var path = UserSettings.PCTR.GetLabelName();
            string labelDir = Path.Combine(License.GetTempPath(), LABELDIR);
            Directory.CreateDirectory(labelDir);

            // The stored value may be a bare file name or a full path. When Path.GetFileName
            // returns it unchanged it is a bare name, and it is resolved inside the temp Label
            // folder: price.prn becomes <temp>/Label/price.prn, while a full path is kept. Both
            // failures below report through ErrorHandler and return an empty string, which callers
            // test for.
            string name = Path.GetFileName(path);
            if (name == path)
                path = Path.Combine(labelDir, name);

            if (string.IsNullOrEmpty(name))
            {
                path = string.Empty;
                ErrorHandler.Report(new BaseException("Файл этикетки не задан"));
            }
            else if (!File.Exists(path))
            {
                ErrorHandler.Report(new BaseException("Невозможно прочесть файл этикетки " + path));
                path = string.Empty;
            }
            return path;
        }

        /// <summary>
        /// Вернуть файл данных этикетки
        /// </summary>
        /// <returns></returns>
        protected byte[] GetLabelData()
        {
            // An empty lookup result is not cached, so the lookup and its error report repeat on
            // the next call.
            if (string.IsNullOrEmpty(_labelFilePath))
            {
                _labelFilePath = GetLabelFilePath();
            }
            byte[] data = null;
            if (!string.IsNullOrEmpty(_labelFilePath))
            {
                // An empty file is reported, but the empty array is still returned;
                // CreateLabelData then skips conversion and returns null.
                ReadFile(_labelFilePath, out data);
                if (data.Length == 0)
                {
                    ErrorHandler.Report(new BaseException("Файл этикетки \"" + _labelFilePath + "\" пуст"));
                }
            }
            return data;
        }

        /// <summary>
        /// Преобразовать данные этикетки. Типа AnsiToOem
        /// </summary>
        /// <param name="dataIn"></param>
        /// <param name="dataOut"></param>
        /// <param name="isUpper"></param>
        /// <returns></returns>
        public bool ConvertData(byte[] dataIn, out byte[] dataOut, out bool isCopies, int copies, bool isUpper, CodingIndex coding, bool isMarkedDiscount)
        {
            dataOut = null;
            string dataOutStr = string.Empty;
            isCopies = false;
            string dataInStr = string.Empty;
            _isUpper = isUpper;
            int posSource; // for переменная

            // Utf8 selects UTF-8, Dos selects code page 866, and every other value selects code
            // page 1251. The same Encoding later encodes the output. GetEncoding throws when a
            // code page is not available on the platform, which leads to the catch below.
            Encoding aChr;
            try
            {
                if (coding == CodingIndex.Utf8)
                {
                    aChr = Encoding.UTF8;
                }
                else if (coding == CodingIndex.Dos)
                {
                    aChr = Encoding.GetEncoding(866);
                }
                else
                {
                    aChr = Encoding.GetEncoding(1251);
                }
                dataInStr = aChr.GetString(dataIn, 0, dataIn.Length);
            }
            catch (Exception x)
            {
                // A decoding failure shows a message box and reports the error. On the main thread
                // the method then returns false. On any other thread the report is posted to the
                // main thread and a BaseException is thrown, so background callers get an
                // exception rather than false.
                var cdStr = "windows-1251";

                if (coding == CodingIndex.Utf8) cdStr = "UTF-8";
                else if (coding == CodingIndex.Dos) cdStr = "DOS";
                string mess = "Невозможно напечатать этикетку. Отсутствует кодировка " + cdStr;
                MessageBox.Show(mess, "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Hand);

                if (MainThread.IsMainThread)
                {
                    ErrorHandler.Report(new BaseException(x, mess));
                }
                else
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        ErrorHandler.Report(new BaseException(x, mess));
                    });
                    throw new BaseException(x, mess);
                }
                return false;
            }

            // Получим значения полей Наименование по ширине этикетки
            int namelen, name1len, name2len;
            // Widths are read before any substitution because FormatName splits the card name
            // across NAME, NAME1 and NAME2 using all three at once. FormatName reads _cardData, so
            // that field must already be set, as CreateLabelData does.
            FindNameFields(dataInStr, out namelen, out name1len, out name2len);


            string cardName; // Наименование карточки
            string cardName1; // Наименование карточки разбитое на части: для NAME1;
            string cardName2; // для NAME2

            FormatName(namelen, name1len, name2len, out cardName, out cardName1, out cardName2);


            bool isEscape = false; // Был ли предыдущий символ управляющим 
            // Single pass over the template. A backslash only sets isEscape, and the next
            // character goes to ProcessEscape, which may advance posSource over hex or octal
            // digits. A backslash at the very end is dropped, and two backslashes in a row yield
            // nothing because ProcessEscape has no rule for the second one.
            for (posSource = 0; posSource < dataInStr.Length; posSource++)
            {
                if (isEscape)
                {
                    isEscape = false;
                    dataOutStr += ProcessEscape(dataInStr, ref posSource);
                    continue;
                }
                // Это может быть управляющим символом
                if (dataInStr[posSource] == '\\')
                {
                    isEscape = true;
                    continue;
                }

                // Это может быть началом подстановочной подстроки
                if (dataInStr[posSource] == '%')
                {
                    // A '%' as the last character is dropped.
                    posSource++;
                    // Подстроку никак не идентифицировали - конец исходной строки
                    if (posSource >= dataInStr.Length)
                    {
                        break;
                    }

                    int pos = posSource;
                    dataOutStr += GetReplaceValue(dataInStr, ref posSource, ref isCopies, cardName, cardName1, cardName2, copies, isMarkedDiscount);
                    // GetReplaceValue leaves posSource unchanged when no name matched. The '%' and
                    // the current character are then copied as they are and the loop steps past
                    // that character, so %Z stays %Z and %% stays %%.
                    if (pos == posSource)
                    {
                        dataOutStr += "%" + dataInStr[posSource];
                    }
                    continue;
                }
                // простой символ
                dataOutStr += dataInStr[posSource];
            }

            dataOut = aChr.GetBytes(dataOutStr);
            return true;
        }

        /// <summary>
        /// Подготовить данные для печати этикетки
        /// </summary>
        /// <param name="cardData"></param>
        /// <param name="сopies"></param>
        /// <returns></returns>
        public byte[] CreateLabelData(CardData cardData, int сopies, bool isUpper, CodingIndex coding, bool isMarkedDiscount)
        {
            // Copies and _cardData are set before conversion because FindValue and FormatName read
            // _cardData. The result is null when the template is missing or empty or when
            // ConvertData fails.
            Copies = сopies;
            _cardData = cardData;
            byte[] cd = null;
            byte[] labelData = GetLabelData();
            if (labelData != null && labelData.Length > 0)
            {
                bool isCopies = false;
                if (!ConvertData(labelData, out cd, out isCopies, сopies, isUpper, coding, isMarkedDiscount))
                    return null;
                if (isCopies) Copies = 0;
            }
            return cd;
        }

        /// <summary>
        /// Resolves one field starting just after '%'. %COPIES is tested first and sets bCopies;
        /// other names go to FindValue. A matched value is uppercased when _isUpper is set, then an
        /// optional '=N' sets its width: COPIES is zero-padded to N, and other values are
        /// space-padded or cut to exactly N. Finally posSource steps back to the last consumed
        /// character so the caller's increment moves past it. With price 12.5, %PRICERUB=8 gives
        /// '12.50   '; with 3 copies, %COPIES=2 gives 03.
        /// </summary>
        private string GetReplaceValue(string sourceStr, ref int posSource, ref bool bCopies,
            string sName, string sName1, string sName2, int copies, bool isMarkedDiscount)
        {

            string destStr = string.Empty;
            string paramName = string.Empty;

            if (IsFindStr(sourceStr, ref posSource, COPIES))
            {
                paramName = COPIES;
                bCopies = true;
                destStr = GetCopiesVal(copies, COPIES_LEN);
            }
            else
                destStr = FindValue(sourceStr, ref posSource,
                    out paramName, sName, sName1, sName2, isMarkedDiscount);

            if (!string.IsNullOrEmpty(paramName))
            {
                if (_isUpper)
                    destStr = destStr.ToUpper();

                if (sourceStr[posSource] == '=')
                {
                    posSource++;
                    var len = FindIntDecValue(sourceStr, ref posSource);
                    // An '=' followed by no digits or by 0 is still consumed. COPIES then prints
                    // the plain count (%COPIES= gives 3), and other values keep their length.
                    if (len.HasValue && len > 0)
                    {
                        int LEN = Convert.ToInt32(len);
                        if (paramName == COPIES)
                        {
                            destStr = GetCopiesVal(copies, LEN);
                        }
                        else
                        {
                            // Padding first guarantees that Substring never asks for more
                            // characters than the value has.
                            while (destStr.Length < len)
                            {
                                destStr += " ";
                            }
                            destStr = destStr.Substring(0, LEN);
                        }
                    }
                    else
                    {
                        if (paramName == COPIES)
                        {
                            destStr = copies.ToString();
                        }
                    }
                }
                posSource--;
            }

            return destStr;
        }

        /// <summary>
        /// Builds a format such as {0:0000} for length 4, so 3 becomes 0003; longer numbers are not
        /// cut, so 12345 stays 12345.
        /// </summary>
        private string GetCopiesVal(int val, int length)
        {
            var str = "{0:";
            for (int i = 0; i < length; i++)
                str = str + "0";
            str = str + "}";

            return string.Format(str, val);
        }


        private bool IsFindStr(string sourceStr, ref int index, string findStr)
        {
            // Exact ordinal match of findStr at index, with no check of the character after it, so
            // NAMEX matches NAME and leaves X as plain text. On a match index moves past the name;
            // otherwise it is unchanged.
            if (index + findStr.Length <= sourceStr.Length && sourceStr.Substring(index, findStr.Length) == findStr)
            {
                index += findStr.Length;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Подобрать подходящее значение параметра для печати
        /// </summary>
        /// <param name="sourceStr">строка-источник</param>
        /// <param name="index">индекс начала анализируемой подстроки</param>
        /// <returns>строка</returns>
        private string FindValue(string sourceStr, ref int index, out string replacebleStr,
            string sName, string sName1, string sName2, bool isMarkedDiscount)
        {
            // Tries each known name in turn and returns on the first prefix match, setting
            // replacebleStr to that name. Order matters where names share a prefix: NAME2 and
            // NAME1 come before NAME, and FOODVALUE2 and FOODVALUE1 come before FOODVALUE. No
            // match returns an empty string with replacebleStr empty, which GetReplaceValue treats
            // as no field.
            string strOut = string.Empty;
            replacebleStr = string.Empty;
            string paramName;
            // Артикул
            if (IsFindStr(sourceStr, ref index, ARTICUL))
            {
                replacebleStr = ARTICUL;
                return _cardData.Article;
            }
            // Наименование карточки: часть второй строки 
            if (IsFindStr(sourceStr, ref index, NAME2))
            {
                replacebleStr = NAME2;
                return sName2;
            }
            // Наименование карточки: часть первой строки 
            if (IsFindStr(sourceStr, ref index, NAME1))
            {
                replacebleStr = NAME1;
                return sName1;
            }
            // Наименование карточки: целиком для одной строки  
            if (IsFindStr(sourceStr, ref index, NAME))
            {
                replacebleStr = NAME;
                return sName;
            }
            // Штриход карточки
            if (IsFindStr(sourceStr, ref index, BARCODE))
            {
                replacebleStr = BARCODE;
                if (isMarkedDiscount)
                {
                    return CreateBarPrice();
                }
                return _cardData.Barcode;
            }
            // Остаток по текущему складу
            if (IsFindStr(sourceStr, ref index, QUANTITY))
            {
                replacebleStr = QUANTITY;
                // Uses the invariant culture with at most three decimals and no trailing zeros, so
                // 2.500 prints 2.5 and 3 prints 3.
                return string.Format(CultureInfo.InvariantCulture, "{0:0.###}", _cardData.Quantity);
            }
            // Цена в рублях
            if (IsFindStr(sourceStr, ref index, PRICERUB))
            {
                replacebleStr = PRICERUB;
                // A zero price prints nothing; otherwise the price prints with two decimals and a
                // point, so 12.5 prints 12.50.
                if (_cardData.Price == 0M)
                    return string.Empty;
                return string.Format(CultureInfo.InvariantCulture, "{0:0.00}", _cardData.Price);
            }

            // Комментарий к карточке
            if (IsFindStr(sourceStr, ref index, COMMENT))
            {
                replacebleStr = COMMENT;
                return _cardData.CardComment;
            }
            // Единица измерения
            if (IsFindStr(sourceStr, ref index, MEASURE))
            {
                replacebleStr = MEASURE;
                return _cardData.Measurement;
            }

            // Номер товарной группы 
            if (IsFindStr(sourceStr, ref index, GROUPNUM))
            {
                replacebleStr = GROUPNUM;
                return _cardData.ClassTree;
            }
            // Наименование товарной группы
            if (IsFindStr(sourceStr, ref index, GROUPNAME))
            {
                replacebleStr = GROUPNAME;
                return _cardData.ClassName;
            }
            // Цена в рублях - целая часть
            if (IsFindStr(sourceStr, ref index, PRICERINT))
            {
                replacebleStr = PRICERINT;
                if (_cardData.Price == 0M)
                    return string.Empty;
                // Floor of the price, so 12.75 prints 12.
                return Convert.ToInt32(Math.Floor(Convert.ToDouble(_cardData.Price))).ToString();
            }
            // Цена в рублях - дробная часть
            if (IsFindStr(sourceStr, ref index, PRICERFRACT))
            {
                replacebleStr = PRICERFRACT;
                if (_cardData.Price == 0M)
                    return string.Empty;
                // The fraction is multiplied by 100, floored and padded to two digits: 12.75 gives
                // 75 and 12.05 gives 05.
                return Convert.ToInt32(Math.Floor(Convert.ToDouble((_cardData.Price - Convert.ToDecimal(Math.Floor(Convert.ToDouble(_cardData.Price)))) * 100M))).ToString("00");
            }

            // Мини ценник 
            if (IsFindStr(sourceStr, ref index, BARPRICE))
            {
                replacebleStr = BARPRICE;
                // Produces the same string as BARCODE does when isMarkedDiscount is set.
                return CreateBarPrice();
            }
            // Текущая дата
            if (IsFindStr(sourceStr, ref index, PRINTDATE))
            {
                replacebleStr = PRINTDATE;
                DateTime dt = DateTime.Now;
                // Day, month and two-digit year separated by points.
                return dt.ToString("dd.MM.yy");
            }
            // Текущее время
            if (IsFindStr(sourceStr, ref index, PRINTTIME))
            {
                replacebleStr = PRINTTIME;
                // In a custom format, ':' stands for the current culture's time separator.
                return DateTime.Now.ToString("HH:mm:ss");
            }
            // Страна происхождения плюс производитель
            if (IsFindStr(sourceStr, ref index, COUNTRY))
            {
                replacebleStr = COUNTRY;
                return _cardData.Country;
            }
            // Производитель
            if (IsFindStr(sourceStr, ref index, MANUFACTURER))
            {
                replacebleStr = MANUFACTURER;
                return _cardData.Manufacturer;
            }
            // Дата установки цены
            if (IsFindStr(sourceStr, ref index, PRICEDATESET))
            {
                replacebleStr = PRICEDATESET;
                return _cardData.PriceDateSetStr;
            }
            // Состав карточки из подстроки DESCR1_Sys.Composition
            int numstr;
            // Composition fields are checked after the fixed names; numstr is the 1-based line of
            // the card composition.
            if (IsComposition(sourceStr, ref index, out paramName, out numstr))
            {
                replacebleStr = paramName;
                return GetCardCompositionStr(numstr);
            }
            // Размер
            if (IsFindStr(sourceStr, ref index, "SIZE"))
            {
                replacebleStr = "SIZE";
                return string.Empty;
            }
            // Цена в валюте
            if (IsFindStr(sourceStr, ref index, "PRICECUR"))
            {
                replacebleStr = "PRICECUR";
                return string.Empty;
            }
            // Старая цена до пересчта
            if (IsFindStr(sourceStr, ref index, "OLDPRICE"))
            {
                replacebleStr = "OLDPRICE";
                return string.Empty;
            }
            // Дата создания документа
            if (IsFindStr(sourceStr, ref index, "DOCDATE"))
            {
                replacebleStr = "DOCDATE";
                return string.Empty;
            }
            // Размер упаковки
            if (IsFindStr(sourceStr, ref index, "PACKSIZE"))
            {
                replacebleStr = "PACKSIZE";
                return string.Empty;
            }
            // Отображать срок годности для продовольствия
            if (IsFindStr(sourceStr, ref index, "VALIDDATE"))
            {
                replacebleStr = "VALIDDATE";
                return string.Empty;
            }
            // Отображать дату формирования продовольствия
            if (IsFindStr(sourceStr, ref index, "BARDATE"))
            {
                replacebleStr = "BARDATE";
                return string.Empty;
            }
            // Цена в валюте
            if (IsFindStr(sourceStr, ref index, "PRICECINT"))
            {
                replacebleStr = "PRICECINT";
                return string.Empty;
            }
            if (IsFindStr(sourceStr, ref index, "PRICECFRACT"))
            {
                replacebleStr = "PRICECFRACT";
                return string.Empty;
            }
            // Пищевые характеристики
            if (IsFindStr(sourceStr, ref index, "FOODVALUE2"))
            {
                replacebleStr = "FOODVALUE2";
                return string.Empty;
            }
            if (IsFindStr(sourceStr, ref index, "FOODVALUE1"))
            {
                replacebleStr = "FOODVALUE1";
                return string.Empty;
            }
            if (IsFindStr(sourceStr, ref index, "FOODVALUE"))
            {
                replacebleStr = "FOODVALUE";
                return string.Empty;
            }
            return strOut;
        }

        private string CreateBarPrice()
        {
            // Builds PR|barcode|value|0, where the value is the price times 100, floored. Barcode
            // 123 with price 12.5 gives PR|123|1250|0.
            var Val = Convert.ToInt32(Math.Floor(Convert.ToDouble(_cardData.Price * 100M))).ToString();
            return string.Format("PR|{0}|{1}|0", _cardData.Barcode, Val);
        }


        /// <summary>
        /// Состав карточки, типа DESCR_Sys.Composition или DESCR1_Sys.Composition
        /// </summary>
        /// <param name="sourceStr">строка-источник</param>
        /// <param name="index">индекс начала анализируемой подстроки</param>
        /// <returns>true - найдена подстрока параметра</returns>
        private bool IsComposition(string sourceStr, ref int index, out string compositionStr, out int numString)
        {
            compositionStr = string.Empty;
            numString = -1;
            if (index + DESCR.Length <= sourceStr.Length && sourceStr.Substring(index, DESCR.Length) == DESCR)
            {
                int i = index;
                // Нужно найти первый '_' после DESCR
                i = sourceStr.Substring(i).IndexOf("_");
                if (i >= 0)
                {
                    // i - индекс начала найденой подстроки
                    i = index + i;

                    if (sourceStr.Substring(i + 1, COMPOSITION.Length) == COMPOSITION)
                    {
                        //  Теперь разберемся, что стоит после DESCR
                        int lendescr = i - index - DESCR.Length;

                        if (lendescr > 0)
                        {
                            string numstr = sourceStr.Substring(index + DESCR.Length, lendescr);
                            int num = 1;
                            if (ServiceFunc.TryParseInt(numstr, out num))
                            {
                                numString = num;
                            }
                            else
                                // Номер строки указан неверно, пусть будет первая строка
                                numString = 1;
                        }
                        else
                            // Не указан, пусть будет первая строка
                            numString = 1;

                        // Length from DESCR through Sys.Composition: for DESCR2_Sys.Composition
                        // the underscore is 6 past index, so 6 + 15 + 1 = 22, the whole token, and
                        // index moves past it.
                        int lencomp = i - index + COMPOSITION.Length + 1;
                        compositionStr = sourceStr.Substring(index, lencomp);

                        index += compositionStr.Length;
                        return true;
                    }
                }
            }
            return false;
        }

        private string GetCardCompositionStr(int numstr)
        {
            string strOut = string.Empty;
            // Composition is split on '\n' and numstr is 1-based; a number past the last line
            // prints nothing. Lines ending in \r\n keep the trailing '\r'.
            string[] lines = _cardData.Composition.Split('\n');
            if (lines.Length >= numstr)
                return lines[numstr - 1];
            return strOut;
        }

        /// <summary>
        /// Найти длину подстроки NAME, NAME1 и NAME2
        /// </summary>
        /// <param name="sourceStr"></param>
        /// <param name="nameLen"></param>
        /// <param name="name1Len"></param>
        /// <param name="name2Len"></param>
        private void FindNameFields(string sourceStr, out int nameLen, out int name1Len, out int name2Len)
        {
            // A width is 0 when its placeholder is absent, -1 when the placeholder has no '=N',
            // and N otherwise. Every %NAME not followed by 1 or 2 is visited and the last one's
            // width wins; for NAME1 and NAME2 only the first occurrence counts. Given %NAME=20 and
            // %NAME1 with no NAME2, the widths are 20, -1 and 0.
            nameLen = name1Len = name2Len = 0;
            int pos = 0;
            string findStr = "%" + NAME;
            //Тукущая позиция
            while (pos >= 0)
            {
                pos = sourceStr.IndexOf(findStr, pos);
                if (pos >= 0)
                {
                    pos = pos + findStr.Length;
                    if (sourceStr[pos] != '1' && sourceStr[pos] != '2')
                        nameLen = FindNameLengthValue(sourceStr, pos);
                }
            }
            findStr = "%" + NAME + "1";
            pos = sourceStr.IndexOf(findStr);
            if (pos >= 0)
            {
                pos = pos + findStr.Length;
                name1Len = FindNameLengthValue(sourceStr, pos);
            }

            findStr = "%" + NAME + "2";
            pos = sourceStr.IndexOf(findStr);
            if (pos >= 0)
            {
                pos = pos + findStr.Length;
                name2Len = FindNameLengthValue(sourceStr, pos);
            }
        }

        /// <summary>
        /// Найти значение для NAME, NAME1 или NAME2
        /// </summary>
        /// <param name="sourceStr"></param>
        /// <param name="index"></param>
        /// <returns>
        /// 0 - нет значения
        ///-1 - неверный формат
        /// </returns>
        private int FindNameLengthValue(string sourceStr, int index)
        {
            // Returns -1 unless an '=' and at least one digit follow; '=0' gives 0, which
            // FormatName treats like an absent field.
            int res = -1;
            if (sourceStr[index] == '=')
            {
                index++;
                var len = FindIntDecValue(sourceStr, ref index);
                if (len.HasValue)
                {
                    res = Convert.ToInt32(len);
                }
            }
            return res;
        }

        /// <summary>
        /// Найти в строке десятичное целочисленное значение
        /// </summary>
        /// <param name="sourceStr"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        private int? FindIntDecValue(string sourceStr, ref int index)
        {
            // Reads consecutive digits and leaves index on the first non-digit; no digits give
            // null with index unchanged. A value beyond int range makes Convert.ToInt32 throw
            // OverflowException.
            int? res = null;
            string valStr = "";
            while (index < sourceStr.Length)
            {
                if (!Char.IsDigit(sourceStr[index]))
                    break;
                valStr += sourceStr[index];
                index++;
            }
            if (!String.IsNullOrEmpty(valStr))
            {
                res = Convert.ToInt32(valStr);
            }
            return res;
        }

        /// <summary>
        /// Найти в строке шестнадцатеричное целочисленное значение
        /// </summary>
        /// <param name="sourceStr"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        private int? FindIntHexValue(string sourceStr, ref int index)
        {
            // Greedy: every following hex digit is taken, so \x41BC reads as 0x41BC, not as 0x41
            // followed by the text BC. More than eight digits overflow Convert.ToInt32.
            int? res = null;
            string valStr = "";
            while (index < sourceStr.Length)
            {
                if (!((sourceStr[index] >= '0' && sourceStr[index] <= '9') ||
                    (sourceStr[index] >= 'a' && sourceStr[index] <= 'f') ||
                    (sourceStr[index] >= 'A' && sourceStr[index] <= 'F')))
                {
                    break;
                }
                valStr += sourceStr[index];
                index++;
            }
            if (!String.IsNullOrEmpty(valStr))
            {
                res = Convert.ToInt32(valStr, 16);
            }
            return res;
        }

        /// <summary>
        /// Найти в строке восмиричное целочисленное значение
        /// </summary>
        /// <param name="sourceStr"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        private int? FindIntOctValue(string sourceStr, ref int index)
        {
            // Takes digits 0 to 7 greedily, so \101 reads as 65, and an 8 or 9 ends the number.
            int? res = null;
            string valStr = "";
            while (index < sourceStr.Length)
            {
                if (!(sourceStr[index] >= '0' && sourceStr[index] <= '7'))
                    break;
                valStr += sourceStr[index];
                index++;
            }
            if (!String.IsNullOrEmpty(valStr))
            {
                res = Convert.ToInt32(valStr, 8);
            }
            return res;
        }

        /// <summary>
        /// Установить длину name, name1 и для name2
        /// </summary>
        /// <param name="nameLen">Длина тестовой подстановки %NAME</param>
        /// <param name="name1Len">Длина тестовой подстановкм %NAME1</param>
        /// <param name="name2Len">Длина тестовой подстановкм %NAME2</param>
        /// <returns></returns>
        private void FormatName(int nameLen, int name1Len, int name2Len, out string nameStr, out string nameStr1, out string nameStr2)
        {
            // Splits the trimmed ShortName over NAME, NAME1 and NAME2 in that order, with each
            // piece taking from what the previous one left. A width of 0 skips a piece. A width of
            // -1, or one larger than the remaining text, gives that piece all of the rest and
            // leaves the later pieces empty.
            nameStr = nameStr1 = nameStr2 = string.Empty;
            string cardName = _cardData.ShortName.Trim();

            if (nameLen < 0 || nameLen > cardName.Length)
            {
                nameStr = cardName;
                return;
            }

            // A cut piece is shortened to its last space when text remains and a later piece can
            // receive it, so words are not split; the rest is then trimmed at the start. With
            // widths 10, 12 and -1 and ShortName 'Milk pasteurized 3.2%', NAME takes 'Milk paste'
            // cut to 'Milk', NAME1 takes 'pasteurized ' cut to 'pasteurized', and NAME2 takes
            // '3.2%'.
            if (nameLen > 0)
            {
                nameStr = cardName.Substring(0, nameLen);
                if (nameStr.Length < cardName.Length)
                {
                    // Совсем тупо лучше вернуть часть слова
                    // чем некоректное слово. Но отсекать концевой пробел.
                    if (name1Len != 0 || name2Len != 0)
                    {
                        int i = nameStr.LastIndexOf(' ');
                        if (i > 0)
                            nameStr = nameStr.Substring(0, i);
                    }
                }
                cardName = cardName.Substring(nameStr.Length);
                cardName = cardName.TrimStart();
            }
            if (name1Len < 0 || name1Len > cardName.Length)
            {
                nameStr1 = cardName;
                return;
            }

            if (name1Len > 0)
            {
                nameStr1 = cardName.Substring(0, name1Len);
                if (nameStr1.Length < cardName.Length && name2Len != 0)
                {
                    int i = nameStr1.LastIndexOf(' ');
                    if (i > 0)
                        nameStr1 = nameStr1.Substring(0, i);
                }
                cardName = cardName.Substring(nameStr1.Length);
                cardName = cardName.TrimStart();
            }

            if (name2Len < 0 || name2Len > cardName.Length)
            {
                nameStr2 = cardName;
                return;
            }

            if (name2Len > 0)
            {
                // NAME2 is cut at its width without looking for a space.
                nameStr2 = cardName.Substring(0, name2Len);
            }
        }

        /// <summary>
        /// Обработать управляющий символ
        /// </summary>
        /// <param name="sourceStr"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        private string ProcessEscape(string sourceStr, ref int index)
        {
            // index points at the character after the backslash. A table letter becomes its
            // control character and index stays put. 'x' or an octal digit starts a number, and
            // index is stepped back so the caller's increment lands on the next unread character.
            // Any other character is dropped together with its backslash.
            string res = string.Empty;
            int i;
            // Обработать простые управляющие символы типа \n
            for (i = 0; i < СhReplaceArray.Count; i++)
            {
                CharReplace сr = СhReplaceArray[i];
                if (sourceStr[index] == сr.Dist)
                {
                    res += сr.Source;
                    break;
                }
            }
            // Обработать сложные управляющие символы
            if (i == СhReplaceArray.Count)
            {
                // Обработка шестнадцатеричные ESC-последовательностей
                if (sourceStr[index] == 'x')
                {
                    index = index + 1;
                    int? idec = FindIntHexValue(sourceStr, ref index);
                    // An empty or zero code yields nothing; other codes are emitted as the
                    // character with that code. Index steps back so the caller's increment
                    // reprocesses the following character.
                    if (idec == 0)
                    {
                        index = index - 1;
                        return string.Empty;
                    }
                    else
                    {
                        index = index - 1;
                        return idec.HasValue ? ((char)idec.Value).ToString() : string.Empty;
                    }
                }
                else if (sourceStr[index] >= '0' && sourceStr[index] <= '7')
                {
                    // Octal follows the same rules as hex, so \101 emits A and \0 emits nothing.
                    int? idec = FindIntOctValue(sourceStr, ref index);
                    if (idec == 0)
                    {
                        index = index - 1;
                        return string.Empty;
                    }
                    else
                    {
                        index = index - 1;
                        return idec.HasValue ? ((char)idec.Value).ToString() : string.Empty;
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Does nothing in this class; being virtual, it can be overridden by a derived class.
        /// </summary>
        public virtual void Printlabel(CardData cardData, int сopies, bool isUpper, CodingIndex coding, bool isExeption, bool isMarkedDiscount) { }
    }
}
