namespace DraneRex.Objects
{
    /// <summary>
    /// Группа классификатора товаров или номенклатуры (сервер)
    /// </summary>
    public class SmtCardClassRecord
    {
        public SmtCardClassRecord(int iD, string tree, string name)
        {
            ID = iD;
            Tree = tree;
            Name = name;
        }

        public int ID { get; }
        public string Tree { get; }
        public string Name { get; }
    }
}
