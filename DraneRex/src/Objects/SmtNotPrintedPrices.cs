/*
 * Serializable, immutable result holding an int array of items that were not printed and an error
 * message.
 */
using System;

namespace DraneRex.Objects
{
    [Serializable]
    public class SmtNotPrintedPrices
    {
        /// <summary>
        /// Stored as passed, so later changes to the caller's array stay visible.
        /// </summary>
        private int[] _notPrinted;
        private string _errorMess;

        public SmtNotPrintedPrices(int[] notPrinted, string errorMess)
        {
            _notPrinted = notPrinted;
            _errorMess = errorMess;
        }

        public int[] NotPrinted { get { return _notPrinted; } }
        public string ErrorMess { get { return _errorMess; } }
    }
}
