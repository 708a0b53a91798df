using System.IO;

namespace BRIDATO.DiaClient.Metier.Objet
{
	/// <summary>
	/// Objet temporaire permettant de stocker un document et ses pages découpées.
	/// </summary>
	public class BRIDATOObjetDocumentDecoupe
	{
		/// <summary>
		/// Plain holder: every field is public and starts null or false.
		/// </summary>
		public int[] Pages;
		public FileInfo Fichier;
		public string Nom;
		public bool Remplacer;
	}
}
