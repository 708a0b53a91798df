namespace SoltaZa.Entites.Standard
{
	/// <summary>
	/// Valeur autorisée d'une liste DSN (table LISTE_DSN), pour un type de donnée et une phase.
	/// </summary>
	public class ListeDsn
	{
		public long Id { get; set; }
		public string Lib { get; set; }
		public string Datatype { get; set; }
		public string Valeur { get; set; }
		public int Phase { get; set; }
	}
}
