
/*
 * Mutable measurement unit with a parent unit and a rate to it. ToSmtMeas copies all eleven values
 * into a new SmtMeasurement, passing them by position in property order, so the two must stay
 * aligned.
 */
namespace DraneRex.Objects
{
    public class Smt_Measurement
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Abbrev { get; set; }
        public int Prec { get; set; }
        public bool MesType { get; set; }
        public string UnitName { get; set; }
        public int IdParent { get; set; }
        public decimal RateParent { get; set; }
        public int BaseType { get; set; }
        public string Code { get; set; }
        public string CodeISO { get; set; }

        public SmtMeasurement ToSmtMeas()
        {
            return new SmtMeasurement(Id, Name, Abbrev, Prec, MesType, UnitName, IdParent, RateParent, BaseType, Code, CodeISO);
        }
    }
}
