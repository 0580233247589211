/*
 * Serializable, immutable pairing of a manufacturer article with its name.
 */
using System;

namespace DraneRex.Objects
{
    [Serializable]
    public class SmtManufacturer
    {
        private string _article;
        private string _name;

        public SmtManufacturer(string article, string name)
        {
            _article = article;
            _name = name;
        }

        public string Article { get { return _article; } }
        public string Name { get { return _name; } }
    }
}
