/*
 * Reads and writes web parameters in web_parametre. A parameter is keyed by section, entry,
 * collaborator code and company code, and "" in a code means shared. recupParametres narrows the
 * rows to those visible from the current connection. setParam updates the exact match or creates
 * it. getParamSystem looks up by section and entry. Memos are read and written with direct SQL on
 * WPAR_MEMO, always for the shared row with both codes "".
 */
using BRIDATO.SQL;
using BRIDATO.DiaClient.Gestion.Attribut;
using BRIDATO.Util.Parametres;

namespace BRIDATO.DiaClient.Gestion
{
    internal class BRIDATOTableWeb_parametre : BRIDATOTable<BRIDATOEnrWeb_parametre>, IACDParametres
    {

        #region Requêtes

        public IACDEnrParametre[] recupParametres()
        {
            // Stays empty when the connection is neither a collaborator nor a client, or is not an
            // IACDConnexionDia; the select then runs with no condition built here.
            string sql = "";
            if (cnx is IACDConnexionDia)
            {
                IACDConnexionDia cnxDia = (IACDConnexionDia)cnx;

                if (cnxDia.estUnCollaborateur)
                {
                    //si le collab est différent de null alors on recupère les paramètres dont la société est null ou vide OU égal a la société du collab en cours
                    sql += "(COL_CODE='' OR COL_CODE=" + outilSQL.Quote(cnxDia.collabEnCours.sCode) + ") AND (SOC_CODE='' OR SOC_CODE=" + outilSQL.Quote(cnxDia.collabEnCours.oSociete?.sCode) + ")";

                }
                else if (cnxDia.estUnClient)
                {
                    // A client only sees rows with no collaborator code, for its address's company
                    // or shared by all companies.
                    sql += "COL_CODE='' AND (SOC_CODE=" + outilSQL.Quote(cnxDia.adresseEnCours.oSociete?.sCode) + " OR  SOC_CODE= '')";
                }
            }

            SQLSelectEnregistrements(sql, "", "");
            var web_param = this.enregistrements;

            return web_param;
        }
        #endregion


        #region Methodes
        /// <summary>Mémo (WPAR_MEMO) du paramètre web commun de la section et de la clé, "" s'il n'y en a pas.</summary>
        public string getParamBlob(string sSection, string sCle)
        {
            using (ACDSQL sql = new ACDSQL(cnx))
            {
                // Returns the first column only when Exec succeeds and Suivant yields a row;
                // otherwise it falls through to "".
                if (sql.Exec("SELECT WPAR_MEMO FROM web_parametre WHERE WPAR_SECTION=" + outilSQL.Quote(sSection) + " AND WPAR_ENTREE=" + outilSQL.Quote(sCle)
                    + " AND COL_CODE='' AND SOC_CODE='' LIMIT 1") && sql.Suivant())
                    return sql.Col(0);
            }
            return "";
        }

        /// <summary>Écrit le mémo (WPAR_MEMO) du paramètre web commun de la section et de la clé, créé au besoin.</summary>
        public void SauvegarderParametreMemo(string sSection, string sCle, string sMemo)
        {
            SQLSelectEnregistrements("WPAR_SECTION=" + outilSQL.Quote(sSection) + " AND WPAR_ENTREE=" + outilSQL.Quote(sCle)
                + " AND COL_CODE='' AND SOC_CODE=''", "", "LIMIT 1");
            // Creates the shared row when it is missing. The UPDATE below uses the idId of the
            // record that SauvegardeEnregistrement returns.
            BRIDATOEnrWeb_parametre enr = premierEnregistrementExist() ? enregistrements[0]
                : SauvegardeEnregistrement(new BRIDATOEnrWeb_parametre { sSection = sSection, sEntree = sCle, sColCode = "", sSocCode = "", sVal = "" });
            using (ACDSQL sql = new ACDSQL(cnx))
            {
                sql.ExecClose("UPDATE web_parametre SET WPAR_MEMO=" + outilSQL.Quote(sMemo) + " WHERE WPAR_ID=" + enr.idId.ToString());
            }
        }

        /// <summary>
        /// Matches on all four keys exactly, so a collaborator-level value and the shared value
        /// with codes "" are separate rows.
        /// </summary>
        public void setParam(string sSection, string sCle, string sCodeCollab, string sCodeSociete, string sValeur)
        {
            string sql = "COL_CODE=" + outilSQL.Quote(sCodeCollab) +
                          " AND SOC_CODE=" + outilSQL.Quote(sCodeSociete) +
                          " AND WPAR_SECTION=" + outilSQL.Quote(sSection) +
                          " AND WPAR_ENTREE=" + outilSQL.Quote(sCle);

            SQLSelectEnregistrements(sql,"", "");

            BRIDATOEnrWeb_parametre enr;

            // Creates a new record when nothing matches; otherwise the first match is reused and
            // updated.
            if (enregistrements == null || enregistrements.Length == 0)
            {
                enr = new BRIDATOEnrWeb_parametre();
            }
            else
            {
                enr = enregistrements[0];
            }

            // All five keys are reassigned. On an existing record the setters log only the values
            // that actually differ.
            enr.sColCode = sCodeCollab;
            enr.sEntree = sCle;
            enr.sSocCode = sCodeSociete;
            enr.sVal = sValeur;
            enr.sSection = sSection;

            SauvegardeEnregistrement(enr);
        }

        public string getParamSystem(string sSection, string sCle)
        {
            BRIDATOEnrWeb_parametre enrP = new BRIDATOEnrWeb_parametre();
            enrP.sSection = sSection;
            enrP.sEntree = sCle;
            // Only section and entry are set on the example record, limited to one row.
            SQLSelectEnregistrements(new BRIDATOEnrWeb_parametre[] { enrP }, "", "LIMIT 1");

            if (premierEnregistrementExist())
            {
                return enregistrements[0].sValeur;
            }

            return "";
        }

        #endregion

        #region Constructeur
        public BRIDATOTableWeb_parametre(BRIDATOBddCnx bddcnx) : base(bddcnx, false)
        {
        }
        internal BRIDATOTableWeb_parametre(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive)
        {
        }


        protected override System.Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrWeb_parametre);
        }
        #endregion

    }
}
