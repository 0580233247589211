/*
 * Immutable product zone from the server. It has the same shape as SmtInventoryZone, but its
 * property is spelled ZoneId rather than ZoneID.
 */
namespace DraneRex.Objects
{
    /// <summary>
    /// Зона товара (сервер)
    /// </summary>
    public class SmtProductZone
    {
        public SmtProductZone(int zoneId, string zoneName)
        {
            ZoneId = zoneId;
            ZoneName = zoneName;
        }

        public int ZoneId { get; }
        public string ZoneName { get; }
    }
}
