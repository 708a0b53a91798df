using System;
using System.Collections.Generic;
using System.Linq;

using BRIDATO.ICompte.Gestion.Entites.Comptes;

namespace BRIDATO.ICompte.Gestion.Logic
{
    /// <summary>
    /// Helper de regroupement — prend une collection de SoldeCompteMensuel
    /// et la transforme en tableau de Compte avec ses soldes mensuels par exercice.
    /// </summary>
    public static class GestionnaireSoldeCompteMensuel
    {
        /// <summary>
        /// Accounts come out sorted by code and take the label of their first row.
        /// </summary>
        public static Compte[] AgregerSoldesMensuelsParComptes(IEnumerable<SoldeCompteMensuel> soldesMensuels, Entites.Dossier.D_Compta.ParametreDossier parametresDossier)
        {
            if (soldesMensuels == null) { throw new ArgumentNullException(nameof(soldesMensuels)); }

            return soldesMensuels
                .GroupBy(s => s.Code)
                .OrderBy(g => g.Key)
                .Select(groupeCompte =>
                {
                    var compte = new Compte { Code = groupeCompte.Key, Intitule = groupeCompte.First().Intitule };

                    foreach (var groupeExercice in groupeCompte.GroupBy(s => s.Exercice))
                    {
                        // First month of the fiscal year: N at DebEx0, N+1 the day after FinEx0, N-1 at DebEx1.
                        var debutExercice = groupeExercice.Key == 1 ? parametresDossier.FinEx0.AddDays(1) : groupeExercice.Key == 2 ? parametresDossier.DebEx1 : parametresDossier.DebEx0;
                        var soldesParMois = ConstruireTableauSoldeMensuel(groupeExercice, debutExercice);

                        // Fiscal year keys: 0 is N, 1 is N+1, 2 is N-1; other keys are ignored.
                        switch (groupeExercice.Key)
                        {
                            case 0:
                                compte.SoldesN = soldesParMois;
                                break;
                            case 1:
                                compte.SoldesNP1 = soldesParMois;
                                break;
                            case 2:
                                compte.SoldesNM1 = soldesParMois;
                                break;
                        }
                    }

                    return compte;
                })
                .ToArray();
        }

        /// <summary>
        /// Index i holds month i+1 of the fiscal year summed over rows; missing months are 0, and the
        /// length is the highest such month, e.g. months 1 and 3 of a January year give [a, 0, c],
        /// months 7 and 1 of a July year give [g, 0, 0, 0, 0, 0, a]. Months are counted on from the
        /// first one, so a year longer than 12 months keeps the same calendar month of two years
        /// apart.
        /// </summary>
        private static decimal[] ConstruireTableauSoldeMensuel(IEnumerable<SoldeCompteMensuel> soldesMensuels, DateTime debutExercice)
        {
            var soldeParMois = soldesMensuels
                .GroupBy(s => (s.Annee - debutExercice.Year) * 12 + s.Mois - debutExercice.Month + 1)
                .ToDictionary(g => g.Key, g => g.Sum(x => x.Solde));

            if (soldeParMois.Count == 0)
            {
                return Array.Empty<decimal>();
            }

            var dernierMois = soldeParMois.Keys.Max();
            // A month below 1 is never written; a highest month of 0 or less makes this allocation
            // fail or leave an empty array.
            var soldes = new decimal[dernierMois];
            for (int i = 1; i <= dernierMois; i++)
            {
                soldes[i - 1] = soldeParMois.TryGetValue(i, out decimal solde) ? solde : 0m;
            }

            return soldes;
        }
    }
}
