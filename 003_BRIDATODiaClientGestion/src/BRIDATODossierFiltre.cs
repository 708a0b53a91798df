/*
 * Builds a SQL filter condition from the public fields a caller sets on a filter object.
 * ToSqlQuery starts from "1" and appends one " AND ..." clause for each field that holds a usable
 * value, so an untouched filter returns just "1". Text values pass through the connection's Quote
 * helper, and the private ajouteCondition adds equality clauses that are skipped for empty input.
 * A free-text search can also be widened by a correspondent filter.
 */
using System;

namespace BRIDATO.DiaClient.Gestion
{
    public class BRIDATODossierFiltre
    {
        /// <summary>
        /// Null means no single-address filter; any value, including 0, adds an ADR_ID equality.
        /// </summary>
        public Int64? adrId;
        public Int64[] tabAdrId;
        public string sEtabCode;
        public string[] tabEtabCode;
        public string sGenreCode;
        public bool bGenreClient;
        public int iEtat;
        public bool web;
        public bool bAvecCorresp;
        public string sAdrCode;
        public string sAdrCodeCommencePar;
        public Int64 daaidLettredeMission;
        /// <summary>
        /// Matched as a substring: "dup" becomes '%dup%' against name plus first name, code, city,
        /// postal code and SIRET with spaces removed.
        /// </summary>
        public string sRecherche;
        public string sSiret;
        /// <summary>
        /// Overwritten on each ToSqlQuery call where a search with correspondents is built; it is
        /// not read from outside.
        /// </summary>
        BRIDATOFiltreCorresp filtrecorresp;
        public int limit;
        public BRIDATOEnumTypeCorrespondant  typeCorresp;
        public string sTel;
        public string sTelCommencePar;
        public string sDossCompta;
        public string sDossPaie;
        public string sCabCompta;
        public string sCabPaie;

        public BRIDATODossierFiltre()
        {
        }


