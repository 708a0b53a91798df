using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats.Enums;
using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Modeles.DTO;

namespace BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Metiers.Commun
{
    /// <summary>
    /// Filtre lettrage canonique à 4 modalités.
    /// Source de vérité unique pour les éditions comptables qui exposent un filtrage par lettrage
    /// (Extrait de compte, Grand Livre).
    ///
    /// <para>Le champ <c>Lettrage</c> contient soit une valeur (code de lettrage)
    /// soit la chaîne vide. <c>LettragePartiel = true</c> indique que la ligne
    /// n'est que partiellement lettrée.</para>
    /// </summary>
    internal static class FiltreLettrage
    {
        /// <summary>Vrai si la ligne est lettrée (champ Lettrage non vide).</summary>
        public static bool EstLettre(LigneEcritureDto l)
        {
            if (l == null) return false;
            return !string.IsNullOrWhiteSpace(l.Lettrage);
        }

        /// <summary>Vrai si la ligne est non-lettrée OU partiellement lettrée (vrai aussi pour une ligne absente).</summary>
        public static bool EstNonLettreOuPartiel(LigneEcritureDto l)
        {
            // A null line counts as unlettered, so it survives the NonLettreOuPartiel filter.
            if (l == null) return true;
            // "Non lettré pur" = Lettrage vide.
            // "Partiel" = LettragePartiel quel que soit Lettrage.
            return string.IsNullOrWhiteSpace(l.Lettrage) || l.LettragePartiel;
        }

        /// <summary>
        /// Conversion bool sémantique historique "Lettrage=true" -> nouvelle modalité <see cref="BRIDATOEnumEditionModeLettrage"/>.
        /// <list type="bullet">
        ///   <item><description>bool=true  -> <see cref="BRIDATOEnumEditionModeLettrage.LettreEtNonLettre"/> (filtre = tout).</description></item>
        ///   <item><description>bool=false -> <see cref="BRIDATOEnumEditionModeLettrage.NonLettreOuPartiel"/> (filtre restreint).</description></item>
        /// </list>
        /// </summary>
        public static BRIDATOEnumEditionModeLettrage ConvertirDepuisExtraitCompte(bool lettrage)
        {
            // Bool sémantique : Lettrage = true -> on tolère tout (lettré + non-lettré)
            //                  Lettrage = false -> on filtre strictement non-lettré ou partiel
            return lettrage
                ? BRIDATOEnumEditionModeLettrage.LettreEtNonLettre
                : BRIDATOEnumEditionModeLettrage.NonLettreOuPartiel;
        }

        /// <summary>
        /// Vrai si la ligne passe le filtre selon la modalité demandée.
        /// </summary>
        public static bool Garder(LigneEcritureDto l, BRIDATOEnumEditionModeLettrage mode)
        {
            // Blank-only codes count as unlettered, same as empty.
            bool lettre = EstLettre(l);
            switch (mode)
            {
                case BRIDATOEnumEditionModeLettrage.LettreEtNonLettre: return true;
                case BRIDATOEnumEditionModeLettrage.LettreSeulement:    return lettre;
                // Partially lettered lines with a code are excluded here, unlike
                // NonLettreOuPartiel.
                case BRIDATOEnumEditionModeLettrage.NonLettreSeulement: return !lettre;
                // NonLettreOuPartiel = lignes non lettrées ou partiellement lettrées.
                case BRIDATOEnumEditionModeLettrage.NonLettreOuPartiel: return EstNonLettreOuPartiel(l);
                // An unknown mode keeps every line rather than dropping them.
                default:                                            return true;
            }
        }
    }
}
