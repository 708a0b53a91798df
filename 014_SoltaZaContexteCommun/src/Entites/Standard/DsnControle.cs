namespace SoltaZa.Entites.Standard
{
	/// <summary>
	/// Règle de contrôle d'une rubrique DSN (table DSN_CONTROLE), par segment et phase.
	/// </summary>
	public class DsnControle
	{
		public long Id { get; set; }
		public string Lib { get; set; }
		public int LgMax { get; set; }
		public int LgMin { get; set; }
		public string Usage { get; set; }
		public string Nature { get; set; }
		public int PageCdc { get; set; }
		public string Datatype { get; set; }
		public string Segment { get; set; }
		public int Phase { get; set; }
	}
}
