/*
 * Reads the daily running balances of the accounts under one account root, tagging each row with
 * the exercise it belongs to. Each public method builds an SQL text through
 * EncoursJournaliersSQLFactory from the root, the sum-inversion flag, a date bound, the photo mode
 * and the value date. It then passes that text and an exercise tag to LireEncoursJournalier, which
 * runs the query on the caller's open connection and maps every row to an EncoursJournalier.
 * Nothing is kept between calls.
 */
using BRIDATO.ICompte.Gestion.Entites.Comptes;
using BRIDATO.ICompte.Gestion.Entites.Enums;
using BRIDATO.ICompte.Gestion.Factories.SQL;
using BRIDATO.SQL;
using System;
using System.Collections.Generic;

namespace BRIDATO.ICompte.Gestion.AccessDonnees.Lecteurs
{
    internal class LecteurEncoursJournaliers
    {
        /// <summary>
        /// Maps columns by position, so the query built by the factory must return them in this
        /// order. Only the first character of columns 0 and 1 is read, so neither may be empty.
        /// Columns 5, 6 and 7 are year, month and day, and an impossible date makes the DateTime
        /// constructor throw. The exercise tag is not read from the row: it is copied from the
        /// argument onto every object.
        /// </summary>
        private static EncoursJournalier[] LireEncoursJournalier(BRIDATOBddMySQLCnx cnx, string requete, BRIDATOEnumExerciceRelatif exercice)
        {
            List<EncoursJournalier> encoursJournaliers = new List<EncoursJournalier>();
            // The reader is disposed once the loop ends or throws. Errors reach the caller
            // unlogged.
            using (ACDSQL sql = new ACDSQL(cnx))
            {
                sql.Exec(requete);

                while (sql.Suivant())
                {
                    // Column 1 counts as lettrable only when its first character is an uppercase
                    // 'O'. The balance is rounded to 2 places away from zero, so 1234.565 becomes
                    // 1234.57 and -0.005 becomes -0.01.
                    encoursJournaliers.Add(new EncoursJournalier
                    {
                        CategorieCompte = sql.Col(0)[0],
                        CompteLettrable = sql.Col(1)[0] == 'O',
                        CodeCompte = sql.Col(2),
                        LibelleCompte = sql.Col(3),
                        Regroupement = sql.Col(4),
                        DateLigneEcriture = new DateTime(sql.ColInt(5), sql.ColInt(6), sql.ColInt(7)),
                        Solde = Math.Round(sql.ColDecimal(8), 2, MidpointRounding.AwayFromZero),
                        ExerciceRelatif = exercice,
                        LibelleLigneEcriture = sql.Col(9),
                        NatureJournal = sql.ColInt(10),
                    });
                }
            }

            // A query with no rows gives an empty array, never null.
            return encoursJournaliers.ToArray();
        }

        /// <summary>
        /// Requête renvoyant les encours journaliers des comptes d'exercice RAN.
        /// </summary>
        /// <param name="cnx"></param>
        /// <param name="racineCompte"></param>
        /// <param name="inverserSomme"></param>
        /// <param name="dateDebutExerciceN"></param>
        /// <param name="iCompteModePhoto"></param>
        /// <param name="dateValeuriCompte"></param>
        /// <returns></returns>
        public static EncoursJournalier[] ObtenirEncoursJournalierRAN(BRIDATOBddMySQLCnx cnx, string racineCompte, bool inverserSomme, DateTime dateDebutExerciceN, bool iCompteModePhoto, DateTime dateValeuriCompte)
        {
            // This query is bounded by the start date of exercise N, and its rows are tagged N.
            string requete = EncoursJournaliersSQLFactory.ConstruireRequeteRecuperationEncoursJournaliersRAN(racineCompte, inverserSomme, dateDebutExerciceN, iCompteModePhoto, dateValeuriCompte);
            return LireEncoursJournalier(cnx, requete, BRIDATOEnumExerciceRelatif.N);
        }

        /// <summary>
        /// Requête renvoyant les encours journaliers des comptes d'exercice N.
        /// </summary>
        /// <param name="cnx"></param>
        /// <param name="racineCompte"></param>
        /// <param name="inverserSomme"></param>
        /// <param name="dateFinExerciceN"></param>
        /// <param name="iCompteModePhoto"></param>
        /// <param name="dateValeuriCompte"></param>
        /// <returns></returns>
        public static EncoursJournalier[] ObtenirEncoursJournalierN(BRIDATOBddMySQLCnx cnx, string racineCompte, bool inverserSomme, DateTime dateFinExerciceN, bool iCompteModePhoto, DateTime dateValeuriCompte)
        {
            // Same pipeline as the RAN read, but bounded by the end date of exercise N.
            string requete = EncoursJournaliersSQLFactory.ConstruireRequeteRecuperationEncoursJournaliersN(racineCompte, inverserSomme, dateFinExerciceN, iCompteModePhoto, dateValeuriCompte);
            return LireEncoursJournalier(cnx, requete, BRIDATOEnumExerciceRelatif.N);
        }

        /// <summary>
        /// Requête renvoyant les encours journaliers des comptes d'exercice NP1.
        /// </summary>
        /// <param name="cnx"></param>
        /// <param name="racineCompte"></param>
        /// <param name="inverserSomme"></param>
        /// <param name="dateFinExerciceN"></param>
        /// <param name="iCompteModePhoto"></param>
        /// <param name="dateValeuriCompte"></param>
        /// <returns></returns>
        public static EncoursJournalier[] ObtenirEncoursJournalierNP1(BRIDATOBddMySQLCnx cnx, string racineCompte, bool inverserSomme, DateTime dateFinExerciceN, bool iCompteModePhoto, DateTime dateValeuriCompte)
        {
            // Also takes the end of exercise N as its bound; only the tag differs, set to NP1.
            string requete = EncoursJournaliersSQLFactory.ConstruireRequeteRecuperationEncoursJournaliersNP1(racineCompte, inverserSomme, dateFinExerciceN, iCompteModePhoto, dateValeuriCompte);
            return LireEncoursJournalier(cnx, requete, BRIDATOEnumExerciceRelatif.NP1);
        }
    }
}
