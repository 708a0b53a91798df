using System.Linq;
using BRIDATO.SQL;
using BRIDATO.DiaClient.Gestion.Attribut;
using BRIDATO.Util.Parametres;

namespace BRIDATO.DiaClient.Gestion
{
    internal class BRIDATOTableParametre : BRIDATOTable<BRIDATOEnrParametre>, IACDParametres
    {
        #region Requêtes

        public IACDEnrParametre[] recupParametres() 
        {
            string sql = "";

            // On any other connection the condition stays empty.
            if (cnx is IACDConnexionDia)
            {
                IACDConnexionDia cnxDia = (IACDConnexionDia)cnx;

                // A user sees shared values, their own, and those of their company. When the
                // company is null, the null code is passed to Quote as is.
                if (cnxDia.estUnCollaborateur)
                {
                    //si le collab est différent de null alors on recupère les paramètres dont la société est null ou vide OU égal a la société du collab en cours
                    sql += "(COL_CODE='' OR COL_CODE=" + outilSQL.Quote(cnxDia.collabEnCours.sCode) + ") AND (SOC_CODE='' OR SOC_CODE=" + outilSQL.Quote(cnxDia.collabEnCours.oSociete?.sCode) +")";

                }
                else if (cnxDia.estUnClient)
                {
                    // A client sees no per-user values, only shared ones and those of the client's
                    // company.
                    sql += "COL_CODE='' AND (SOC_CODE=" + outilSQL.Quote(cnxDia.adresseEnCours.oSociete?.sCode) + " OR  SOC_CODE= '')";
                }
            }

            SQLSelectEnregistrements(sql,"", "");
            IACDEnrParametre[] par = this.enregistrements;

            return par;
        }

        #endregion


        #region Methodes
        /// <summary>
        /// Upsert on the exact user, company, section and key. Empty codes address the shared row,
        /// not every row.
        /// </summary>
        public void setParam(string sSection, string sCle, string sCodeCollab, string sCodeSociete, string sValeur)
        {
            string sql = "COL_CODE="+outilSQL.Quote(sCodeCollab) +
                          " AND SOC_CODE="+outilSQL.Quote(sCodeSociete) +
                          " AND PAR_SECTION="+outilSQL.Quote(sSection) +
                          " AND PAR_ENTREE="+outilSQL.Quote(sCle);

            SQLSelectEnregistrements(sql,"", "");

            BRIDATOEnrParametre enr;

            // No match creates a new record. With several matches, only the first is updated.
            if (enregistrements == null || enregistrements.Length == 0)
            {
                enr = new BRIDATOEnrParametre();
            }
            else
            {
                enr = enregistrements[0];
            }

            enr.sColCode = sCodeCollab;
            enr.sEntree = sCle;
            enr.sSocCode = sCodeSociete;
            enr.sVal = sValeur;
            enr.sSection = sSection;

            // Record fields are set before saving; the setters apply the null-to-empty rule and
            // the length cuts.
            SauvegardeEnregistrement(enr);
        }

        public string getParamSystem(string sSection, string sCle) 
        {
            BRIDATOEnrParametre enrP = new BRIDATOEnrParametre();
            enrP.sSection = sSection;
            enrP.sEntree = sCle;
            // Query by example on section and key alone, ignoring scope, so any company's or
            // user's row may be the one returned. It returns "" when nothing matches.
            SQLSelectEnregistrements(new BRIDATOEnrParametre[] { enrP }, "", "LIMIT 1");

            if (premierEnregistrementExist())
            {
                return enregistrements[0].sValeur;
            }

            return "";
        }

        /// <summary>
        /// Paramètre système d'une section et d'une clé, limité au collaborateur et à la société
        /// donnés quand leur code n'est pas null. Renvoie "" quand rien ne correspond.
        /// </summary>
        public string getParamSystem(string sSection, string sCle, string sCodeCollab, string sCodeCabinet)
        {
            string sql = "PAR_SECTION=" + outilSQL.Quote(sSection) + " AND PAR_ENTREE=" + outilSQL.Quote(sCle);
            if (sCodeCollab != null)
                sql += " AND COL_CODE=" + outilSQL.Quote(sCodeCollab);
            if (sCodeCabinet != null)
                sql += " AND SOC_CODE=" + outilSQL.Quote(sCodeCabinet);
            SQLSelectEnregistrements(sql, "", "LIMIT 1");
            return premierEnregistrementExist() ? enregistrements[0].sValeur : "";
        }

