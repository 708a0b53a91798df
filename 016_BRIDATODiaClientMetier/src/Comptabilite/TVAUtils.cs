using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.DiaClient.Metier.Comptabilite.Modeles.Donnee.Compta;

namespace BRIDATO.DiaClient.Metier.Comptabilite
{
    /// <summary>
    /// <para>Point d'entrée central pour les calculs TVA à partir des lignes CERFA</para>
    /// <para>(modèle CA3, CA12).</para>
    /// </summary>
    public static class TVAUtils
    {
        #region Report crédit (refs 22 / 8B / 27)

        /// <summary>
        /// <para>Calcule le report crédit N-1 à partir des lignes CERFA.</para>
        /// <para>Régime CA12 / NORMAL → ref 22 (unique)</para>
        /// <para>Régime CA3       → refs 27 et 8B</para>
        /// <para>Groupe          → ref G27</para>
        /// </summary>
        public static double CalculerReportCredit(
            IEnumerable<LigneCerfaTvaCompta> lignesCerfa,
            string regimeDossier,
            bool estGroupe)
        {
            // Empty or null input gives 0 rather than an error, as in every total here.
            if (lignesCerfa == null || !lignesCerfa.Any()) return 0;

            string[] refReportCredit = ObtenirRefReportCredit(regimeDossier, estGroupe);
            // Lines are deduplicated on LCT_CODE and the first one met is kept. With duplicates,
            // the input order decides which amount counts.
            var lignesDedupliquees = lignesCerfa
                .Where(l => l != null && RefTVADansFourchette(l.LCT_REF, refReportCredit))
                .GroupBy(l => l.LCT_CODE)
                .Select(g => g.First());

            double total = 0;
            foreach (var l in lignesDedupliquees)
                total += ExtraireValeurLigne(l);

            return total;
        }

        #endregion

        #region TVA collectée (HT taxable)

        /// <summary>
        /// <para>Calcule le montant HT des opérations taxées.</para>
        /// <para>CA3 : somme des LCT_HT des refs 01-07, 2E, 2B, 3A, E1, E2, F1, 08, 09, 9B, 10-14, 3B, 5B, 7B</para>
        /// <para>      diminuée de la régularisation imposable (3C).</para>
        /// <para>Autres régimes : somme des LCT_HT des refs 01 à 15.</para>
        /// <para>Groupe en régime CA3 : 0.</para>
        /// </summary>
        public static double CalculerHtCollecte(
            IEnumerable<LigneCerfaTvaCompta> lignesCerfa,
            string regimeDossier,
            bool estGroupe)
        {
            if (lignesCerfa == null || !lignesCerfa.Any()) return 0;

            // Deduplication runs before the group test. A CA3 group still returns 0 below.
            bool isCA3 = EstRegimeCA3(regimeDossier);

            // Dédup par code
            var lignes = lignesCerfa
                .Where(l => l != null && !string.IsNullOrWhiteSpace(l.LCT_REF))
                .GroupBy(l => l.LCT_CODE)
                .Select(g => g.First())
                .ToList();

            // ── GROUPE en régime CA3 : pas de calcul ──
            if (estGroupe && isCA3) return 0;

            // ── CA3 INDIVIDUEL : formule avec régularisation 3C ──
            if (isCA3)
            {
                string[] refsHtCA3 =
                {
                    "01", "02", "03", "04", "05", "06", "07",
                    "2E", "2B", "3A", "E1", "E2", "F1",
                    "08", "09", "9B", "10", "11", "12", "13", "14",
                    "3B", "5B", "7B",
                };

                double somme = lignes.Where(l => RefTVADansFourchette(l.LCT_REF, refsHtCA3)).Sum(l => l.LCT_HT);

                // Déduction de la régularisation imposable (3C)
                double reguli3C = lignes.Where(l => RefTVADansFourchette(l.LCT_REF, REF_CA3_REGUL_IMPOSABLE)).Sum(l => l.LCT_HT);

                // The taxable regularisation 3C is subtracted from the base. For example, refs
                // summing to 1000 with 3C at 200 give 800. A 3C above the sum yields a negative
                // base.
                return somme - reguli3C;
            }

            // ── Autres régimes : somme des refs 01-15 ──
            string[] refsAutres =
            {
                "01", "02", "03", "04", "05", "06", "07",
                "08", "09", "10", "11", "12", "13", "14", "15",
            };
            // These refs are not rounded, unlike the collected VAT amounts.
            return lignes.Where(l => RefTVADansFourchette(l.LCT_REF, refsAutres)).Sum(l => l.LCT_HT);
        }

        #endregion

        #region TVA collectée (montant TVA)

