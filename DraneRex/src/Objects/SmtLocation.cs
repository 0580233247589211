/*
 * Immutable storage location from the server. ParentLoc holds the parent location's number, which
 * lets callers link records into a hierarchy; the constructor only copies its five arguments.
 */
namespace DraneRex.Objects
{
    /// <summary>
    /// Место хранения (сервер): ИД, наименование, класс, тип, родительское место
    /// </summary>
    public class SmtLocation
    {
        public SmtLocation(int iD, string name, int classifId, int locType, int parentLoc)
        {
            ID = iD;
            Name = name;
            ClassifId = classifId;
            LocType = locType;
            ParentLoc = parentLoc;
        }

        public int ID { get; }
        public string Name { get; }
        public int ClassifId { get; }
        public int LocType { get; }
        public int ParentLoc { get; }
    }
}
