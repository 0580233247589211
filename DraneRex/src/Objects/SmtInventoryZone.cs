/*
 * Immutable inventory zone of a planogram as the server sends it: a numeric id and its display
 * name.
 */
namespace DraneRex.Objects
{
    /// <summary>
    /// Зона инвентаризации планограммы (сервер)
    /// </summary>
    public class SmtInventoryZone
    {
        public SmtInventoryZone(int zoneID, string zoneName)
        {
            ZoneID = zoneID;
            ZoneName = zoneName;
        }

        public int ZoneID { get; }
        public string ZoneName { get; }
    }
}