        /// <summary>
        /// <para>Calcule le montant de TVA collectée (LCT_TVA arrondis à l'unité).</para>
        /// <para>CA3 : refs 08, 09, 9B, 10-14, 16, 18, 3B, 5B, 7B.</para>
        /// <para>Autres régimes : refs 01 à 14 et 16.</para>
        /// <para>Groupe en régime CA3 : 0.</para>
        /// </summary>
        public static double CalculerTvaCollectee(
            IEnumerable<LigneCerfaTvaCompta> lignesCerfa,
            string regimeDossier,
            bool estGroupe)
        {
            if (lignesCerfa == null || !lignesCerfa.Any()) return 0;
            // A group under CA3 reports no collected VAT here, matching CalculerHtCollecte.
            if (estGroupe && EstRegimeCA3(regimeDossier)) return 0;

            var lignesDedupliquees = lignesCerfa
                .Where(l => l != null && !string.IsNullOrWhiteSpace(l.LCT_REF))
                .GroupBy(l => l.LCT_CODE)
                .Select(g => g.First())
                .ToList();

            // ── CA3 ──
            if (EstRegimeCA3(regimeDossier))
            {
                string[] refsTvaCollecteeCA3 = { "08", "09", "9B", "10", "11", "12", "13", "14", "16", "18", "3B", "5B", "7B" };
                // Each line's LCT_TVA is rounded to the unit before summing, half away from zero,
                // so 10.5 gives 11 and -10.5 gives -11. The total can therefore differ from
                // rounding the raw sum. Lines with a blank LCT_REF were dropped above, so Trim
                // cannot meet null here.
                return (double)lignesDedupliquees.Where(l => refsTvaCollecteeCA3.Contains(l.LCT_REF.Trim().ToUpperInvariant()))
                                         .Sum(l => Math.Round(Convert.ToDecimal(l.LCT_TVA), MidpointRounding.AwayFromZero));
            }

            // ── Autres régimes : codes 01-14 + 16 ──
            string[] refsCA12 = { "01", "02", "03", "04", "05", "06", "07", "08", "09", "10", "11", "12", "13", "14", "16" };
            // The shared ref "16" is counted as collected VAT in these regimes, while ref 16 also
            // appears in the deductible list for them.
            return (double)lignesDedupliquees.Where(l => refsCA12.Contains(l.LCT_REF.Trim().ToUpperInvariant()))
                                     .Sum(l => Math.Round(Convert.ToDecimal(l.LCT_TVA), MidpointRounding.AwayFromZero));
        }

        #endregion

        #region Sommes à ajouter (ref 17)

        /// <summary>
        /// <para>Calcule le montant de la ref "17" (somme des LCT_TVA, une ligne par code).</para>
        /// </summary>
        public static double CalculerSommesAAjouter(IEnumerable<LigneCerfaTvaCompta> lignesCerfa)
        {
            if (lignesCerfa == null || !lignesCerfa.Any()) return 0;

            // LCT_REF?.Trim() lets lines without a ref be skipped instead of throwing. The match
            // ignores case and surrounding spaces.
            return lignesCerfa
                .Where(l => l != null && string.Equals(l.LCT_REF?.Trim(), "17", StringComparison.OrdinalIgnoreCase))
                .GroupBy(l => l.LCT_CODE)
                .Select(g => g.First())
                .Sum(l => l.LCT_TVA);
        }

        #endregion

        #region TVA antérieure déductible (ref 15 / G15)

        /// <summary>
        /// <para>Calcule la TVA déductible antérieure.</para>
        /// <para>Individuel → ref 15</para>
        /// <para>Groupe     → ref G15</para>
        /// </summary>
        public static double CalculerTvaAntDed(
            IEnumerable<LigneCerfaTvaCompta> lignesCerfa,
            bool estGroupe)
        {
            if (lignesCerfa == null || !lignesCerfa.Any()) return 0;

            string[] refTvaAntDed = ObtenirRefTvaAntDed(estGroupe);
            var lignesDedupliquees = lignesCerfa
                .Where(l => l != null && RefTVADansFourchette(l.LCT_REF, refTvaAntDed))
                .GroupBy(l => l.LCT_CODE)
                .Select(g => g.First());

            // Only LCT_TVA is summed here. Unlike the credit and refund totals, HT and text are
            // not used as a fallback.
            return lignesDedupliquees.Sum(l => l.LCT_TVA);
        }

        #endregion

        #region TVA déductible

        /// <summary>
        /// <para>Calcule la TVA déductible ordinaire (somme des LCT_TVA).</para>
        /// <para>CA3 : 19, 20, 21, 22, 23, 24, 22A. Autres : 16, 17, 18, 19, 20.</para>
        /// <para>Groupe : G19, G20, G21, G22.</para>
        /// </summary>
        public static double CalculerTvaDeductible(
            IEnumerable<LigneCerfaTvaCompta> lignesCerfa,
            string regimeDossier,
            bool estGroupe)
        {
            if (lignesCerfa == null || !lignesCerfa.Any()) return 0;

            string[] fourchetteTvaDec = ObtenirFourchetteRefTvaDec(regimeDossier, estGroupe);
            var lignesDedupliquees = lignesCerfa
                .Where(l => l != null && RefTVADansFourchette(l.LCT_REF, fourchetteTvaDec))
                .GroupBy(l => l.LCT_CODE)
                .Select(g => g.First());

            return lignesDedupliquees.Sum(l => l.LCT_TVA);
        }

