/*
 * Reads a planogram from the SQLite database at the main model's DB path and turns the query rows
 * into planogram objects. The constructor reads the sizes from the first STPlanogramma row and,
 * only if that row exists, all units; otherwise PgData stays null. GetUnitData reads one unit and,
 * if it is found, its shelves and its zones joined to their classifier names. Each query opens and
 * disposes its own connection. The nested classes are the row shapes whose property names match
 * the selected columns.
 */
using System;
using System.Collections.Generic;
using DraneRex.Core;
using DraneRex.Objects;


namespace DraneRex.Controls
{
    public class PGPaintModel
    {
        private MainModel _model;
        /// <summary>
        /// Null when STPlanogramma has no rows; PGPaint then draws nothing.
        /// </summary>
        private readonly SmtPlanogrammaInfo _pgData;

        public SmtPlanogrammaInfo PgData => _pgData;

        public PGPaintModel(MainModel model)
        {
            _model = model;
            if (GetPlanogrammaInfo(out decimal dimX, out decimal dimY))
            {
                var units = GetPlanogrammaUnits();
                _pgData = new SmtPlanogrammaInfo(dimX, dimY, units);
            }
        }

        /// <summary>
        /// Returns true with the first row's sizes and ignores any further rows. With no rows it
        /// returns false, and both sizes are zero.
        /// </summary>
        public bool GetPlanogrammaInfo(out decimal dimX, out decimal dimY)
        {
            using (var conn = new SQLiteConn(_model.DB.DBPath))
            {
                // These are set before the query so that both out values are assigned on the false
                // path too.
                dimX = 0;
                dimY = 0;
                var lstDim = conn.Query<PGDim>("SELECT DimX, DimY FROM STPlanogramma");
                if (lstDim != null && lstDim.Count > 0)
                {
                    dimX = lstDim[0].DimX;
                    dimY = lstDim[0].DimY;
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Returns null, not an empty array, when the table has no rows, so callers must check for
        /// null before iterating. Units keep the order the query returns.
        /// </summary>
        public SmtPlanogrammaUnit1[] GetPlanogrammaUnits()
        {
            using (var conn = new SQLiteConn(_model.DB.DBPath))
            {
                SmtPlanogrammaUnit1[] units = null;
                var lstUnits = conn.Query<PGUnit>("SELECT Id, TypeId, DimX, DimY, PosX, PosY, Rotation, TypeName, Title FROM STPlanogrammaUnits");
                if (lstUnits != null && lstUnits.Count > 0)
                {
                    units = new SmtPlanogrammaUnit1[lstUnits.Count];
                    for (int i = 0; i < lstUnits.Count; i++)
                    {
                        units[i] = new SmtPlanogrammaUnit1(
                            lstUnits[i].Id,
                            lstUnits[i].TypeId,
                            lstUnits[i].TypeName,
                            lstUnits[i].DimX, 
                            lstUnits[i].DimY,
                            lstUnits[i].PosX, 
                            lstUnits[i].PosY, 
                            lstUnits[i].Rotation, 
                            lstUnits[i].Title);
                    }
                }
                return units;
            }
        }

        /// <summary>
        /// Forwards to the main model; unlike the private GetZones(int) overload, it works from an
        /// article.
        /// </summary>
        public List<Smt_PGZone> GetZones(string article)
        {
            return _model.GetZones(article);
        }

        /// <summary>
        /// Returns null when no row has this Id; if several rows match, the first is used.
        /// </summary>
        private SmtPlanogrammaUnit1 GetUnit(int unitID)
        {
            using (var conn = new SQLiteConn(_model.DB.DBPath))
            {
                SmtPlanogrammaUnit1 unit = null;
                var lstUnits = conn.Query<PGUnit>("SELECT Id, TypeId, DimX, DimY, PosX, PosY, Rotation, TypeName, Title FROM STPlanogrammaUnits where Id = ?", unitID);
                if (lstUnits != null && lstUnits.Count > 0)
                {
                    return new SmtPlanogrammaUnit1(
                            lstUnits[0].Id,
                            lstUnits[0].TypeId,
                            lstUnits[0].TypeName,
                            lstUnits[0].DimX,
                            lstUnits[0].DimY,
                            lstUnits[0].PosX,
                            lstUnits[0].PosY,
                            lstUnits[0].Rotation,
                            lstUnits[0].Title);
                }
                return unit;
            }
        }

        /// <summary>
        /// Always returns a list, which is empty when the unit has no shelves.
        /// </summary>
        private List<SmtPlanogrammaUnitShelf> GetShelfs(int unitID)
        {
            using (var conn = new SQLiteConn(_model.DB.DBPath))
            {
                List<SmtPlanogrammaUnitShelf> shelfs = new List<SmtPlanogrammaUnitShelf>();
                var lstShelfs = conn.Query<PGShelf>("SELECT ShelfId, Height, Depth from STPlanogrammaShelfs where UnitId = ?", unitID);
                if (lstShelfs != null && lstShelfs.Count > 0)
                {
                    foreach (var row in lstShelfs)
                    {
                        shelfs.Add(new SmtPlanogrammaUnitShelf(unitID, row.ShelfId, row.Height, row.Depth));
                    }
                }
                return shelfs;
            }
        }

        private List<SmtPlanogrammaZone> GetZones(int unitID)
        {
            using (var conn = new SQLiteConn(_model.DB.DBPath))
            {
                List<SmtPlanogrammaZone> zones = new List<SmtPlanogrammaZone>();
                // The comma join keeps only zones whose idClass matches a row in STCardClass.
                // Zones without a classifier row are left out.
                var lstZones = conn.Query<PGZone>("SELECT Z.ShelfId, Z.DimX, Z.DimY, Z.PosX, Z.PosY, Z.Layers, Z.IdClass, Z.Article, Z.Quantity, Z.PackId, Z.PackName, Z.PackQuantity, C.Name as Classif from STPlanogrammaZones Z, STCardClass C  where Z.idClass = C.Id and Z.UnitId = ?", unitID);
                if (lstZones != null && lstZones.Count > 0)
                {
                    foreach (var row in lstZones)
                    {
                        // Pack id and pack quantity are passed as parsed nullable values, not as
                        // the raw text columns.
                        var zone = new SmtPlanogrammaZone(unitID, row.ShelfId, row.IdClass, row.Article, row.Quantity, row.DimX, row.DimY, row.PosX, row.PosY, row.Layers, 
                                                            row.PackIdVal, row.PackName, row.PackQuantityVal);
                        zone.Classif = row.Classif;
                        zones.Add(zone);
                    }
                }
                return zones;
            }
        }

        /// <summary>
        /// If the unit is not found, both shelfs and zones are null. If it is found, both are
        /// lists, possibly empty.
        /// </summary>
        public void GetUnitData(int unitID, out SmtPlanogrammaUnit1 unit, out List<SmtPlanogrammaUnitShelf> shelfs, out List<SmtPlanogrammaZone> zones)
        {
            unit = GetUnit(unitID);
            shelfs = null; zones = null;
            if (unit != null)
            {
                shelfs = GetShelfs(unitID);
                zones = GetZones(unitID);
            }
        }

        #region PGDim

        class PGDim
        {
            public decimal DimX { get; set; }
            public decimal DimY { get; set; }
        }

        #endregion

        #region PGUnit
        class PGUnit
        {
            public int Id { get; set; }
            public int TypeId { get; set; }
            public string TypeName { get; set; }
            public decimal DimX { get; set; }
            public decimal DimY { get; set; }
            public decimal PosX { get; set; }
            public decimal PosY { get; set; }
            public int Rotation { get; set; }
            public string Title { get; set; }
        }

        #endregion

        #region Shelf
        class PGShelf
        {
            public int UnitId { get; set; }
            public int ShelfId { get; set; }
            public decimal Height { get; set; }
            public decimal Depth { get; set; }
        }
        #endregion

        #region Zone
        class PGZone
        {
            public int UnitId { get; set; }
            public int ShelfId { get; set; }
            public int IdClass { get; set; }
            public string Article { get; set; }
            public decimal Quantity { get; set; }
            public decimal DimX { get; set; }
            public decimal DimY { get; set; }
            public decimal PosX { get; set; }
            public decimal PosY { get; set; }
            public int Layers { get; set; }
            public string PackId { get; set; }
            public string PackName { get; set; }
            public string PackQuantity { get; set; }
            public string Classif { get; set; }

            /// <summary>
            /// Null or empty text gives null. Other text is parsed by Convert.ToInt32, which throws
            /// a FormatException on non-numeric text.
            /// </summary>
            public int? PackIdVal
            {
                get
                {
                    if (string.IsNullOrEmpty(PackId))
                        return null;
                    return Convert.ToInt32(PackId);
                }
            }
            /// <summary>
            /// Parsed by Convert.ToDecimal with the current culture, so "12.5" reads as 12.5 only
            /// where the decimal separator is a point. Null or empty text gives null.
            /// </summary>
            public decimal? PackQuantityVal
            {
                get
                {
                    if (string.IsNullOrEmpty(PackQuantity))
                        return null;
                    return Convert.ToDecimal(PackQuantity);
                }
            }
        }
        #endregion


    }
}
