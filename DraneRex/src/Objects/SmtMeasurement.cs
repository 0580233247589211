/*
 * Holds one unit of measure as a serializable value whose eleven fields are assigned once in the
 * constructor and only read afterwards through getter properties. The editable Smt_Measurement
 * builds instances through ToSmtMeas, so changing a unit means building a new object from edited
 * values rather than altering this one.
 */
using System;

namespace DraneRex.Objects
{
    /// <summary>
    /// Единица измерения
    /// </summary>
    [Serializable]
    public class SmtMeasurement
    {
        /// <summary>
        /// Every field is readonly, so each holder of a reference sees the same values for the
        /// object's whole lifetime.
        /// </summary>
        private readonly int _id;
        private readonly string _name;
        private readonly string _abbrev;
        private readonly int _prec;
        private readonly bool _mesType;
        private readonly string _unitName;
        private readonly int _idParent;
        private readonly decimal _rateParent;
        private readonly int _baseType;
        private readonly string _code;
        private readonly string _codeISO;

        /// <summary>
        /// Values are stored as given; nothing checks that IdParent refers to an existing unit or
        /// that RateParent is non-zero.
        /// </summary>
        public SmtMeasurement(int id, string name, string abbrev, int prec, bool mesType, string unitName, int idParent, decimal rateParent, int baseType, string code, string codeISO)
        {
            _id = id;
            _name = name;
            _abbrev = abbrev;
            _prec = prec;
            _mesType = mesType;
            _unitName = unitName;
            _idParent = idParent;
            _rateParent = rateParent;
            _baseType = baseType;
            _code = code;
            _codeISO = codeISO;
        }
        /// <summary>
        /// Getters only, with no setters or other writers, so the constructor is the single place
        /// where values enter.
        /// </summary>
        public int Id { get { return _id; } }
        public string Name { get { return _name; } }
        public string Abbrev { get { return _abbrev; } }
        public int Prec { get { return _prec; } }
        public bool MesType { get { return _mesType; } }
        public string UnitName { get { return _unitName; } }
        public int IdParent { get { return _idParent; } }
        public decimal RateParent { get { return _rateParent; } }
        public int BaseType { get { return _baseType; } }
        public string Code { get { return _code; } }
        public string CodeISO { get { return _codeISO; } }
    }
}
