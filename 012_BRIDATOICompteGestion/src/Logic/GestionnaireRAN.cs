/*
 * Applies opening balances (RAN) to accounts and turns each account's monthly movement arrays into
 * running balances. AppliquerRANEtCumulerSoldes looks up each account's opening balance by code,
 * cumulates N from that balance, N-1 from zero, and N+1 from the last cumulated N value, so the
 * current and following years form one chain. VentilerSoldesRAN only assigns opening balances and
 * does not cumulate. Both methods modify the Compte objects they are given.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using BRIDATO.ICompte.Gestion.Entites.Comptes;
using BRIDATO.ICompte.Gestion.Entites.Enums;

namespace BRIDATO.ICompte.Gestion.Logic
{
    public static class GestionnaireRAN
    {
        /// <summary>
        /// ToDictionary throws ArgumentException if soldesRAN holds the same code twice, and an
        /// account with no entry gets ran = 0.
        /// </summary>
        public static void AppliquerRANEtCumulerSoldes(Compte[] comptes, SoldeCompteRAN[] soldesRAN)
        {
            // Index des soldes RAN par code de compte (0 si absent)
            var soldeRanParCompte = soldesRAN.ToDictionary(s => s.Code, s => s.Solde);

            foreach (var unCompte in comptes)
            {
                // Affectation SoldeRAN
                soldeRanParCompte.TryGetValue(unCompte.Code, out decimal ran);
                // A zero opening balance is stored as null, so an absent entry and an explicit 0
                // look the same afterwards.
                unCompte.SoldeRAN = ran != 0m ? ran : (decimal?)null;

                // N : point de départ = ran ; N+1 : point de départ = dernier SoldeN (ou ran si pas de N).
                unCompte.SoldesN = CumulerDepuis(unCompte.SoldesN, ran);
                unCompte.SoldesNM1 = CumulerDepuis(unCompte.SoldesNM1, decimal.Zero);
                var pointDepartN = ran;
                if (unCompte.SoldesN != null && unCompte.SoldesN.Length > 0)
                {
                    // Example: ran 100 and SoldesN [10, -5] become [110, 105], so N+1 starts from
                    // 105; with no N months it starts from 100.
                    pointDepartN = unCompte.SoldesN[unCompte.SoldesN.Length - 1];
                }

                unCompte.SoldesNP1 = CumulerDepuis(unCompte.SoldesNP1, pointDepartN);
            }
        }

        private static decimal[] CumulerDepuis(decimal[] soldes, decimal pointDepart)
        {
            if (soldes == null || soldes.Length == 0)
            {
                // Null or empty arrays come back unchanged, which is why N+1 then falls back to
                // ran.
                return soldes;
            }

            var resultat = new decimal[soldes.Length];
            var cumul = pointDepart;
            for (int i = 0; i < soldes.Length; i++)
            {
                cumul += soldes[i];
                // Only the stored value is rounded to 2 decimals, midpoint away from zero; the
                // running cumul stays exact, so rounding does not add up from month to month.
                resultat[i] = Math.Round(cumul, 2, MidpointRounding.AwayFromZero);
            }

            return resultat;
        }

        public static BRIDATOEnumReport ObtenirReportDepuisBooleen(bool report)
        {
            return report ? BRIDATOEnumReport.AvecReport : BRIDATOEnumReport.SansReport;
        }

        public static void VentilerSoldesRAN(IEnumerable<SoldeCompteRAN> soldesRANs, Comptes comptes)
        {
            if (soldesRANs == null) { throw new ArgumentNullException(nameof(soldesRANs)); }
            if (comptes == null || comptes.TableauComptes == null) { throw new ArgumentNullException("comptes.TableauComptes"); }

            foreach (var unCompte in comptes.TableauComptes)
            {
                foreach (var unSoldeRAN in soldesRANs)
                {
                    if (unSoldeRAN.Code == unCompte.Code)
                    {
                        // Unlike the method above, a zero balance is stored as 0, not null, and
                        // the first entry with a matching code wins.
                        unCompte.SoldeRAN = unSoldeRAN.Solde;
                        break;
                    }
                }
            }
        }
    }
}