        #endregion

        #region Remboursement demandé (refs 26 / 8C / G26)

        /// <summary>
        /// <para>Calcule le remboursement demandé.</para>
        /// <para>Individuel → refs 26 et 8C</para>
        /// <para>Groupe     → ref G26</para>
        /// <para>La valeur de chaque ligne est lue par ExtraireValeurLigne (TVA, sinon HT, sinon texte).</para>
        /// </summary>
        public static double CalculerRemboursementDemande(
            IEnumerable<LigneCerfaTvaCompta> lignesCerfa,
            string regimeDossier,
            bool estGroupe)
        {
            if (lignesCerfa == null || !lignesCerfa.Any()) return 0;

            // Refs 26 and 8C are added together for an individual filing. If both lines carry an
            // amount, the refund is their sum.
            string[] refRemb = estGroupe
                ? new[] { "G26" }
                : new[] { "26", "8C" };

            var lignesDedupliquees = lignesCerfa
                .Where(l => l != null && RefTVADansFourchette(l.LCT_REF, refRemb))
                .GroupBy(l => l.LCT_CODE)
                .Select(g => g.First());

            double total = 0;
            // Values go through ExtraireValeurLigne, so an amount stored only as text still
            // counts.
            foreach (var l in lignesDedupliquees)
                total += ExtraireValeurLigne(l);

            return total;
        }

        #endregion

        #region Helper : extraire la valeur réelle d'une ligne (format hybride)

        /// <summary>
        /// <para>Extrait la valeur réelle d'une ligne CerfaTVA :</para>
        /// <para>  LCT_TVA si non nul, sinon LCT_HT si non nul,</para>
        /// <para>  sinon le montant lu dans LCT_TEXTE.</para>
        /// </summary>
        private static double ExtraireValeurLigne(LigneCerfaTvaCompta ligne)
        {
            // Fallback order: LCT_TVA, then LCT_HT, then LCT_TEXTE. A line whose TVA and HT are
            // both 0 is read from its text. For example "1 234,50" becomes "1234.50" and then
            // 1234.5. Unparsable text gives 0.
            if (ligne == null) return 0;
            // 1) Valeur dans LCT_TVA
            if (ligne.LCT_TVA != 0) return ligne.LCT_TVA;
            // 2) LCT_TVA = 0 → prendre LCT_HT
            if (ligne.LCT_HT != 0) return ligne.LCT_HT;
            // 3) Le montant est stocké dans LCT_TEXTE
            if (!string.IsNullOrWhiteSpace(ligne.LCT_TEXTE)
                && double.TryParse(ligne.LCT_TEXTE.Replace(" ", "").Replace(",", "."),
                    System.Globalization.NumberStyles.Any,
                    System.Globalization.CultureInfo.InvariantCulture, out double montantTexte))
                return montantTexte;
            return 0;
        }
        #endregion

        #region Helpers régime

        private static readonly string[] REF_CA3_REGUL_IMPOSABLE = { "3C" };

        private static bool EstRegimeCA3(string regimeDossier)
        {
            // A blank or null regime is treated as not CA3 and falls into the other-regime lists.
            if (string.IsNullOrWhiteSpace(regimeDossier)) return false;

            string regime = regimeDossier.Trim().ToUpperInvariant();
            // The comparison is made after Trim and ToUpperInvariant, so " rn " counts as CA3.
            return regime == "CA3" || regime == "RN" || regime == "M" || regime == "NI" || regime == "EM";
        }

        private static string[] ObtenirRefReportCredit(string regimeDossier, bool estGroupe)
        {
            // The group test comes first, so a group filing always uses G27 whatever its regime.
            if (estGroupe) return new[] { "G27" };
            // The same ref "22" means different things by regime: here it is the credit carried
            // forward outside CA3, while under CA3 it is counted as deductible VAT.
            if (EstRegimeCA3(regimeDossier)) return new[] { "27", "8B" };
            return new[] { "22" };
        }

        private static bool RefTVADansFourchette(string refLigne, IEnumerable<string> fourchette)
        {
            // A blank ref or a null list never matches, which is how lines without a ref are
            // excluded.
            if (string.IsNullOrWhiteSpace(refLigne) || fourchette == null) return false;

            // The match is case-insensitive and ignores surrounding spaces, so "g27" or " 8b "
            // match.
            return fourchette.Contains(refLigne.Trim(), StringComparer.OrdinalIgnoreCase);
        }

        private static string[] ObtenirFourchetteRefTvaDec(string regimeDossier, bool estGroupe)
        {
            if (estGroupe) return new[] { "G19", "G20", "G21", "G22" };
            if (EstRegimeCA3(regimeDossier)) return new[] { "19", "20", "21", "22", "23", "24", "22A" };
            // For group filings the group test comes first, so these individual lists are never
            // used for a group.
            return new[] { "16", "17", "18", "19", "20" };
        }

        private static string[] ObtenirRefTvaAntDed(bool estGroupe)
        {
            if (estGroupe) return new[] { "G15" };
            return new[] { "15" };
        }

        #endregion
    }
}
