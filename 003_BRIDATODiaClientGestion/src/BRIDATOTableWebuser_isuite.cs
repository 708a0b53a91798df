using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Utilisateurs web iSuite (WEBUSER_ISUITE) et leurs options par dossier
    /// (WEBUSER_AFFECTATION, par liaison WEBUSER_ADRESSE).
    /// </summary>
    internal class BRIDATOTableWebuser_isuite : BRIDATOTable<BRIDATOEnrWebuser_isuite>
    {
        public BRIDATOTableWebuser_isuite(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
        internal BRIDATOTableWebuser_isuite(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrWebuser_isuite);
        }

        /// <summary>Utilisateur par son id, null s'il n'existe pas.</summary>
        internal BRIDATOEnrWebuser_isuite RecupererUtilisateur(long idWuser)
        {
            // If several rows match, the first one read is returned.
            SQLSelectEnregistrements("WUSER_ID=" + idWuser.ToString());
            return premierEnregistrementExist() ? enregistrements[0] : null;
        }

        /// <summary>Utilisateur par son email, null s'il n'existe pas.</summary>
        internal BRIDATOEnrWebuser_isuite RecupererUtilisateur(string sEmail)
        {
            SQLSelectEnregistrements("WUSER_EMAIL=" + outilSQL.Quote(sEmail));
            return premierEnregistrementExist() ? enregistrements[0] : null;
        }

        /// <summary>Utilisateurs de ces emails.</summary>
        internal BRIDATOEnrWebuser_isuite[] RecupererUtilisateurs(string[] emails)
        {
            // A null or empty list returns an empty array without a query, so no empty IN
            // condition is built.
            if (emails == null || emails.Length == 0)
                return new BRIDATOEnrWebuser_isuite[0];
            SQLSelectEnregistrements(outilSQL.construitConditionIn(emails, "WUSER_EMAIL"));
            return enregistrements;
        }

        /// <summary>Numéros des options web de l'utilisateur sur le dossier.</summary>
        internal int[] RecupererOptions(BRIDATOEnrWebuser_isuite webuser, BRIDATOEnrAdresse adresse)
        {
            List<int> options = new List<int>();
            // A null user or dossier gives an empty array, and no query is run.
            if (webuser == null || adresse == null)
                return options.ToArray();
            using (ACDSQL sql = new ACDSQL(cnx))
            {
                // USING requires the column WUSER_ADRESSE_ID to have the same name in both tables.
                if (sql.Exec("SELECT WUAFF_I_OPTION FROM WEBUSER_AFFECTATION JOIN WEBUSER_ADRESSE USING (WUSER_ADRESSE_ID)"
                    + " WHERE WEBUSER_ADRESSE.WUSER_ID=" + webuser.idId.ToString() + " AND WEBUSER_ADRESSE.ADR_ID=" + adresse.idId.ToString()))
                {
                    while (sql.Suivant())
                        options.Add(sql.ColInt(0));
                }
            }
            // Distinct keeps each option number once even if several rows carry it.
            // getOptionsWebUserAdresse relies on this for its dictionary keys.
            return options.Distinct().ToArray();
        }

        /// <summary>
        /// Options web de l'utilisateur sur le dossier : numéro et nom de l'option
        /// (nom de BRIDATOEnumOptionWeb, "_OPTION_TUILEPERSO_n" pour une tuile personnalisée).
        /// </summary>
        internal IDictionary<int, string> getOptionsWebUserAdresse(BRIDATOEnrWebuser_isuite webuser, BRIDATOEnrAdresse adresse)
        {
            // A number not defined in BRIDATOEnumOptionWeb is named as a custom tile from
            // Math.Abs(T + 2000). For example, -2003 gives "_OPTION_TUILEPERSO_3".
            return RecupererOptions(webuser, adresse).ToDictionary(T => T,
                T => Enum.IsDefined(typeof(BRIDATOEnumOptionWeb), T) ? ((BRIDATOEnumOptionWeb)T).ToString() : "_OPTION_TUILEPERSO_" + Math.Abs(T + 2000).ToString());
        }

        /// <summary>Emails des utilisateurs du dossier ayant l'une de ces options.</summary>
        internal string[] RecupererEmailsUtilisateursDuDossierSelonOptions(BRIDATOEnrAdresse adresse, BRIDATOEnumOptionWeb[] optionWebs)
        {
            List<string> emails = new List<string>();
            // Nothing to look for, so an empty array is returned and no query is run.
            if (adresse == null || optionWebs == null || optionWebs.Length == 0)
                return emails.ToArray();
            using (ACDSQL sql = new ACDSQL(cnx))
            {
                // DISTINCT lists a user with several matching options only once.
                if (sql.Exec("SELECT DISTINCT WEBUSER_ISUITE.WUSER_EMAIL FROM WEBUSER_ISUITE"
                    + " JOIN WEBUSER_ADRESSE ON (WEBUSER_ADRESSE.WUSER_ID=WEBUSER_ISUITE.WUSER_ID)"
                    + " JOIN WEBUSER_AFFECTATION USING (WUSER_ADRESSE_ID)"
                    + " WHERE WEBUSER_ADRESSE.ADR_ID=" + adresse.idId.ToString()
                    + " AND " + outilSQL.construitConditionIn(optionWebs.Select(T => (long)T).ToArray(), "WUAFF_I_OPTION")))
                {
                    while (sql.Suivant())
                        emails.Add(sql.Col(0));
                }
            }
            return emails.ToArray();
        }
    }
}
