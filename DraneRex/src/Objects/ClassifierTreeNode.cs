using System.Linq;

namespace DraneRex.Objects
{
    /// <summary>
    /// Группа классификатора, выбранная основанием сессии
    /// </summary>
    public class ClassifierTreeNode
    {
        public int ID { get; set; }

        /// <summary>
        /// Код группы для сортировки: числовые уровни дополняются нулями ("1.10." - "0000000001.0000000010.")
        /// </summary>
        public static string NormalizeTree(string tree)
        {
            if (string.IsNullOrEmpty(tree))
                return string.Empty;
            return string.Join(".", tree.Split('.').Select(level => level.Length > 0 && level.All(char.IsDigit) ? level.PadLeft(10, '0') : level));
        }
    }
}
