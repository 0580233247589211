/*
 * Serializable stock snapshot for an article and sub-article: its show level, its remaining
 * quantity and whether it is in the matrix. All five values come from the constructor. The fields
 * are not readonly, but nothing here assigns them afterwards.
 */
using System;

namespace DraneRex.Objects
{
    [Serializable]
    public class SmtRemain
    {
        private string _article;
        private string _subarticle;
        private decimal _showLevel;
        private decimal _remain;
        private bool _isInMatrix;
        public SmtRemain(string article, string subarticle, decimal showLevel, decimal remain, bool isInMatrix)
        {
            _article = article;
            _subarticle = subarticle;
            _showLevel = showLevel;
            _remain = remain;
            _isInMatrix = isInMatrix;
        }

        public string Article { get { return _article; } }
        public string Subarticle { get { return _subarticle; } }
        public decimal ShowLevel { get { return _showLevel; } }
        public decimal Remain { get { return _remain; } }
        public bool IsInMatrix { get { return _isInMatrix; } }
    }
}
