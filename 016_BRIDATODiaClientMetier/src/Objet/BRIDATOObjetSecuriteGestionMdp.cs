using System;
using System.Collections.Generic;

namespace BRIDATO.DiaClient.Metier.Objet
{
	/// <summary>
	/// Each rule holds only a label and an on/off flag; lengths and counts are not stored here.
	/// _historique pairs a date with a string and is visible only inside this assembly.
	/// </summary>
	public class BRIDATOObjetSecuriteGestionMdp : BRIDATOObjetDia
	{
		/// <summary>
		/// Mot de passe obligatoire
		/// </summary>
        public BRIDATOObjetSecuriteMdp Obligatoire;

		/// <summary>
		/// Obligatoire + Avoir une certaine longueur
		/// </summary>
        public BRIDATOObjetSecuriteMdp LongueurMinimale;

		/// <summary>
		/// Obligatoire + Contenir une certaine quantité de caractères alphabétiques
		/// </summary>
        public BRIDATOObjetSecuriteMdp CaractAlphabetiques;

		/// <summary>
		/// Obligatoire + Contenir une certaine quantité de caractères numériques
		/// </summary>
        public BRIDATOObjetSecuriteMdp CaractNumeriques;

		/// <summary>
		/// Obligatoire + Contenir une certaine quantité de caractères spéciaux
		/// </summary>
        public BRIDATOObjetSecuriteMdp CaractSpeciaux;

		/// <summary>
		/// Obligatoire + Historique, impossibilité d'utiliser les X derniers mots de passe choisis
		/// </summary>
		public BRIDATOObjetSecuriteMdp Historique;

		/// <summary>
		/// Historique des mots de passe de l'utilisateur
		/// </summary>
		internal List<Tuple<DateTime, string>> _historique;
    }
}
