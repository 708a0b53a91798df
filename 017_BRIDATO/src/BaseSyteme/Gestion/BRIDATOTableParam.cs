/*
 * Stores and reads parameter records keyed by section, entry, collaborator code and company code,
 * and deletes rows from the bridato_systeme.log_sql table. setParam looks for a record with the
 * same four keys, then updates it or creates a new one before saving. getParam reads one value
 * back and falls back to the default delay when no record exists. DelByDelay reads its day count
 * through getParam, while DelLogByIds deletes rows by explicit ids.
 */
using BRIDATO.SQL;
using System;
using BRIDATO.Util.Parametres;
namespace BRIDATO.BaseSyteme.Gestion
{
    public class BRIDATOTableParam : BRIDATOTable<BRIDATOEnrParametre>
    {

        /// <summary>
        /// getParam also returns this for any missing parameter, not only retention delays, so it
        /// must stay parseable by int.Parse in DelByDelay.
        /// </summary>
        public const string DelaisDeRetentionDefaut = "30";

        public BRIDATOTableParam(BRIDATOBddCnx bddcnx) : base(bddcnx,false) { }

        protected override System.Type getTypeEnregistrement() => typeof(BRIDATOEnrParametre);



        // Gestion des Parametres

        public void setParam(string sSection, string sCle, string sCodeCollab, string sCodeSociete, String sValeur)
        {
            string sCnd;
            // Every value goes through outilSQL.Quote, and all four keys must match for an
            // existing record to be reused.
            sCnd = "COL_CODE=" + outilSQL.Quote(sCodeCollab) + " AND SOC_CODE=" + outilSQL.Quote(sCodeSociete) + " AND PAR_SECTION=" + outilSQL.Quote(sSection) + " AND PAR_ENTREE=" + outilSQL.Quote(sCle);
            SQLSelectEnregistrements(sCnd, "", "");
            BRIDATOEnrParametre enrParam;
            // When nothing matches, a new record is created; if several match, only the first is
            // updated.
            if (enregistrements == null || enregistrements.Length == 0)
            {
                enrParam = new BRIDATOEnrParametre();
            }
            else
            {
                enrParam = enregistrements[0];
            }
            // Null codes are stored as empty strings, the same values getParam uses by default.
            enrParam.sColCode = sCodeCollab ?? "";
            enrParam.sEntree = sCle;
            enrParam.sSocCode = sCodeSociete ?? "";
            enrParam.sVal = sValeur;
            enrParam.sSection = sSection;
            SauvegardeEnregistrement(enrParam);
        }
        public string getParam(string sSection, string sCle, string sCodeCollab = "", string sCodeSociete = "")
        {

            BRIDATOEnrParametre enrParam = new BRIDATOEnrParametre();
            enrParam.sSection = sSection;
            enrParam.sEntree = sCle;
            enrParam.sSocCode = sCodeSociete;
            enrParam.sColCode = sCodeCollab;
            SQLSelectEnregistrements(new BRIDATOEnrParametre[] { enrParam }, "", "LIMIT 1");
            // For example, an absent DELAIS_SUP_LOG_SQL entry yields "30".
            return premierEnregistrementExist() ? enregistrements[0].sVal : DelaisDeRetentionDefaut;
        }

        public bool DelByDelay()
        {
            // No collaborator or company codes are passed, so the empty-code entries are read.
            string sDelai = getParam("ADMIN_SQL", "DELAIS_SUP_LOG_SQL");
            try
            {
                // With a delay of 30, rows dated 30 days before NOW() or earlier are removed. A
                // non-numeric value makes int.Parse throw, and that error is wrapped below.
                ExecuteCommandSQL("delete FROM  bridato_systeme.log_sql WHERE bridato_systeme.log_sql.LGS_DATE <= ADDDATE( NOW(), INTERVAL -" + int.Parse(sDelai) + " DAY)");
            }
            catch (Exception e)
            {
                throw new Exception("Impossible de supprimer la table log_sql :" + e.Message);
            }

            return true;
        }

        public bool DelLogByIds(int[] tabIds)
        {
            // For example, ids {3, 7} become "3,7" inside the IN list.
            string sIds = string.Join(",", tabIds);
            try
            {
                ExecuteCommandSQL("delete FROM bridato_systeme.log_sql WHERE bridato_systeme.log_sql.LGS_ID IN (" + sIds + ")");
            }
            catch (Exception e)
            {
                throw new Exception("Impossible de supprimer la table log_sql :" + e.Message);
            }

            return true;
        }
    }
}
