namespace SoltaZa.Entites.Standard
{
	/// <summary>
	/// Code type de personnel DSN (table CODE_TYPE_PERS), identifié par son code.
	/// </summary>
	public class CodeTypePers
	{
		public long Id { get; set; }
		public string Code { get; set; }
		public string Libelle { get; set; }
		public string Format { get; set; }
	}
}
