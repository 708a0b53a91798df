namespace BRIDATO.DiaClient.Metier
{
	/// <summary>
	/// Classe de retour des ws sur la signature électronique
	/// </summary>
	public class BRIDATORetourSignature
	{
		/// <summary>
		/// nom du fichier à signé
		/// </summary>
		public string nomFichier { get; set; }

		/// <summary>
		/// erreur du ws
		/// </summary>
		public string erreur { get; set; }

		/// <summary>
		/// url position tampon
		/// </summary>
		public string urlPositionTampon { get; set; }

		/// <summary>
		/// constructeur de l'objet BRIDATORetourSignature
		/// </summary>
		/// <param name="nomFichier">nom du fichier à signé</param>
		/// <param name="urlServiceApi">url web service api</param>
		/// <param name="transactionId">iTransactionId de la requête envoyer</param>
		public BRIDATORetourSignature(string nomFichier, string urlServiceApi, string transactionId)
		{
			this.nomFichier = nomFichier;
			// The error starts empty rather than null, so callers can test it with
			// string.IsNullOrEmpty or compare it to an empty string.
			this.erreur = string.Empty;
			// The API URL is used as given, so a trailing slash on it would produce a double slash
			// before "extranet".
			this.urlPositionTampon = $"{urlServiceApi}/extranet/positioning/{transactionId}/reset";
		}



	}

}
