/*
 * Serializable record of a PK document with its header values, package dimensions and weights, its
 * specification rows and its mark rows. All header values arrive through one constructor and are
 * read-only afterwards. Specification and Mark have setters, so rows can be attached or replaced
 * after construction. GetDoc turns a record into an Smt_DocPK display object that carries only the
 * identity, state, date and location fields.
 */
using System;

namespace DraneRex.Objects
{
    [Serializable]
    public class SmtDocPK
    {
        /// <summary>
        /// Stores each argument unchecked in the field of the same name. The two arrays are
        /// reference types and are stored by reference, so later changes to their elements by the
        /// caller show through the getters.
        /// </summary>
        public SmtDocPK(string id, DateTime createDat, int docState, int location, string locationName, string commentary, decimal length, decimal width, decimal height, int idMeasDim, decimal weight, int idMeasWeight, decimal grossWeight, decimal grossForFilter, int locationFirstDestTo, string locationFirstDestToName, SmtSpecPK[] specification, SmtSpecTobaccoPK[] mark)
        {
            _id = id;
            _createDat = createDat;
            _docState = docState;
            _location = location;
            _locationName = locationName;
            _commentary = commentary;
            _length = length;
            _width = width;
            _height = height;
            _idMeasDim = idMeasDim;
            _weight = weight;
            _idMeasWeight = idMeasWeight;
            _grossWeight = grossWeight;
            _grossForFilter = grossForFilter;
            _locationFirstDestTo = locationFirstDestTo;
            _locationFirstDestToName = locationFirstDestToName;
            _specification = specification;
            _mark = mark;
        }
        public string ID { get { return _id; } }
        public DateTime CreateDat { get { return _createDat; } }
        public int DocState { get { return _docState; } }
        public int Location { get { return _location; } }
        public string LocationName { get { return _locationName; } }
        public string Commentary { get { return _commentary; } }
        public decimal Length { get { return _length; } }
        public decimal Width { get { return _width; } }
        public decimal Height { get { return _height; } }
        public int IdMeasDim { get { return _idMeasDim; } }
        public decimal Weight { get { return _weight; } }
        public int IdMeasWeight { get { return _idMeasWeight; } }
        public decimal GrossWeight { get { return _grossWeight; } }
        public decimal GrossForFilter { get { return _grossForFilter; } }
        public int LocationFirstDestTo { get { return _locationFirstDestTo; } }
        public string LocationFirstDestToName { get { return _locationFirstDestToName; } }
        /// <summary>
        /// Reading returns the stored array itself, not a copy, so changing one of its elements
        /// changes it for every holder of this record.
        /// </summary>
        public SmtSpecPK[] Specification { get { return _specification; } set { _specification = value; } }
        public SmtSpecTobaccoPK[] Mark { get { return _mark; } set { _mark = value; } }

        /// <summary>
        /// Builds the list-level view: DocType is always "PK", CreatedAt comes from CreateDat, and
        /// commentary, dimensions, weights and both row arrays are left out. Because it is static
        /// and reads docPK directly, a null argument throws NullReferenceException on the first
        /// property read.
        /// </summary>
        public static Smt_DocPK GetDoc(SmtDocPK docPK)
        {
            return new Smt_DocPK
            {
                ID = docPK.ID,
                DocType = "PK",
                DocState = docPK.DocState,
                CreatedAt = docPK.CreateDat,
                Location = docPK.Location,
                LocationName = docPK.LocationName,
                LocationFirstDestTo = docPK.LocationFirstDestTo,
                LocationFirstDestToName = docPK.LocationFirstDestToName
            };
        }
        #region privates fields
        /// <summary>
        /// These fields are not readonly, but inside this class only the constructor and the two
        /// array setters assign them.
        /// </summary>
        private  string _id;
        private  DateTime _createDat;
        private  int _docState;
        private  int _location;
        private string _locationName;
        private  string _commentary;
        private  decimal _length;
        private  decimal _width;
        private  decimal _height;
        private  int _idMeasDim;
        private  decimal _weight;
        private  int _idMeasWeight;
        private  decimal _grossWeight;
        private  decimal _grossForFilter;
        private  int _locationFirstDestTo;
        private string _locationFirstDestToName;
        private  SmtSpecPK[] _specification;
        private  SmtSpecTobaccoPK[] _mark;
        #endregion
    }
}