        /// <summary>
        /// Mémo (PAR_MEMO) du paramètre d'une section et d'une clé, sans hiérarchie société ou
        /// collaborateur. Renvoie "" quand rien ne correspond.
        /// </summary>
        public string getParamBlob(string sSection, string sCle)
        {
            using (ACDSQL sql = new ACDSQL(cnx))
            {
                if (sql.Exec("SELECT PAR_MEMO FROM parametre WHERE PAR_SECTION=" + outilSQL.Quote(sSection) + " AND PAR_ENTREE=" + outilSQL.Quote(sCle) + " LIMIT 1") && sql.Suivant())
                    return sql.Col(0);
            }
            return "";
        }

        /// <summary>
        /// Memo du paramètre d'un collaborateur et d'une société (codes vides : paramètre général).
        /// </summary>
        public string getParamBlob(string sSection, string sCle, string sCodeCollab, string sCodeSociete)
        {
            using (ACDSQL sql = new ACDSQL(cnx))
            {
                if (sql.Exec("SELECT PAR_MEMO FROM parametre WHERE PAR_SECTION=" + outilSQL.Quote(sSection) + " AND PAR_ENTREE=" + outilSQL.Quote(sCle)
                    + " AND COL_CODE=" + outilSQL.Quote(sCodeCollab ?? "") + " AND SOC_CODE=" + outilSQL.Quote(sCodeSociete ?? "") + " LIMIT 1") && sql.Suivant())
                    return sql.Col(0);
            }
            return "";
        }

        /// <summary>
        /// Premier paramètre d'une section et d'une clé, limité au collaborateur et à la société
        /// donnés quand leur code n'est pas null ; null quand rien ne correspond.
        /// </summary>
        public IACDEnrParametre RecupererParametre(string sSection, string sCle, string sCodeCollab, string sCodeSociete)
        {
            string sql = "PAR_SECTION=" + outilSQL.Quote(sSection) + " AND PAR_ENTREE=" + outilSQL.Quote(sCle);
            if (sCodeCollab != null)
                sql += " AND COL_CODE=" + outilSQL.Quote(sCodeCollab);
            if (sCodeSociete != null)
                sql += " AND SOC_CODE=" + outilSQL.Quote(sCodeSociete);
            SQLSelectEnregistrements(sql, "", "LIMIT 1");
            return premierEnregistrementExist() ? enregistrements[0] : null;
        }

        public string RecupererParametreMemo(string sSection, string sCle)
        {
            return getParamBlob(sSection, sCle);
        }

        /// <summary>Écrit le mémo (PAR_MEMO) du paramètre commun de la section et de la clé, créé au besoin.</summary>
        public void SauvegarderParametreMemo(string sSection, string sCle, string sMemo)
        {
            SQLSelectEnregistrements("PAR_SECTION=" + outilSQL.Quote(sSection) + " AND PAR_ENTREE=" + outilSQL.Quote(sCle)
                + " AND COL_CODE=" + outilSQL.Quote("") + " AND SOC_CODE=" + outilSQL.Quote(""), "", "LIMIT 1");
            BRIDATOEnrParametre enr = premierEnregistrementExist() ? enregistrements[0] : SauvegardeEnregistrement(new BRIDATOEnrParametre { sSection = sSection, sEntree = sCle });
            using (ACDSQL sql = new ACDSQL(cnx))
            {
                sql.ExecClose("UPDATE parametre SET PAR_MEMO=" + outilSQL.Quote(sMemo) + " WHERE PAR_ID=" + enr.idId.ToString());
            }
        }

        /// <summary>Paramètres de la section LICENCE, quels que soient la société et le collaborateur.</summary>
        public BRIDATOEnrParametre[] getParamlicence()
        {
            SQLSelectEnregistrements("PAR_SECTION=" + outilSQL.Quote("LICENCE"), "", "");
            return enregistrements;
        }

        /// <summary>Codes des collaborateurs ayant une configuration de synchronisation Outlook.</summary>
        public string[] getCollabsWithSynchroOulook()
        {
            SQLSelectEnregistrements("PAR_SECTION=" + outilSQL.Quote("SYNCHRO_OUTLOOK") + " AND PAR_ENTREE=" + outilSQL.Quote("CONFIG") + " AND COL_CODE<>" + outilSQL.Quote(""), "", "");
            return enregistrements.Select(T => T.sColCode).Distinct().ToArray();
        }
        #endregion

        #region Constructeur
        public BRIDATOTableParametre(BRIDATOBddCnx bddcnx) : base(bddcnx, false)
        {
        }
        internal BRIDATOTableParametre(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive)
        {
        }


        protected override System.Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrParametre);
        }
        #endregion
    }
}
