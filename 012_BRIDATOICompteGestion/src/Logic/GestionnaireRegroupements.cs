/*
 * Builds the table of groupings (CalculRacine) used to classify accounts, and assigns each account
 * its grouping. Depending on the mode, the table comes from built-in factory tables chosen by
 * account root and file type, from the grouping table in the database, or from the category table
 * followed by a final "others" entry. DeterminerModeCalculRegroupement picks database groupings
 * when the file has RegroupWeb set, and root-based ones otherwise. ResoudreRegroupements does the
 * matching only in root mode: it fills each empty Regroupement through TrouverRegroupement, which
 * tries the table's prefixes and ranges in order and returns the first entry that matches.
 */
using System;
using System.Collections.Generic;

using BRIDATO.ICompte.Gestion.Entites;
using BRIDATO.ICompte.Gestion.Entites.Comptes;
using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;
using BRIDATO.ICompte.Gestion.Entites.Enums;
using BRIDATO.ICompte.Gestion.Factories;
using BRIDATO.ICompte.Gestion.Factories.SQL;
using BRIDATO.SQL;

namespace BRIDATO.ICompte.Gestion.Logic
{
    internal static class GestionnaireRegroupements
    {
        public static CalculRacine[] ObtenirTableauRegroupementSelonModeCalcul(BRIDATOEnumModeCalculRegroupement modeCalcul, string racineRegroupementCompte, string typeDossier, BRIDATOBddMySQLCnx cnx)
        {
            switch (modeCalcul)
            {
                case BRIDATOEnumModeCalculRegroupement.Racine:
                    return ObtenirTableauRegroupementsParRacineCompteEtTypeDossier(racineRegroupementCompte, typeDossier);
                case BRIDATOEnumModeCalculRegroupement.Regroupement:
                    return ObtenirTableauRegroupementsDepuisTableRegroupement(cnx, racineRegroupementCompte);
                case BRIDATOEnumModeCalculRegroupement.Categorie:
                    return ObtenirTableauRegroupementsDepuisTableCategories(cnx, racineRegroupementCompte, typeDossier);
                // Any mode that is not recognised is handled like Racine.
                default:
                    return ObtenirTableauRegroupementsParRacineCompteEtTypeDossier(racineRegroupementCompte, typeDossier);
            }
        }

        public static CalculRacine[] ObtenirTableauRegroupementsParRacineCompteEtTypeDossier(string racineRegroupementCompte, string typeDossier)
        {
            // Only the roots "5", "70" and "6" have built-in tables; "6" also depends on the file
            // type, and BNC, BNA, NOT or an unknown type get an empty table.
            switch (racineRegroupementCompte)
            {
                case "5":
                    return RegroupementsFactory.CreerTableauRepartitionTresorerie();
                case "70":
                    return RegroupementsFactory.CreerTableauRepartitionCA();
                case "6":
                    switch (typeDossier)
                    {
                        case "AGR":
                            return RegroupementsFactory.CreerTableauRepartitionChargeAGR();
                        case "ASS":
                            return RegroupementsFactory.CreerTableauRepartitionChargeASS();
                        case "AES":
                            return RegroupementsFactory.CreerTableauRepartitionChargeAES();
                        case "BNC":
                        case "BNA":
                        case "NOT":
                            return Array.Empty<CalculRacine>();
                        case "BIC":
                        case "SCI":
                        case "SCM":
                            return RegroupementsFactory.CreerTableauRepartitionChargeBIC();
                        default:
                            return Array.Empty<CalculRacine>();
                    }
                default:
                    return Array.Empty<CalculRacine>();
            }
        }

        public static CalculRacine[] ObtenirTableauRegroupementsDepuisTableRegroupement(BRIDATOBddMySQLCnx cnx, string racine = "")
        {
            var listeRegroupement = new List<CalculRacine>();

            var requete = RegroupementSQLFactory.ConstruireRequeteRecuperationRegroupements(racine);

            using (var bridatoSQLDB = new ACDSQL(cnx))
            {
                bridatoSQLDB.Exec(requete.ToString());
                while (bridatoSQLDB.Suivant())
                {
                    var code = bridatoSQLDB.Col(0);
                    var intitule = bridatoSQLDB.Col(1);
                    if (string.IsNullOrWhiteSpace(intitule))
                    {
                        // A row with a blank label uses its code as the label.
                        intitule = code;
                    }

                    // Every entry gets the root that was passed in, not a root read from the row;
                    // with the default "" all entries have an empty Racine.
                    listeRegroupement.Add(new CalculRacine(code, intitule, racine));
                }
            }

            return listeRegroupement.ToArray();
        }

        public static CalculRacine[] ObtenirTableauRegroupementsDepuisTableCategories(BRIDATOBddMySQLCnx cnx, string racineRegroupementCompte, string typeDossier)
        {
            var listeRegroupement = new List<CalculRacine>();

            var requete = RegroupementSQLFactory.ConstruireRequeteRecuperationCategories(racineRegroupementCompte, typeDossier);

            // Counts the rows read so that the "others" entry appended afterwards gets the next
            // position, e.g. 3 categories give "3".
            int numeroPosition = 0;

            using (var bridatoSQLDB = new ACDSQL(cnx))
            {
                bridatoSQLDB.Exec(requete.ToString());
                while (bridatoSQLDB.Suivant())
                {
                    var code = bridatoSQLDB.Col(0);
                    var intitule = bridatoSQLDB.Col(1);
                    var racine = bridatoSQLDB.Col(2);

                    listeRegroupement.Add(new CalculRacine(code, intitule, racine));
                    numeroPosition++;
                }
            }

            // The "others" entry is always appended, even when the query returns no rows, and its
            // position is then "0".
            listeRegroupement.Add(RegroupementsFactory.Autres(numeroPosition.ToString()));
            return listeRegroupement.ToArray();
        }

