/*
 * Mutable client with a settable id and name; SmtClient is the read-only form from the server.
 */
namespace DraneRex.Objects
{
    /// <summary>
    /// Клиент
    /// </summary>
    public class Smt_Client
    {
        public int ID { get; set; }
        public string Name { get; set; }
    }
}
