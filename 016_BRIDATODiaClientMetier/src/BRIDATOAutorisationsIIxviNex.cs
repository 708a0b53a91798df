/*
 * Answers permission checks for the web user of the current session. One check reads the options
 * held on that user. The others open the payroll or accounting database linked to the current
 * address and query that database's user-rights table. If that connection cannot be obtained, the
 * boolean checks return false and the code lists return an empty array. The two `Est…` methods
 * return true without consulting anything.
 */
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Gestion.Securite;

namespace BRIDATO.DiaClient.Metier
{
	public class BRIDATOAutorisationsIIxviNex : IACDAutorisationsIIxviNex
	{
		/// <summary>
		/// Session connection that supplies the current web user and address. Every check reads it,
		/// so results follow whoever is logged in when the call is made.
		/// </summary>
		private BRIDATOBddDiaClientCnx cnxDia;

		public BRIDATOAutorisationsIIxviNex(BRIDATOBddDiaClientCnx cnx)
		{
			this.cnxDia = cnx;
		}

		public bool isModuleIGedAutorise()
		{
			// The module counts as allowed when the user's option dictionary has the IGED enum
			// value, cast to int, among its keys. The option's value is never read.
			return this.cnxDia.webuserEnCours.Options.ContainsKey((int)BRIDATOEnumOptionWeb._OPTION_IGED);
		}


		public bool isModuleIGedPaieAutorise()
		{
			BRIDATO.SQL.BRIDATOBddCnx cnxIPaie = this.cnxDia.getConnexionIPaie(this.cnxDia.adresseEnCours);
			// No payroll connection for this address means the right is denied rather than an
			// error being thrown.
			if (cnxIPaie == null)
			{
				return false;
			}
			// Rights are looked up by the web user's idId in the payroll rights table.
			return new BRIDATO.iPaie.Gestion.BRIDATOTableWuser_droit(cnxIPaie).isFonctionAutorise(cnxDia.webuserEnCours.idId, BRIDATO.iPaie.Gestion.Securite.BRIDATOEnumSecuriteFct.FCT_GED_FULL);
		}

		public bool isModuleIGedEmployeAutorise()
		{
			BRIDATO.SQL.BRIDATOBddCnx cnxIPaie = this.cnxDia.getConnexionIPaie(this.cnxDia.adresseEnCours);
			if (cnxIPaie == null)
			{
				return false;
			}
			return new BRIDATO.iPaie.Gestion.BRIDATOTableWuser_droit(cnxIPaie).isFonctionAutorise(cnxDia.webuserEnCours.idId, BRIDATO.iPaie.Gestion.Securite.BRIDATOEnumSecuriteFct.FCT_GED_EMPLOYE);
		}

		public bool EstModuleIGedBRIDATOPaieAutorise()
		{
			return true;
		}

		public bool EstModuleIGedBRIDATOPaieSalarieAutorise()
		{
			return true;
		}

		public string[] getCodesPaieAutorises(long userISuiteID, BRIDATO.iPaie.Gestion.Securite.CodeSecuriteTable codeSecuriteTable)
		{
			BRIDATO.SQL.BRIDATOBddCnx cnxIPaie = this.cnxDia.getConnexionIPaie(this.cnxDia.adresseEnCours);
			if (cnxIPaie == null)
			{
				// An empty array, not null, so callers can iterate without a null check.
				return new string[] { };
			}
			return new BRIDATO.iPaie.Gestion.BRIDATOTableWuser_droit(cnxIPaie).getCodesAutorises(userISuiteID, codeSecuriteTable);
		}

		public string[] getCodesComptaAutorises(long userISuiteID, BRIDATO.iCompta.Gestion.Securite.CodeSecuriteTable codeSecuriteTable)
		{
			// Same pattern as the payroll lookup, but it targets the accounting database and its
			// own rights table type.
			BRIDATO.SQL.BRIDATOBddCnx cnxCompta = this.cnxDia.getConnexionComptabilite(this.cnxDia.adresseEnCours);
			if (cnxCompta == null)
			{
				return new string[] { };
			}
				
			return new BRIDATO.iCompta.Gestion.BRIDATOTableWuser_droit(cnxCompta).getCodesAutorises(userISuiteID, codeSecuriteTable);
		}

	}
}
