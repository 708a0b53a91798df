using BRIDATO.DiaClient.Gestion;

namespace BRIDATO.DiaClient.Metier.Objet
{
	/// <summary>
	/// Objet contenant les données de facturation d'un adhérent
	/// </summary>
	public class BRIDATOObjetAdresseFacturation : BRIDATOObjetDia
	{
		/// <summary>
		/// Nom de l'adhérent
		/// </summary>
		public string Nom;

		/// <summary>
		/// Adresse 1 du siège
		/// </summary>
		public string Adresse1;

		/// <summary>
		/// Adresse 2 du siège
		/// </summary>
		public string Adresse2;

		/// <summary>
		/// Adresse 3 du siège
		/// </summary>
		public string Adresse3;

		/// <summary>
		/// Code postal du siège
		/// </summary>
		public string CodePostal;

		/// <summary>
		/// Ville du siège
		/// </summary>
		public string Ville;

		/// <summary>
		/// Pays du siège
		/// </summary>
		public string CodePays;

		/// <summary>
		/// Numéro de TVA intracommunautaire
		/// </summary>
		public string NumeroTVAIntracom;

		/// <summary>
		/// Titre auquel est lié l'adhérent
		/// </summary>
		public BRIDATOEnrTitre Titre;
	}
}
