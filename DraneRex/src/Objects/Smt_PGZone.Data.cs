namespace DraneRex.Objects
{
	/// <summary>
	/// Поля зоны планограммы, в которой стоит товар (строка запроса MainModel.GetZones; вид - Smt_PGZone в SmtDoc.cs).
	/// </summary>
	public partial class Smt_PGZone
	{
		private bool _isSelected;

		public string Classif { get; set; }
		public string Article { get; set; }
		public int IdClass { get; set; }
		public int UnitId { get; set; }
		public string UnitName { get; set; }
		public int ShelfID { get; set; }
		public int TypeId { get; set; }
		public decimal PosX { get; set; }
		public decimal PosY { get; set; }
		public decimal DimX { get; set; }
		public decimal DimY { get; set; }
	}
}
