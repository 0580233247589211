namespace DraneRex.Objects
{
    /// <summary>
    /// Поиск документов на сервере: часть номера, клиент, группа, место хранения, тип, состояния
    /// </summary>
    public class SmtDocFindFilter
    {
        public SmtDocFindFilter(string docIDPart, int clientID, int buGroupID, int locID, string docType, int[] states)
        {
            DocIDPart = docIDPart;
            ClientID = clientID;
            BuGroupID = buGroupID;
            LocID = locID;
            DocType = docType;
            States = states;
        }

        public string DocIDPart { get; }
        public int ClientID { get; }
        public int BuGroupID { get; }
        public int LocID { get; }
        public string DocType { get; }
        public int[] States { get; }
    }
}
