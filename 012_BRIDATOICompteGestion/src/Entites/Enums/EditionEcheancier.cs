/*
 * Groups three short-backed enums for EditionEcheancier: a Client or Fournisseur choice, column
 * boundaries, and a column or line layout.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Enums
{
    public static class EditionEcheancier
    {
        [System.Flags]
        public enum ChoixTiers : short
        {
            Client = 0,
            Fournisseur = 1
        }

        [System.Flags]
        public enum ColonneDebFin : short
        {
            DebCol1 = 0,
            FinCol1 = 30,
            FinCol2 = 60,
            FinCol3 = 90,
            FinCol4 = 120
        }

        [System.Flags]
        public enum TypeEchEdition : short
        {
            EnColonne = 0,
            EnLigne = 1
        }
    }
}