        public string ToSqlQuery(SQL.BRIDATOBddCnx cnx)
        {
            BRIDATO.Util.BRIDATOChaineSQL outilSQL = new Util.BRIDATOChaineSQL(cnx);

            // The constant "1" lets every later clause start with " AND " with no first-clause
            // special case.
            string sCondition = "1" ;
            
            if ((tabAdrId != null ) && (tabAdrId.Length > 0))
            {
                sCondition = sCondition + " AND " + outilSQL.construitConditionIn(tabAdrId, "ADRESSE.ADR_ID");
            }

            if ((tabEtabCode != null) && (tabEtabCode.Length > 0))
            {
                sCondition = sCondition + " AND " + outilSQL.construitConditionIn(tabEtabCode, "ADRESSE.SOC_CODE");
            }

            // Zero or negative leaves the mission-letter id unfiltered; the value is numeric, so
            // it is appended unquoted.
            if( daaidLettredeMission > 0)
            {
                sCondition = sCondition + " AND DAA_ID_LM_PRINCIPALE = " + daaidLettredeMission.ToString();
            }

            if (!string.IsNullOrEmpty(sAdrCode))
                sCondition = sCondition + " AND ADR_CODE=" + outilSQL.Quote(sAdrCode);


            if (!string.IsNullOrEmpty(sAdrCodeCommencePar))
                sCondition = sCondition + " AND ADRESSE.ADR_CODE like " + outilSQL.Quote(sAdrCodeCommencePar + "%");



            if( adrId.HasValue)
                sCondition = sCondition + " AND ADRESSE.ADR_ID=" + adrId.ToString();

            // Applied after the tabEtabCode IN list, so when both are set a row must satisfy both.
            sCondition = sCondition + ajouteCondition("ADRESSE.SOC_CODE", sEtabCode, outilSQL);
            sCondition = sCondition + ajouteCondition("ADRESSE.GENRE_CODE", sGenreCode, outilSQL);


            // Only 1 and 2 add a clause; any other non-zero value adds nothing. Both compare
            // ADR_DATE_SORTIE as a yyyyMMdd string against today.
            if (iEtat!= 0)
            {
                DateTime dt = DateTime.Now;
                // State 2: an exit date is set and falls before today.
                if (iEtat == 2)
                    sCondition = sCondition + " AND ADRESSE.ADR_DATE_SORTIE != '' "
                        + " AND ADRESSE.ADR_DATE_SORTIE < "
                        + outilSQL.Quote(BRIDATO.Util.BRIDATODate.DateTimeVersDateChaine(dt, BRIDATO.Util.BRIDATODate.Format.yyyyMMdd));

                // State 1: no exit date, or an exit date of today or later.
                if (iEtat == 1)
                    sCondition = sCondition + " AND (ADRESSE.ADR_DATE_SORTIE = '' "
                                                + " OR ADRESSE.ADR_DATE_SORTIE >= "
                                                + outilSQL.Quote(BRIDATO.Util.BRIDATODate.DateTimeVersDateChaine(dt, BRIDATO.Util.BRIDATODate.Format.yyyyMMdd))
                                                + ") ";
            }

            if (web)
            {
                sCondition = sCondition + " AND ADR_B_ACCDISTANT = 1";
            }

            if (!string.IsNullOrEmpty (sRecherche))
            {
                string sLike = "%" + sRecherche + "%";
                // This opens two parentheses and the inner group closes first, so the outer one
                // stays open for an optional OR with the correspondent condition.
                sCondition = sCondition + " AND (( Concat(ADR_NOM, ' ', ADR_PRENOM) like " + outilSQL.Quote(sLike)
                                        + " OR ADR_CODE like " + outilSQL.Quote(sLike)
                                        + " OR ADR_VILLE like " + outilSQL.Quote(sLike)
                                        + " OR ADRESSE.POSTAL_CODE like " + outilSQL.Quote(sLike)
                                        + " OR replace(ADR_SIRET," + outilSQL.Quote (" ") + "," + outilSQL.Quote ("") + ") like " + outilSQL.Quote(sLike) + " )";

                if (bAvecCorresp)
                {
                    filtrecorresp = new BRIDATOFiltreCorresp();
                    filtrecorresp.sRecherche = sRecherche;
                    sCondition = sCondition + " OR " + filtrecorresp.ToSqlQuery(cnx);
                }

                // Closes the outer group, keeping the OR inside one AND term of the overall
                // condition.
                sCondition = sCondition + ")";

                // Runs only inside the search branch, so the correspondent type restricts results
                // only when sRecherche is set as well.
                if(bAvecCorresp && typeCorresp != 0 )
                {
                    sCondition = sCondition + " AND AC_I_TYPE=" + ((int) typeCorresp).ToString();
                }

            }

            if(!string.IsNullOrEmpty (sSiret))
            {
                // Spaces are stripped from the stored SIRET but not from sSiret, so the caller
                // must pass it without spaces.
                sCondition = sCondition + " AND replace(ADR_SIRET,"+ outilSQL.Quote (" ") + "," + outilSQL.Quote ("") + " ) = " + outilSQL.Quote(sSiret);
            }

            if(bGenreClient)
            {
                sCondition = sCondition + " AND GENRE_B_CLIENT = 1 ";
            }

            if(!string.IsNullOrEmpty (sTel))
            {
                // Hyphens, dots and spaces are stripped from both phone columns, so a stored
                // "06-12.34 56" matches sTel "06123456"; either column may match.
                sCondition = sCondition + " AND (REPLACE(REPLACE(REPLACE(ADR_TEL1, '-', ''), '.', ''), ' ', '') = " + outilSQL.Quote (sTel)
                    + " OR REPLACE(REPLACE(REPLACE(ADR_TEL2, '-', ''), '.', ''), ' ', '') = " + outilSQL.Quote(sTel) + ")";
            }

            if(!string.IsNullOrEmpty (sTelCommencePar))
            {
                // Same normalisation as above, but a prefix match.
                sCondition = sCondition + " AND (REPLACE(REPLACE(REPLACE(ADR_TEL1, '-', ''), '.', ''), ' ', '') like " + outilSQL.Quote (sTelCommencePar + "%")
                    + " OR REPLACE(REPLACE(REPLACE(ADR_TEL2, '-', ''), '.', ''), ' ', '') like " + outilSQL.Quote(sTelCommencePar + "%") + ")";
            }

            if(!string.IsNullOrEmpty (sDossCompta))
            {
                sCondition = sCondition + ajouteCondition ("ADRESSE.ADR_DOSSCPTA", sDossCompta, outilSQL);
            }

            if(!string.IsNullOrEmpty (sDossPaie))
            {
                sCondition = sCondition + ajouteCondition ("ADRESSE.ADR_DOSSPAIE", sDossPaie, outilSQL);
            }

            if(!string.IsNullOrEmpty (sCabCompta))
            {
                // References SOCIETE columns, so the surrounding query must expose that table
                // under this name.
                sCondition = sCondition + ajouteCondition ("SOCIETE.SOC_PREFIXE_CPTA", sCabCompta, outilSQL);
            }

            if(!string.IsNullOrEmpty (sCabPaie))
            {
                sCondition = sCondition + ajouteCondition ("SOCIETE.SOC_PREFIXE_PAIE", sCabPaie, outilSQL);
            }


            return sCondition;
        }

        /// <summary>
        /// Returns an empty string for null or empty values, so callers can append its result
        /// unconditionally.
        /// </summary>
        private string ajouteCondition(string sRub, string sVal,
                                         Util.BRIDATOChaineSQL outilSQL)
        {
            string sRes = "";
            if (!string.IsNullOrEmpty(sVal))
            {
                sRes = " AND " + sRub + "=" + outilSQL.Quote(sVal);
            }
            return sRes;
        }

    }
}
