/*
 * Collects the monthly balances of the accounts under one root for exercise N and, when the file
 * has them, for NP1 and NM1. The entry method normalizes the root once; the normalized root and
 * the inversion flag it returns are then passed to each per-exercise reader. Each reader builds
 * its query through SoldeMensuelSQLFactory, runs it on the caller's connection and maps rows to
 * SoldeCompteMensuel with a numeric exercise code: 0 for N, 1 for NP1, 2 for NM1. Any read error
 * is logged and rethrown.
 */
using BRIDATO.ICompte.Gestion.Entites.Comptes;
using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;
using BRIDATO.ICompte.Gestion.Entites.Dossier.Extension;
using BRIDATO.ICompte.Gestion.Factories.SQL;
using BRIDATO.ICompte.Gestion.Logic;
using BRIDATO.Log;
using BRIDATO.SQL;
using System;
using System.Collections.Generic;

namespace BRIDATO.ICompte.Gestion.AccessDonnees.Lecteurs
{
    internal static class LecteurSoldeMensuel
    {
        /// <summary>
        /// The result lists all N rows first, then NP1 rows, then NM1 rows. Use the Exercice field
        /// to tell them apart.
        /// </summary>
        public static SoldeCompteMensuel[] ObtenirSoldeComptesMensuels(
            BRIDATOBddMySQLCnx cnx,
            ParametreDossier parametresDossier,
            string racineSoldeCompte,
            bool possedeExerciceNP1,
            bool possedeExerciceNM1)
        {
            List<SoldeCompteMensuel> soldeMensuel = new List<SoldeCompteMensuel>();

            // The root is rewritten in place. The returned flag tells the queries whether to
            // subtract the amounts.
            bool inverserSomme = GestionnaireRacineCompte.NormaliserRacineCompte(ref racineSoldeCompte);

            // Pas de solde récupéré le mois d'ouverture si mois court et si pas renseigné comme mois uniformisé (sauf pour le mois (exercice -1) embarqué)
            SoldeCompteMensuel[] soldesComptesMensuelsN = ObtenirSoldesComptesMensuelsN(cnx, parametresDossier, racineSoldeCompte, possedeExerciceNM1, inverserSomme);
            // N is always read. possedeExerciceNM1 is passed along because the N query depends on
            // it.
            soldeMensuel.AddRange(soldesComptesMensuelsN);

            // Without NP1, nothing is added for it.
            if (possedeExerciceNP1)
            {
                SoldeCompteMensuel[] soldesComptesMensuelsNP1 = ObtenirSoldesComptesMensuelsNP1(cnx, parametresDossier, racineSoldeCompte, possedeExerciceNM1, inverserSomme);
                soldeMensuel.AddRange(soldesComptesMensuelsNP1);
            }

            // NM1 is read last and does not take the NP1 flag.
            if (possedeExerciceNM1)
            {
                SoldeCompteMensuel[] soldesComptesMensuelsNM1 = ObtenirSoldesComptesMensuelsNM1(cnx, parametresDossier, racineSoldeCompte, inverserSomme);
                soldeMensuel.AddRange(soldesComptesMensuelsNM1);
            }

            // Returns the three lists concatenated, with no extra sorting.
            return soldeMensuel.ToArray();
        }

        /// <summary>
        /// Obtention des soldes mensuels de l'exercice N pour le groupement de compte passé en paramètre
        /// </summary>
        /// <param name="cnx"></param>
        /// <param name="parametresDossier"></param>
        /// <param name="racineSoldeCompte">Racine de compte</param>
        /// <param name="possedeExerciceNM1">Dossier possédant un exercice NM1</param>
        /// <param name="inverserSomme">Booléen indiquant si l'on doit soustraire les montants au lieu de les additionner</param>
        /// <returns></returns>
        public static SoldeCompteMensuel[] ObtenirSoldesComptesMensuelsN(
            BRIDATOBddMySQLCnx cnx,
            ParametreDossier parametresDossier,
            string racineSoldeCompte,
            bool possedeExerciceNM1,
            bool inverserSomme)
        {
            List<SoldeCompteMensuel> soldeMensuel = new List<SoldeCompteMensuel>();

            // The query is bounded by the end of exercise N and honours photo mode and the value
            // date.
            string requete = SoldeMensuelSQLFactory.ConstruireRequeteRecuperationSoldesMensuelsCompteN(
                racineSoldeCompte,
                parametresDossier.FinEx0,
                possedeExerciceNM1,
                inverserSomme,
                ParametreDossierExtension.ICompteModePhoto(parametresDossier),
                parametresDossier.DateValeurIcompte
            );
            // The try wraps both execution and mapping, so a bad column value is logged as well.
            try
            {
                using ACDSQL sql = new ACDSQL(cnx);
                sql.Exec(requete);
                while (sql.Suivant())
                {
                    // Column order: code, label, grouping, year, month, balance. The balance is
                    // rounded to 2 places away from zero, so -12.345 becomes -12.35.
                    soldeMensuel.Add(new SoldeCompteMensuel
                    {
                        Code = sql.Col(0),
                        Intitule = sql.Col(1),
                        Regroupement = sql.Col(2),
                        Annee = sql.ColInt(3),
                        Mois = sql.ColInt(4),
                        Solde = Math.Round(sql.ColDecimal(5), 2, MidpointRounding.AwayFromZero),
                        Exercice = 0
                    });
                }
            }
            catch (Exception e)
            {
                // The error is logged with its message, then rethrown unchanged, so the caller
                // sees the original exception.
                BRIDATOLog.Log(BRIDATOEnumLogMetier.Invalide, BRIDATOEnumLogClasse.SQL, "Une erreur est survenue lors de la récupération des soldes mensuels pour l'exercice N :" + e.Message);
                throw;
            }

            return soldeMensuel.ToArray();
        }

