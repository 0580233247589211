/*
 * Reads and writes lists of records either as JSON or as semicolon-separated text lines, and picks
 * the format from the user's file-work setting on every call. A setting of 1 selects JSON, and any
 * other value selects line text. Loading builds each record with its parameterless constructor,
 * then passes it one line and a row number so parse errors can name the row. Saving asks each
 * record to format its own line using the given decimal separator.
 */
using Newtonsoft.Json;
using DraneRex.Core;
using System;
using System.Collections.Generic;
using System.IO;

namespace DraneRex.DataFile
{
    public static class DFile
    {
        /// <summary>
        /// Record parsers split each line on this character.
        /// </summary>
        public const char FIELD_SPLITTER = ';';
        public const char ROW_SPLITTER = '\n';

        public static List<T> LoadFromFile<T>(string FilePath) where T : IGetSplittedData, new()
        {
            List<T> lst = new List<T>();
            try
            {
                if (UserSettings.GetFileWorkType() == 1)
                {
                    using (var stream = new StreamReader(File.OpenRead(FilePath)))
                    {
                        lst = JsonConvert.DeserializeObject<List<T>>(stream.ReadToEnd());
                    }
                }
                else
                {
                    StreamReader rdr = File.OpenText(FilePath);
                    int rowNum = 1;
                    while (true)
                    {
                        // Rows are counted from 1 and every line advances the count, so an empty
                        // line still reaches GetData with its own number.
                        string str = rdr.ReadLine();
                        if (str == null) break;

                        T vol = new T();
                        ((IGetSplittedData)vol).GetData(str, rowNum);
                        lst.Add(vol);
                        rowNum++;
                    }
                    rdr.Close(); // Закрываем файл
                }
            }
            catch (Exception)
            {
                throw;
            }
            return lst;
        }
        public static void SaveToFile<T>(string FilePath, List<T> data, string header, char decDivider) where T : ISetSplittedData
        {
            try
            {
                // A null or empty list writes nothing, so an existing file is left as it was.
                if (data != null && data.Count > 0)
                {
                    if (UserSettings.GetFileWorkType() == 1)
                    {
                        // JSON mode ignores the header and the decimal separator.
                        var jsonString = JsonConvert.SerializeObject(data);
                        File.WriteAllText(FilePath, jsonString);
                    }
                    else
                    {
                        // Text mode appends to an existing file, while the JSON branch replaces
                        // the file's contents.
                        StreamWriter sw = File.AppendText(FilePath);
                        if (!String.IsNullOrEmpty(header))
                        {
                            sw.WriteLine(header);
                        }
                        foreach (var item in data)
                        {
                            string rowValue = item.SetData(decDivider);
                            sw.WriteLine(rowValue);
                        }
                        sw.Close();
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
