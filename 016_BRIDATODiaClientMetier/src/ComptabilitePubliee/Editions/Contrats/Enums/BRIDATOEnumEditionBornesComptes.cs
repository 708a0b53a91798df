using BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats;

namespace BRIDATO.DiaClient.Metier.ComptabilitePubliee.Editions.Contrats.Enums
{
    internal static class BRIDATOEnumEditionBornesComptes
    {

        /// <summary>
        /// Retourne les bornes de comptes par défaut (min,max)
        /// </summary>
        public static (string min, string max) BornesParDefaut(this EditionComptesType type)
        {
            // Client and Fournisseur bounds share the account prefix letter, so the range covers
            // every third-party account starting with it; any other type gets the numeric
            // general-account range.
            switch (type)
            {
                case EditionComptesType.Client:
                    return ("C", "CZZZZZZZZZZZZZZZZ");
                case EditionComptesType.Fournisseur:
                    return ("F", "FZZZZZZZZZZZZZZZZ");
                default:
                    return ("1", "9999999999999");
            }
        }
        /// <summary>
        /// Indique s'il s'agit de comptes de tiers (clients ou fournisseurs).
        /// </summary>
        public static bool EstTiers(this EditionComptesType type)
        {
            // Only Client and Fournisseur count as third parties; every other value, the default
            // included, returns false.
            return type == EditionComptesType.Client || type == EditionComptesType.Fournisseur;
        }
    }
}
