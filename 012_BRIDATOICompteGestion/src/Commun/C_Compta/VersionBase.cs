using System;
using BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta;

namespace BRIDATO.ICompte.Gestion.Commun.C_Compta
{
	/// <summary>
	/// Holds the number of the current version of the database schema.
	/// </summary>
	public class VersionBase
	{
		/// <summary>
        /// Version de la base de données actuelle.
        /// </summary>
        public const int CurrentVersion = 1;
	}
}
