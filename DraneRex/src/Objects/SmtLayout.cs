/*
 * Serializable pair of an article and its description. Both are set once in the constructor, with
 * no checks, and read through getters only.
 */
using System;

namespace DraneRex.Objects
{
    [Serializable]
    public class SmtLayout
    {
        private  string _article;
        private  string _description;
        public SmtLayout(string article, string description)
        {
            _article = article;
            _description = description;
        }

        public string Article { get { return _article; } }
        public string Description { get { return _description; } }
    }
}
