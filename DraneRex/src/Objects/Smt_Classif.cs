namespace DraneRex.Objects
{
    /// <summary>
    /// Группа классификатора (STCardClass, STCardMatrixClass)
    /// </summary>
    public class Smt_Classif
    {
        public int ID { get; set; }
        public string Tree { get; set; }
        public string Name { get; set; }
    }
}
