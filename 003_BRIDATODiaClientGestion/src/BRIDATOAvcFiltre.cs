/*
 * Two serializable filter classes hold search criteria, one for production rows and one for
 * follow-up logs. Each turns the fields it reads into a SQL condition through a BRIDATOChaineSQL
 * built on the caller's connection. BRIDATOAvcFiltre yields only " AND …" clauses, to be appended
 * after another condition. BRIDATOAvcSuiviFiltre yields a complete condition starting from "1".
 * Fields left null, empty or at their default add nothing.
 */
using System;
using BRIDATO.SQL;
using BRIDATO.Util;

namespace BRIDATO.DiaClient.Gestion
{
	[Serializable]
	public class BRIDATOAvcFiltre
	{
		public DateTime debut;
		public DateTime fin;
		public long[] tabadrid;
		public string codeFamille;
		public string codeProd;
		public DateTime limiteObligAFaire;
		public bool masqueLignesVides;
        public BRIDATOEnumAvcTypeProduction type;

		/// <summary>
		/// Only codeFamille, codeProd and limiteObligAFaire are read here. With none set the result
		/// is an empty string, and it has no leading condition, so it only works appended to one,
		/// as recupValeursPeriodesDossiers does.
		/// </summary>
		internal string getConditionSQL(BRIDATOBddCnx cnx)
		{
			BRIDATOChaineSQL outilSQL = new BRIDATOChaineSQL(cnx);
			string answer = "";

			if (!string.IsNullOrEmpty(codeFamille))
				answer += " AND " + outilSQL.construitConditionEgal(codeFamille, "AVCPRODUCTIONFAMILLE.AVCPRODFAM_CODE");
			if (!string.IsNullOrEmpty(codeProd))
				answer += " AND " + outilSQL.construitConditionEgal(codeProd, "AVCPRODUCTION.AVCPROD_CODE");
			// Only whether the limit date is set matters, not its value. Once set, it adds three
			// fixed tests: family subtype "2", and empty realisation and validation dates.
			if (limiteObligAFaire != DateTime.MinValue)
				answer += " AND " + outilSQL.construitConditionEgal("2", "AVCPRODUCTIONFAMILLE.AVCPRODFAM_I_STYPE")
					+ " AND " + outilSQL.construitConditionEgal("", "AVCPRODUCTIONADR.AVCPRODADR_DATE_REAL")
					+ " AND " + outilSQL.construitConditionEgal("", "AVCPRODUCTIONADR.AVCPRODADR_DATE_VALID");
			return answer;
		}

        public BRIDATOAvcFiltre()
        {
        }
    }

	[Serializable]
	public class BRIDATOAvcSuiviFiltre
	{
		public long iAdrId;
		public string Nic;
		public string idInfent;
		public BRIDATOEnumAvcTypeSuivi? TypeSuivi;
		public BRIDATOEnumAvcEtatSuivi? EtatSuivi;
		public string Destinataire;
		
		internal string getConditionSQL(BRIDATOBddCnx cnx)
		{
			BRIDATOChaineSQL outilSQL = new BRIDATOChaineSQL(cnx);
			// Starting from "1" keeps the result a valid standalone condition when no criterion is
			// set, and lets every criterion be appended with " AND ".
			string answer = "1";

			if (iAdrId > 0)
				answer += " AND " + outilSQL.construitConditionEgal((decimal)iAdrId, "ADR_ID");
			// Like the other fields, idInfent adds a condition only when it is set.
			if (!string.IsNullOrEmpty(idInfent))
				answer += " AND " + outilSQL.construitConditionEgal(idInfent, "AVCPRODSUIVI_INFENT");
			if (!string.IsNullOrEmpty(Nic))
				answer += " AND " + outilSQL.construitConditionEgal(Nic, "AVCPRODADR_REGROUP");
			if (!string.IsNullOrEmpty(Destinataire))
				answer += " AND " + outilSQL.construitConditionEgal(Destinataire, "AVCPRODSUIVI_DESTINATAIRE");
			// A nullable enum adds a test only when it has a value that is defined in its enum;
			// the value is compared as its int.
			if (TypeSuivi.HasValue && Enum.IsDefined(typeof(BRIDATOEnumAvcTypeSuivi), TypeSuivi))
				answer += " AND " + outilSQL.construitConditionEgal((int)(TypeSuivi.Value), "AVCPRODSUIVILOG_TYPE_SUIVI");
			if (EtatSuivi.HasValue && Enum.IsDefined(typeof(BRIDATOEnumAvcEtatSuivi), EtatSuivi))
				answer += " AND " + outilSQL.construitConditionEgal((int)(EtatSuivi.Value), "AVCPRODSUIVILOG_ETAT_SUIVI");
			return answer;
		}
		
    }
}
