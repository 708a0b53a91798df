/*
 * Reads and writes named settings in the PARAMETRE table and purges old log rows. Settings are
 * keyed by section and entry. ModifierParametre filters on empty SOC_CODE and COL_CODE, and
 * RecupererParametre falls back to MODELE_PARAM and then to the caller's default. The memo pair
 * stores a long text in the same rows. SupprimerLogsParDelais reads a day count through
 * RecupererParametre and deletes older rows from a log table chosen by the log type.
 * SupprimerLogsParId deletes log_sql rows by key. Every read and write goes through the inherited
 * select, save and command methods on the table's connection.
 */
using BRIDATO.BaseSysteme.Gestion.Parametres.Enum;
using BRIDATO.SQL;
using System;

namespace BRIDATO.BaseSyteme.Gestion
{
    internal class BRIDATOTableParametre : BRIDATOTable<BRIDATOEnrParametre>
    {
        /// <summary>
        /// This is the retention in days that SupprimerLogsParDelais uses for both log types when
        /// the setting is missing or is not a number.
        /// </summary>
        public const string DelaisDeRetentionDefaut_Trigger = "30";
        public const string DelaisDeRetentionDefaut_log_admin_mysql = "30";

        public BRIDATOTableParametre(BRIDATOBddCnx bddcnx) : base(bddcnx, false)
        {
        }
        internal BRIDATOTableParametre(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive)
        {
        }
        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrParametre);
        }

        /// <summary>
        /// Works as an upsert. It selects every row that matches the section, the entry and empty
        /// SOC_CODE and COL_CODE. It updates the first row found, or creates a new record when none
        /// match, and then saves it. Any further matching rows are left as they are.
        /// </summary>
        public void ModifierParametre(string sSection, string sCle, string sValeur)
        {
            // The two key values go through outilSQL.Quote before being joined into the filter
            // text; the code columns are compared to literal empty strings.
            string filtre = " PAR_SECTION=" + outilSQL.Quote(sSection) + " AND PAR_ENTREE=" + outilSQL.Quote(sCle) + " AND SOC_CODE='' AND COL_CODE=''";

            SQLSelectEnregistrements(filtre, "", "");

            BRIDATOEnrParametre enr;

            if (enregistrements == null || enregistrements.Length == 0)
            {
                enr = new BRIDATOEnrParametre();
            }
            else
            {
                enr = enregistrements[0];
            }
            // Society and column codes are always set to empty; the filter only matches rows
            // without these codes, so scoped rows are left untouched.
            enr.sColCode = "";
            enr.sEntree = sCle;
            enr.sSocCode = "";
            enr.sVal = sValeur;
            enr.sSection = sSection;
            // On an existing row whose fields already hold these values, no setter records a
            // change before the save.
            SauvegardeEnregistrement(enr);
        }

        /// <summary>
        /// The lookup runs in order. A PARAMETRE row for the keys returns its sVal, even when that
        /// is empty. Otherwise the method returns the MODELE_PARAM row's sValdef, and failing that,
        /// sValeurParDefaut.
        /// </summary>
        public string RecupererParametre(string sSection, string sCle, string sValeurParDefaut="")
        {

            // On this fresh record both code fields already hold empty strings, so the code
            // setters below change nothing and record no modification.
            BRIDATOEnrParametre enrfiltre = new BRIDATOEnrParametre();
            enrfiltre.sSection=sSection;
            enrfiltre.sEntree=sCle;
            // Only rows with empty society and column codes match, as in ModifierParametre.
            enrfiltre.sSocCode="";
            enrfiltre.sColCode = "";
            SQLSelectEnregistrements(new[] { enrfiltre }, "", "LIMIT 1");
            if (premierEnregistrementExist())
            {
                return enregistrements[0].sVal;
            }
            // The fallback table is built on this table's own connection, cnx.
            BRIDATOTableModele_param mod = new BRIDATOTableModele_param(cnx);
            return mod.RecupererParametre(sSection, sCle, sValeurParDefaut);
        }


        /// <summary>
        /// Uses the same filter as RecupererParametre but returns the memo column, with no
        /// MODELE_PARAM fallback; a missing row gives an empty string.
        /// </summary>
        public string RecupererMemo(string sSection, string sCle)
        {

            BRIDATOEnrParametre enrfiltre = new BRIDATOEnrParametre();
            enrfiltre.sSection = sSection;
            enrfiltre.sEntree = sCle;
            enrfiltre.sSocCode = string.Empty;
            enrfiltre.sColCode = string.Empty;
            SQLSelectEnregistrements(new[] { enrfiltre }, string.Empty, "LIMIT 1");
            if (premierEnregistrementExist())
            {
                return enregistrements[0].sMemo;
            }

            return string.Empty;
        }



        /// <summary>
        /// The filter here has no SOC_CODE or COL_CODE condition, unlike ModifierParametre, so an
        /// existing row with any codes can be the one updated.
        /// </summary>
        public void EnregistrerMemo(string sSection, string sCle, string sValeur)
        {
            string filtre = " PAR_SECTION=" + outilSQL.Quote(sSection) + " AND PAR_ENTREE=" + outilSQL.Quote(sCle);

            SQLSelectEnregistrements(filtre, "", "");

            BRIDATOEnrParametre enr;

            if (enregistrements == null || enregistrements.Length == 0)
            {
                enr = new BRIDATOEnrParametre();
                enr.sColCode = "";
                enr.sEntree = sCle;
                enr.sSocCode = "";
                enr.sVal = "";
                enr.sSection = sSection;
            }
            else
            {
                // On an existing row only the memo changes; its sVal and codes stay as loaded.
                enr = enregistrements[0];
            }
            // A memo longer than 16777216 characters is cut by the sMemo setter before saving.
            enr.sMemo = sValeur;
            SauvegardeEnregistrement(enr);
        }

       

        #region supplementaire
        /// <summary>
        /// Returns true whenever no exception escapes. A log type other than Trigger or
        /// Tableau_de_Bord still reads the default but deletes nothing.
        /// </summary>
        public bool SupprimerLogsParDelais(BRIDATOEnumTypeLOG bridaToEnumTypeLOG)
        {
            string delais = "";
            // Trigger reads LOG_TRIGGER/DELAIS_SUP_LOG_SQL and Tableau_de_Bord reads
            // ADMIN_SQL/DELAIS_SUP_LOG_SQL, each through the full RecupererParametre chain with an
            // empty default.
            if (bridaToEnumTypeLOG == BRIDATOEnumTypeLOG.Trigger)
                delais = RecupererParametre("LOG_TRIGGER", "DELAIS_SUP_LOG_SQL", "");
            if (bridaToEnumTypeLOG == BRIDATOEnumTypeLOG.Tableau_de_Bord)
                delais = RecupererParametre("ADMIN_SQL", "DELAIS_SUP_LOG_SQL", "");

            if (delais == "")
                delais = BRIDATOTableParametre.DelaisDeRetentionDefaut_Trigger;
            int iDelais;
            // Text such as "abc" fails TryParse and falls back to 30, while "7" gives 7.
            if (!int.TryParse(delais, out iDelais))
                iDelais = int.Parse(BRIDATOTableParametre.DelaisDeRetentionDefaut_Trigger);
            // The RecupererParametre calls above sit outside this try, so their exceptions are not
            // rewrapped.
            try
            {
                // For example, an iDelais of 7 builds INTERVAL -7 DAY, which deletes rows dated at
                // or before the current time minus seven days.
                if (bridaToEnumTypeLOG == BRIDATOEnumTypeLOG.Trigger)
                    ExecuteCommandSQL("delete FROM  bridato_systeme.log_sql WHERE bridato_systeme.log_sql.LGS_DATE <= ADDDATE( NOW(), INTERVAL -" + iDelais + " DAY)");
                if (bridaToEnumTypeLOG == BRIDATOEnumTypeLOG.Tableau_de_Bord)
                    ExecuteCommandSQL("delete FROM  bridato_systeme.log_admin_mysql WHERE bridato_systeme.log_admin_mysql.LGA_DATE_LOG <= ADDDATE( NOW(), INTERVAL -" + iDelais + " DAY)");
            }
            catch (Exception ex)
            {
                // The caller gets a new Exception that carries only the original message; the
                // original exception is not attached as the inner exception.
                throw new Exception("Impossible de supprimer la table log_sql :" + ex.Message);
            }
            return true;
        }




        /// <summary>
        /// Deletes log_sql rows whose LGS_ID is in tabIds. The values are ints, so the list holds
        /// only integer literals; for example, {3, 7, 12} becomes IN (3,7,12).
        /// </summary>
        public bool SupprimerLogsParId(int[] tabIds)
        {
            // A null array throws from string.Join before the try is entered, and an empty array
            // gives the text IN ().
            string ids = string.Join<int>(",", tabIds);
            try
            {
                ExecuteCommandSQL("delete FROM bridato_systeme.log_sql WHERE bridato_systeme.log_sql.LGS_ID IN (" + ids + ")");
            }
            catch (Exception ex)
            {
                // The exception is wrapped the same way as in SupprimerLogsParDelais.
                throw new Exception("Impossible de supprimer la table log_sql :" + ex.Message);
            }
            return true;
        }


        #endregion









    }
    [BRIDATOAttributTableBdd ("PARAMETRE",false,false)]
    public class BRIDATOEnrParametre : BRIDATOEnr
    {


        /// <summary>
        /// PAR_ID starts at 0, so assigning 0 to a fresh record records nothing.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("PAR_ID", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.Chaine, true, false, 1, 0)] private long private_id;
        [BRIDATOAttributRubriqueBdd("PAR_SECTION", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Chaine, true, false, 1, 100)] private string private_sSection = "";
        [BRIDATOAttributRubriqueBdd("PAR_ENTREE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Chaine, true, false, 1, 100)] private string private_sEntree = "";
        [BRIDATOAttributRubriqueBdd("PAR_VAL", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Chaine, true, false, 1, 255)] private string private_sVal = "";
        /// <summary>
        /// The memo column's last attribute argument, 16777216, is the limit the sMemo setter cuts
        /// to.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("PAR_MEMO", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Chaine, true, false, 1, 16777216)] private string private_sMemo = "";
        /// <summary>
        /// The sSocCode and sColCode setters cut these codes to 10 characters.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("SOC_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Chaine, true, false, 1, 10)] private string private_sSocCode = "";
        [BRIDATOAttributRubriqueBdd("COL_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Chaine, true, false, 1, 10)] private string private_sColCode = "";


        public BRIDATOEnrParametre()
        {
        }
        public override Type getTypeBRIDATOTable() => typeof(BRIDATOTableParametre);
        public override string ToString()
        {
            return private_id.ToString();
        }

        public long id
        {
            get
            {
                return private_id;
            }
            set
            {
                if (value != private_id)
                {
                    private_id = value;
                    AjouteHistoriqueModification(nameof(private_id));
                }
            }
        }
        public string sSection
        {
            get
            {
                return private_sSection;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != private_sSection)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 100)
                    {
                        value = value.Substring(0, 100);
                    }
                    private_sSection = value;
                    AjouteHistoriqueModification(nameof(private_sSection));
                }
            }
        }
        public string sEntree
        {

            get
            {
                return private_sEntree;
            }
            
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != private_sEntree)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 100)
                    {
                        value = value.Substring(0, 100);
                    }
                    private_sEntree = value;
                    AjouteHistoriqueModification(nameof(private_sEntree));
                }
            }
        }
        public string sVal
        {
            get
            {
                return private_sVal;
            }
            
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != private_sVal)
                {
                    // A 300-character value keeps its first 255 characters; the change test runs
                    // on the uncut value.
                    if (!string.IsNullOrEmpty(value) && value.Length > 255)
                    {
                        value = value.Substring(0, 255);
                    }
                    private_sVal = value;
                    AjouteHistoriqueModification(nameof(private_sVal));
                }
            }
        }
        public string sMemo
        {

            get
            {
                return private_sMemo;
            }
          
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != private_sMemo)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 16777216)
                    {
                        value = value.Substring(0, 16777216);
                    }
                    private_sMemo = value;
                    AjouteHistoriqueModification(nameof(private_sMemo));
                }
            }
        }
        public string sSocCode
        {
            get
            {
                return private_sSocCode;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                // Null and empty both become an empty string, which is the form
                // ModifierParametre's filter compares SOC_CODE against.
                if (value != private_sSocCode)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 10)
                    {
                        value = value.Substring(0, 10);
                    }
                    private_sSocCode = value;
                    AjouteHistoriqueModification(nameof(private_sSocCode));
                }
            }
        }
        public string sColCode
        {
            get
            {
                return private_sColCode;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != private_sColCode)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 10)
                    {
                        value = value.Substring(0, 10);
                    }
                    private_sColCode = value;
                    AjouteHistoriqueModification(nameof(private_sColCode));
                }
            }
        }












    }
}
