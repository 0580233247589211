/*
 * Serializable pair linking an article to a date. Both values are fixed by the constructor and
 * have no setters.
 */
using System;

namespace DraneRex.Objects
{
    [Serializable]
    public class SmtPriceDateSet
    {
        private  string _article;
        private  DateTime _date;

        public SmtPriceDateSet(string article, DateTime date)
        {
            _article = article;
            _date = date;
        }

        public string Article { get { return _article; } }
        public DateTime Date { get { return _date; } }
    }
}
