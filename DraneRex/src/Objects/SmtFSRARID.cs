namespace DraneRex.Objects
{
    /// <summary>
    /// Идентификатор организации в ФСРАР (сервер)
    /// </summary>
    public class SmtFSRARID
    {
        public SmtFSRARID(string fSRARID)
        {
            FSRARID = fSRARID;
        }

        public string FSRARID { get; }
    }
}
