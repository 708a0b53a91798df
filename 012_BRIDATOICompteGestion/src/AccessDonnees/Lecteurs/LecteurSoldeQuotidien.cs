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
    /// <summary>
    /// Reads daily balances for years N, NP1 and NM1.
    /// </summary>
    internal static class LecteurSoldeQuotidien
    {
        /// <summary>
        /// Obention des soldes quotidiens sur tous les exercices pour la racine de compte passée en paramètre
        /// </summary>
        /// <param name="cnx"></param>
        /// <param name="parametresDossier"></param>
        /// <param name="racine">Racine de compte</param>
        /// <param name="possedeExerciceNP1">Booléen témoignant de l'existence</param>
        /// <param name="possedeExerciceNM1"></param>
        /// <param name="lettrage"></param>
        /// <returns></returns>
        public static SoldeCompteQuotidien[] ObtenirSoldesComptesQuotidiens(
            BRIDATOBddMySQLCnx cnx,
            ParametreDossier parametresDossier,
            string racine,
            bool possedeExerciceNP1,
            bool possedeExerciceNM1,
            bool lettrage)
        {
            List<SoldeCompteQuotidien> soldeQuotidien = new List<SoldeCompteQuotidien>();

            // Must run before the queries: it may rewrite racine, and its result decides whether
            // amounts are summed or subtracted.
            bool inverserSomme = GestionnaireRacineCompte.NormaliserRacineCompte(ref racine);

            // Pas de solde récupéré le mois d'ouverture si mois court et si pas renseigné comme mois uniformisé (sauf pour le mois (exercice -1) embarqué)
            SoldeCompteQuotidien[] soldesComptesQuotidiensN = ObtenirSoldesComptesQuotidiensN(cnx, parametresDossier, racine, possedeExerciceNM1, inverserSomme, lettrage);
            soldeQuotidien.AddRange(soldesComptesQuotidiensN);

            if (possedeExerciceNP1)
            {
                // NP1 is built from the end date of year N and the NM1 flag.
                SoldeCompteQuotidien[] soldesComptesQuotidiensNP1 = ObtenirSoldesComptesQuotidiensNP1(cnx, parametresDossier, racine, possedeExerciceNM1, inverserSomme, lettrage);
                soldeQuotidien.AddRange(soldesComptesQuotidiensNP1);
            }

            if (possedeExerciceNM1)
            {
                // NM1 is built from the previous year's own dates only, without photo mode or
                // value date.
                SoldeCompteQuotidien[] soldesComptesQuotidiensNM1 = ObtenirSoldesComptesQuotidiensNM1(cnx, parametresDossier, racine, inverserSomme, lettrage);
                soldeQuotidien.AddRange(soldesComptesQuotidiensNM1);
            }

            return soldeQuotidien.ToArray();
        }

        /// <summary>
        /// Obtention des soldes quotidiens sur l'exercice N pour la racine de compte passée en paramètre
        /// </summary>
        /// <param name="cnx"></param>
        /// <param name="parametresDossier"></param>
        /// <param name="racine">Racine de compte</param>
        /// <param name="possedeExerciceNM1"></param>
        /// <param name="inverserSomme">Booléen indiquant si l'on doit soustraire les montants au lieu de les additionner</param>
        /// <param name="lettrage">Booléen indiquant s'il faut appliquer ou non la condition de lettrage</param>
        /// <returns></returns>
        public static SoldeCompteQuotidien[] ObtenirSoldesComptesQuotidiensN(
            BRIDATOBddMySQLCnx cnx,
            ParametreDossier parametresDossier,
            string racine,
            bool possedeExerciceNM1,
            bool inverserSomme,
            bool lettrage)
        {
            List<SoldeCompteQuotidien> soldeQuotidien = new List<SoldeCompteQuotidien>();

            string requete = SoldeQuotidienSQLFactory.ConstruireRequeteRecuperationSoldesQuotidiensComptesN(
                racine,
                parametresDossier.FinEx0,
                possedeExerciceNM1,
                inverserSomme,
                ParametreDossierExtension.ICompteModePhoto(parametresDossier),
                parametresDossier.DateValeurIcompte,
                lettrage
            );
            // Failures are logged and rethrown, so callers never receive a partial set.
            try
            {
                using ACDSQL sql = new ACDSQL(cnx);
                sql.Exec(requete);

                while (sql.Suivant())
                {
                    // Columns map by position: code, label, grouping, year, month, day, balance.
                    // The balance is rounded to two decimals, for example 7.005 becomes 7.01.
                    soldeQuotidien.Add(new SoldeCompteQuotidien
                    {
                        Code = sql.Col(0),
                        Intitule = sql.Col(1),
                        Regroupement = sql.Col(2),
                        Annee = sql.ColInt(3),
                        Mois = sql.ColInt(4),
                        Jour = sql.ColInt(5),
                        Solde = Math.Round(sql.ColDecimal(6), 2, MidpointRounding.AwayFromZero),
                        Exercice = 0
                    });
                }
            }
            catch (Exception e)
            {
                // The log text says monthly balances for year N, even though daily balances are
                // read here.
                BRIDATOLog.Log(BRIDATOEnumLogMetier.Invalide, BRIDATOEnumLogClasse.SQL, "Une erreur est survenue lors de la récupération des soldes mensuels pour l'exercice N :" + e.Message);
                throw;
            }

            return soldeQuotidien.ToArray();
        }

        /// <summary>
        /// Obtention des soldes quotidiens sur l'exercice NP1 pour la racine de compte passée en paramètre
        /// </summary>
        /// <param name="cnx"></param>
        /// <param name="parametresDossier"></param>
        /// <param name="racine">Racine de compte</param>
        /// <param name="possedeExerciceNM1"></param>
        /// <param name="inverserSomme">Booléen indiquant si l'on doit soustraire les montants au lieu de les additionner</param>
        /// <param name="lettrage"></param>
        /// <returns></returns>
        public static SoldeCompteQuotidien[] ObtenirSoldesComptesQuotidiensNP1(
            BRIDATOBddMySQLCnx cnx,
            ParametreDossier parametresDossier,
            string racine,
            bool possedeExerciceNM1,
            bool inverserSomme,
            bool lettrage)
        {
            List<SoldeCompteQuotidien> soldeQuotidien = new List<SoldeCompteQuotidien>();

            string requete = SoldeQuotidienSQLFactory.ConstruireRequeteRecuperationSoldesQuotidiensComptesNP1(
                racine,
                parametresDossier.FinEx0,
                possedeExerciceNM1,
                inverserSomme,
                ParametreDossierExtension.ICompteModePhoto(parametresDossier),
                parametresDossier.DateValeurIcompte,
                lettrage
            );
            try
            {
                using ACDSQL sql = new ACDSQL(cnx);
                sql.Exec(requete);
                while (sql.Suivant())
                {
                    // Same mapping as year N, tagged Exercice 1.
                    soldeQuotidien.Add(new SoldeCompteQuotidien
                    {
                        Code = sql.Col(0),
                        Intitule = sql.Col(1),
                        Regroupement = sql.Col(2),
                        Annee = sql.ColInt(3),
                        Mois = sql.ColInt(4),
                        Jour = sql.ColInt(5),
                        Solde = Math.Round(sql.ColDecimal(6), 2, MidpointRounding.AwayFromZero),
                        Exercice = 1
                    });
                }
            }
            catch (Exception e)
            {
                // This message names year N while this method reads year NP1.
                BRIDATOLog.Log(BRIDATOEnumLogMetier.Invalide, BRIDATOEnumLogClasse.SQL, "Une erreur est survenue lors de la récupération des soldes mensuels pour l'exercice N :" + e.Message);
                throw;
            }
            return soldeQuotidien.ToArray();
        }

        /// <summary>
        /// Obtention des soldes quotidiens sur l'exercice NM1 pour la racine de compte passée en paramètre
        /// </summary>
        /// <param name="cnx"></param>
        /// <param name="parametresDossier"></param>
        /// <param name="racine">Racine de compte</param>
        /// <param name="inverserSomme">Booléen indiquant si l'on doit soustraire les montants au lieu de les additionner</param>
        /// <param name="lettrage"></param>
        /// <returns></returns>
        public static SoldeCompteQuotidien[] ObtenirSoldesComptesQuotidiensNM1(
            BRIDATOBddMySQLCnx cnx,
            ParametreDossier parametresDossier,
            string racine,
            bool inverserSomme,
            bool lettrage)
        {
            List<SoldeCompteQuotidien> soldeQuotidien = new List<SoldeCompteQuotidien>();

            string requete = SoldeQuotidienSQLFactory.ConstruireRequeteRecuperationSoldesQuotidiensComptesNM1(
                parametresDossier.DebEx1,
                parametresDossier.FinEx1,
                racine,
                inverserSomme,
                lettrage
            );
            try
            {
                using ACDSQL sql = new ACDSQL(cnx);
                sql.Exec(requete);
                while (sql.Suivant())
                {
                    // Same mapping as year N, tagged Exercice 2.
                    soldeQuotidien.Add(new SoldeCompteQuotidien
                    {
                        Code = sql.Col(0),
                        Intitule = sql.Col(1),
                        Regroupement = sql.Col(2),
                        Annee = sql.ColInt(3),
                        Mois = sql.ColInt(4),
                        Jour = sql.ColInt(5),
                        Solde = Math.Round(sql.ColDecimal(6), 2, MidpointRounding.AwayFromZero),
                        Exercice = 2
                    });
                }
            }
            catch (Exception e)
            {
                // This message names year N while this method reads year NM1.
                BRIDATOLog.Log(BRIDATOEnumLogMetier.Invalide, BRIDATOEnumLogClasse.SQL, "Une erreur est survenue lors de la récupération des soldes mensuels pour l'exercice N :" + e.Message);
                throw;
            }
            return soldeQuotidien.ToArray();
        }
    }
}
