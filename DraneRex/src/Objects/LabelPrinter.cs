/*
 * Two small data holders: CharReplace pairs a source and a target character, and LabelPrintData
 * groups a barcode, an article and a scan time.
 */
using System;
using System.Net.Sockets;

using Xamarin.Essentials;
using Xamarin.Forms;

using Plugin.Settings;

using DraneRex.Scanner;
using DraneRex.Core;

namespace DraneRex.Objects
{
    public struct CharReplace
    {
        /// <summary>
        /// Chars are stored as their int codes through implicit conversion, so 'A' is kept as 65.
        /// </summary>
        public readonly int Source;
        public readonly int Dist;

        public CharReplace(char source, char dist)
        {
            Source = source;
            Dist = dist;
        }
    }

    public class LabelPrintData
    {
        public string Barcode { get; set; }
        public string Article { get; set; }
        public DateTime TimeScan { get; set; }

        public LabelPrintData(string barcode, string article, DateTime timeScan)
        {
            Barcode = barcode;
            Article = article;
            TimeScan = timeScan;
        }
    }
}
