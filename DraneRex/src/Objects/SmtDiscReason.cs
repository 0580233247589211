/*
 * Immutable discount reason from the server; Smt_DiscReason holds the same id and text as settable
 * properties.
 */
namespace DraneRex.Objects
{
    /// <summary>
    /// Причина уценки (сервер)
    /// </summary>
    public class SmtDiscReason
    {
        public SmtDiscReason(int id, string reason)
        {
            Id = id;
            Reason = reason;
        }

        public int Id { get; }
        public string Reason { get; }
    }
}
