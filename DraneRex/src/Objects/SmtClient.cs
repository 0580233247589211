/*
 * Immutable client record from the server that holds only an id and a name, both set by the
 * constructor.
 */
namespace DraneRex.Objects
{
    /// <summary>
    /// Клиент (сервер)
    /// </summary>
    public class SmtClient
    {
        public SmtClient(int iD, string name)
        {
            ID = iD;
            Name = name;
        }

        public int ID { get; }
        public string Name { get; }
    }
}