        /// <summary>
        /// Obtention des soldes mensuels de l'exercice NP1 pour le groupement de compte passé en paramètre
        /// </summary>
        /// <param name="cnx"></param>
        /// <param name="parametresDossier"></param>
        /// <param name="racineSoldeCompte">Racine de compte</param>
        /// <param name="possedeExerciceNM1">Dossier possédant un exercice NM1</param>
        /// <param name="inverserSomme">Booléen indiquant si l'on doit soustraire les montants au lieu de les additionner</param>
        /// <returns></returns>
        public static SoldeCompteMensuel[] ObtenirSoldesComptesMensuelsNP1(
            BRIDATOBddMySQLCnx cnx,
            ParametreDossier parametresDossier,
            string racineSoldeCompte,
            bool possedeExerciceNM1,
            bool inverserSomme)
        {
            List<SoldeCompteMensuel> soldeMensuel = new List<SoldeCompteMensuel>();

            // Takes the same arguments as the N query, again bounded by the end of exercise N.
            string requete = SoldeMensuelSQLFactory.ConstruireRequeteRecuperationSoldesMensuelsComptesNP1(
                racineSoldeCompte,
                parametresDossier.FinEx0,
                possedeExerciceNM1,
                inverserSomme,
                ParametreDossierExtension.ICompteModePhoto(parametresDossier),
                parametresDossier.DateValeurIcompte
            );
            try
            {
                using ACDSQL sql = new ACDSQL(cnx);
                sql.Exec(requete);
                while (sql.Suivant())
                {
                    // Mapped like N, but tagged 1.
                    soldeMensuel.Add(new SoldeCompteMensuel
                    {
                        Code = sql.Col(0),
                        Intitule = sql.Col(1),
                        Regroupement = sql.Col(2),
                        Annee = sql.ColInt(3),
                        Mois = sql.ColInt(4),
                        Solde = Math.Round(sql.ColDecimal(5), 2, MidpointRounding.AwayFromZero),
                        Exercice = 1
                    });
                }
            }
            catch (Exception e)
            {
                // Logs under the NP1 label and rethrows.
                BRIDATOLog.Log(BRIDATOEnumLogMetier.Invalide, BRIDATOEnumLogClasse.SQL, "Une erreur est survenue lors de la récupération des soldes mensuels pour l'exercice NP1 :" + e.Message);
                throw;
            }
            return soldeMensuel.ToArray();
        }

        /// <summary>
        /// Obtention des soldes mensuels de l'exercice NM1 pour le groupement de compte passé en paramètre
        /// </summary>
        /// <param name="cnx"></param>
        /// <param name="parametresDossier"></param>
        /// <param name="racineSoldeCompte">Racine de compte</param>
        /// <param name="inverserSomme">Booléen indiquant si l'on doit soustraire les montants au lieu de les additionner</param>
        /// <returns></returns>
        public static SoldeCompteMensuel[] ObtenirSoldesComptesMensuelsNM1(
            BRIDATOBddMySQLCnx cnx,
            ParametreDossier parametresDossier,
            string racineSoldeCompte,
            bool inverserSomme)
        {
            List<SoldeCompteMensuel> soldeMensuel = new List<SoldeCompteMensuel>();

            // Uses only the prior-exercise bounds DebEx1 and FinEx1, with no photo mode or value
            // date.
            string requete = SoldeMensuelSQLFactory.ConstuireRequeteRecuperationSoldesMensuelsComptesNM1(
                parametresDossier.DebEx1,
                parametresDossier.FinEx1,
                racineSoldeCompte,
                inverserSomme
            );
            try
            {
                using ACDSQL sql = new ACDSQL(cnx);
                sql.Exec(requete);
                while (sql.Suivant())
                {
                    // Mapped like N, but tagged 2.
                    soldeMensuel.Add(new SoldeCompteMensuel
                    {
                        Code = sql.Col(0),
                        Intitule = sql.Col(1),
                        Regroupement = sql.Col(2),
                        Annee = sql.ColInt(3),
                        Mois = sql.ColInt(4),
                        Solde = Math.Round(sql.ColDecimal(5), 2, MidpointRounding.AwayFromZero),
                        Exercice = 2
                    });
                }
            }
            catch (Exception e)
            {
                // Logs under the NM1 label and rethrows.
                BRIDATOLog.Log(BRIDATOEnumLogMetier.Invalide, BRIDATOEnumLogClasse.SQL, "Une erreur est survenue lors de la récupération des soldes mensuels pour l'exercice NM1 :" + e.Message);
                throw;
            }
            return soldeMensuel.ToArray();
        }
    }
}
