/*
 * Wraps access to user rights and to the list of functions, using the connection inherited from
 * the base class. Each method builds a new table object on that connection and forwards the call
 * to it. getWuser_droit keeps only the first record found for a security table, code and user, and
 * returns null when there is none.
 */
using BRIDATO.SQL;
using BRIDATO.Util;
using BRIDATO.iCompta.Gestion;

namespace BRIDATO.iCompta.Metier
{
	public class BRIDATOMetierWuserDroit : BRIDATO.iCompta.Metier.BRIDATOMetierCompta
	{

		public BRIDATOMetierWuserDroit(BRIDATO.DiaClient.Metier.BRIDATOBddDiaClientCnx _cnx) : base(_cnx)
		{ }

		public BRIDATOEnrWuser_droit getWuser_droit(BRIDATO.iCompta.Gestion.Securite.CodeSecuriteTable codeSecuriteTable, string sCode, long userISuiteID)
		{
			BRIDATO.iCompta.Gestion.BRIDATOEnrWuser_droit[] recup_droits = new BRIDATO.iCompta.Gestion.BRIDATOTableWuser_droit(cnx).getWuser_droits(codeSecuriteTable, sCode, userISuiteID);
			if (recup_droits.Length > 0)
			{
				return recup_droits[0];
			}
			else
			{
				return null;
			}
		}

		public BRIDATOEnrWuser_droit addWuser_droit(BRIDATOEnrWuser_droit enr)
		{
		  return new BRIDATO.iCompta.Gestion.BRIDATOTableWuser_droit(cnx).SauvegardeEnregistrement(enr);
		}

		public bool delWuser_droit(BRIDATOEnrWuser_droit enr)
		{
			return new BRIDATO.iCompta.Gestion.BRIDATOTableWuser_droit(cnx).DeleteEnregistrement(enr); ;
		}

		public BRIDATO.iCompta.Gestion.BRIDATOEnrFonction[] recupDroitFonctionnel()
		{
			return new BRIDATO.iCompta.Gestion.BRIDATOTableFonction(cnx).enregistrements;
		}

	}

}