        public static BRIDATOEnumModeCalculRegroupement DeterminerModeCalculRegroupement(ParametreDossier enregDossier)
        {
            // Only RegroupWeb selects the database groupings; this method never returns Categorie.
            if (enregDossier.RegroupWeb)
            {
                return BRIDATOEnumModeCalculRegroupement.Regroupement;
            }

            return BRIDATOEnumModeCalculRegroupement.Racine;
        }

        // ----------- Résolution des regroupements -----------

        public static void ResoudreRegroupements(IEnumerable<Entites.Comptes.Compte> comptes, CalculRacine[] tableauRegroupements, BRIDATOEnumModeCalculRegroupement modeCalculRegroupement)
        {
            if (comptes == null) { throw new ArgumentNullException(nameof(comptes)); }
            if (tableauRegroupements == null) { throw new ArgumentNullException(nameof(tableauRegroupements)); }

            // Caches the result per account code, so accounts that share a code run the matcher
            // only once.
            var regroupementParCode = new Dictionary<string, string>();

            Func<string, CalculRacine[], string> fnRegroupement;

            switch (modeCalculRegroupement)
            {
                case BRIDATOEnumModeCalculRegroupement.Racine:
                    fnRegroupement = TrouverRegroupement;
                    break;
                case BRIDATOEnumModeCalculRegroupement.Regroupement:
                    // In Regroupement and Categorie mode accounts are left unchanged; the null
                    // checks above still apply.
                    return;
                case BRIDATOEnumModeCalculRegroupement.Categorie:
                    return;
                default:
                    fnRegroupement = TrouverRegroupement;
                    break;
            }

            foreach (var unCompte in comptes)
            {
                // Accounts that already carry a grouping are kept as they are.
                if (string.IsNullOrEmpty(unCompte.Regroupement))
                {
                    if (!regroupementParCode.TryGetValue(unCompte.Code, out string regroupement))
                    {
                        regroupement = fnRegroupement(unCompte.Code, tableauRegroupements);
                        regroupementParCode[unCompte.Code] = regroupement;
                    }

                    unCompte.Regroupement = regroupement;
                }
            }
        }

        #region ----- Helpers -----

        public static string TrouverRegroupement(string compte, IList<CalculRacine> tableauRegroupement)
        {
            // A blank account code gets no grouping.
            if (string.IsNullOrWhiteSpace(compte))
            {
                return string.Empty;
            }

            // Trailing zeros are removed before matching, e.g. "601000" is tested as "601" and
            // "1000" as "1"; an all-zero code becomes "".
            var racinePourRecuperationRegroupement = SupprimerZerosFin(compte);

            for (int i = 0; i < tableauRegroupement.Count; i++)
            {
                var enregistrement = tableauRegroupement[i];
                var dernierEnregistrement = i == tableauRegroupement.Count - 1;

                // An entry with an empty Racine acts as a catch-all only when it is the last one;
                // an empty Racine anywhere else is skipped.
                if (dernierEnregistrement && string.IsNullOrEmpty(enregistrement.Racine))
                {
                    return enregistrement.Code;
                }

                var racineTableauRepartition = enregistrement.Racine;
                if (!string.IsNullOrEmpty(racineTableauRepartition))
                {
                    // Racine is a ';'-separated list, and each item is either a prefix such as
                    // "60" or a "debut:fin" range.
                    foreach (var uneRacine in racineTableauRepartition.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        if (!uneRacine.Contains(":"))
                        {
                            if (CommencePar(racinePourRecuperationRegroupement, uneRacine))
                            {
                                return enregistrement.Code;
                            }
                        }
                        else
                        {
                            string[] tableauRacines = uneRacine.Split(new[] { ':' });
                            // An item with more than one ':' is ignored.
                            if (tableauRacines.Length == 2)
                            {
                                var racineDebut = tableauRacines[0];
                                var racineFin = tableauRacines[1];
                                // A range matches when the account starts with fin or lies between
                                // debut and fin in ordinal order; with "601:604", "6025" matches
                                // because it sorts between them, and "6045" matches because it
                                // starts with "604".
                                if (CommencePar(racinePourRecuperationRegroupement, racineFin) || SituerEntre(racinePourRecuperationRegroupement, racineDebut, racineFin))
                                {
                                    return enregistrement.Code;
                                }
                            }
                        }
                    }
                }
            }

            return string.Empty;
        }

        private static bool CommencePar(string compte, string debut)
        {
            // Ordinal comparison keeps the match independent of the current culture.
            return compte.StartsWith(debut, StringComparison.Ordinal);
        }

        private static bool SituerEntre(string compte, string debut, string fin)
        {
            // The comparison goes character by character, not by numeric value, so "6" sorts
            // before "601" and falls outside "601:604".
            return string.Compare(compte, debut, StringComparison.Ordinal) >= 0 && string.Compare(compte, fin, StringComparison.Ordinal) <= 0;
        }

        private static string SupprimerZerosFin(string compte)
        {
            // The length check ends the loop when every character was a zero.
            while (compte.Length > 0 && compte.EndsWith("0"))
            {
                compte = compte.Substring(0, compte.Length - 1);
            }

            return compte;
        }

        #endregion
    }
}
