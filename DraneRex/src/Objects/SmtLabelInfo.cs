/*
 * Serializable holders with read-only properties: SmtLabelInfo pairs printer settings with raw
 * label bytes, and LabelPrinterSettings holds a label file path and three flags, set only in the
 * constructor.
 */
using System;

namespace DraneRex.Objects
{
    [Serializable]
    public class SmtLabelInfo
    {
        private LabelPrinterSettings _labelInfo;
        /// <summary>
        /// The array reference is kept as passed, so later changes to the caller's array show
        /// through LabelData.
        /// </summary>
        private byte[] _labelData;

        public SmtLabelInfo(LabelPrinterSettings labelInfo, byte[] labelData)
        {
            _labelInfo = labelInfo;
            _labelData = labelData;
        }

        public LabelPrinterSettings LabelInfo { get { return _labelInfo; } }
        public byte[] LabelData { get { return _labelData; } }
    }

    //Класс описина параметров печати этикетки
    [Serializable]
    public class LabelPrinterSettings
    {
        private string _labelFilePath;

        private bool _useShortName;
        private bool _upperMode;
        private bool _ansiCoding;

        public string LabelFilePath { get { return _labelFilePath; } }

        public bool UseShortName { get { return _useShortName; } }
        public bool UpperMode { get { return _upperMode; } }
        public bool AnsiCoding { get { return _ansiCoding; } }

        public LabelPrinterSettings(string labelFilePath, bool useShortName, bool upperMode, bool ansiCoding)
        {
            _labelFilePath = labelFilePath;

            _useShortName = useShortName;
            _upperMode = upperMode;
            _ansiCoding = ansiCoding;
        }
    }
}
