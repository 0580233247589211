/*
 * An immutable pair of staff ID and name, both set once by the constructor.
 */
namespace DraneRex
{
    /// <summary>
    /// Сотрудник (сервер)
    /// </summary>
    public class SmtStaff
    {
        public SmtStaff(int iD, string name)
        {
            ID = iD;
            Name = name;
        }

        public int ID { get; }
        public string Name { get; }
    }
}
