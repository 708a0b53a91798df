/*
 * Turns flat daily balance rows into one Compte per account code, ordered by code. Each Compte
 * holds a per-day balance array for exercice 0, 1 and 2. AgregerSoldesQuotidiensParComptes groups
 * rows by code and then by exercice, and passes each exercice group to
 * ConstruireTableauSoldeQuotidien. That method sums the rows for each day and fills missing days
 * with zero.
 */
using BRIDATO.ICompte.Gestion.Entites.Comptes;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BRIDATO.ICompte.Gestion.Logic
{
    public static class GestionnaireSoldeCompteQuotidien
    {
        public static Compte[] AgregerSoldesQuotidiensParComptes(IEnumerable<SoldeCompteQuotidien> soldesQuotidiens)
        {
            // A null sequence is rejected, while an empty one yields an empty array.
            if (soldesQuotidiens == null)
                throw new ArgumentNullException(nameof(soldesQuotidiens));

            var comptes = soldesQuotidiens
                .GroupBy(s => s.Code)
                .OrderBy(g => g.Key)
                .Select(groupeCompte =>
                {
                    // Intitule and Regroupement come from the first row of the code's group, so
                    // different values on later rows are ignored.
                    var premier = groupeCompte.First();
                    var compte = new Compte
                    {
                        Code = groupeCompte.Key,
                        Intitule = premier.Intitule,
                        Regroupement = premier.Regroupement
                    };

                    // Séparez les soldes par exercice
                    var groupesParExercice = groupeCompte.GroupBy(s => s.Exercice);
                    foreach (var groupeExercice in groupesParExercice)
                    {
                        var soldeDates = ConstruireTableauSoldeQuotidien(groupeExercice);

                        // Exercice 0 maps to N, 1 to NP1 and 2 to NM1. Rows with any other
                        // exercice value are dropped silently.
                        switch (groupeExercice.Key)
                        {
                            case 0:
                                compte.SoldesNJour = soldeDates;
                                break;
                            case 1:
                                compte.SoldesNP1Jour = soldeDates;
                                break;
                            case 2:
                                compte.SoldesNM1Jour = soldeDates;
                                break;
                        }
                    }

                    // Assurez-vous que les tableaux ne sont pas nuls pour les exercices où il n'y avait pas de soldes
                    // Le modèle attend des tableaux, pas des references null
                    if (compte.SoldesNJour == null) compte.SoldesNJour = Array.Empty<SoldeDate>();
                    if (compte.SoldesNP1Jour == null) compte.SoldesNP1Jour = Array.Empty<SoldeDate>();
                    if (compte.SoldesNM1Jour == null) compte.SoldesNM1Jour = Array.Empty<SoldeDate>();

                    return compte;
                });
            return comptes.ToArray();
        }

        /// <summary>
        /// Walks the year/month groups in chronological order and emits one entry per day, from the
        /// 1st up to the last day that has a row. Days without rows get zero, and days after that
        /// last day are not emitted. For example, rows on the 3rd and 5th yield days 1 to 5, with 0
        /// on days 1, 2 and 4.
        /// </summary>
        private static SoldeDate[] ConstruireTableauSoldeQuotidien(IEnumerable<SoldeCompteQuotidien> soldesQuotidiens)
        {
            var resultat = new List<SoldeDate>();

            var groupesParMois = soldesQuotidiens
                .GroupBy(d => new { Annee = d.Annee, Mois = d.Mois })
                .OrderBy(g => g.Key.Annee)
                .ThenBy(g => g.Key.Mois);

            foreach (var mois in groupesParMois)
            {
                // Rows for the same day are summed, so duplicate rows add up rather than overwrite
                // each other.
                var soldesParJour = mois
                    .GroupBy(d => d.Jour)
                    .ToDictionary(
                        g => g.Key,
                        g => g.Sum(x => x.Solde)
                    );

                var maxJour = soldesParJour.Keys.Max();

                for (int jour = 1; jour <= maxJour; jour++)
                {
                    // When the day has no entry, TryGetValue leaves solde at its default of zero.
                    soldesParJour.TryGetValue(jour, out var solde);
                    // A Jour greater than the month's length makes this constructor throw.
                    var date = new DateTime(mois.Key.Annee, mois.Key.Mois, jour);
                    resultat.Add(new SoldeDate { Date = date, Solde = solde });
                }
            }

            return resultat.ToArray();
        }
    }
}
