/*
 * Mutable pair of a path and its IsSended flag.
 */
namespace DraneRex.Objects
{
    public class Smt_Insertions
    {
        public string Path { get; set; }
        public bool IsSended { get; set; }
    }
}
