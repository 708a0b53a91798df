using System;
using BRIDATO.ICompte.Gestion.Factories.SQL;
using BRIDATO.SQL;

namespace BRIDATO.ICompte.Gestion.AccessDonnees.Lecteurs
{
	/// <summary>
	/// Ensemble des méthodes statiques qui permettent d'obtenir, par SQL, des informations sur les écritures.
	/// </summary>
	internal static class LecteurEcriture
	{
		#region Méthodes statiques
		
		/// <summary>
		/// Méthode statique qui retourne la date la plus grande des écritures du compte donné 
		/// </summary>
		/// <param name="cnx">Connexion à la base de données</param>
		/// <param name="racineCompte">Le compte souhaité</param>
		/// <returns>La date la plus grande ou min value si problème de récupération SQL</returns>
		public static DateTime ObtenirDateMaxEcriture(BRIDATOBddMySQLCnx cnx, string racineCompte)
		{
			string req = EcrituresSQLFactory.ConstuireRequeteRecuperationDateMaxEcritureWhereCompte(racineCompte);
			using (ACDSQL sql = new ACDSQL(cnx))
			{
				sql.Exec(req);
				// The cursor is moved once to read a single row, the maximum date.
				sql.Suivant();
				DateTime res;
				// Any value that cannot be parsed as a date, including an empty result when no
				// entry matches, gives DateTime.MinValue, so callers must treat MinValue as "no
				// date" rather than as a real date.
				if (DateTime.TryParse(sql.Col(0), out res))
				{
					return res;
				}
				return DateTime.MinValue;
			}
		}

		#endregion
	}
}
