/*
 * Groups three short-backed enums for EditionBalanceAgee, each with exactly two members valued 0
 * and 1, so each one stores a two-way choice in a short.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Enums
{
    public static class EditionBalanceAgee
    {
        [System.Flags]
        public enum ChoixEdition : short
        {
            Compte = 0,
            Regroupement = 1
        }

        [System.Flags]
        public enum TypeEdition : short
        {
            Detaillee = 0,
            Centralisee = 1
        }

        [System.Flags]
        public enum TypeVentilation : short
        {
            Progressive = 0,
            NonProgressive = 1
        }
    }
}
