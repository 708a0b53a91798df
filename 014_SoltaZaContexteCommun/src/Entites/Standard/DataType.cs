namespace SoltaZa.Entites.Standard
{
	/// <summary>
	/// Type de donnée DSN (table DATA_TYPE), identifié par son nom.
	/// </summary>
	public class DataType
	{
		public long Id { get; set; }
		public string Nom { get; set; }
		public string Format { get; set; }
	}
}
