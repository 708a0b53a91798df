namespace BRIDATO.ICompte.Gestion.Entites.Enums
{
    public static class EditionGrandLivre
    {
        /// <summary>
        /// Only two choices here, unlike the four in BRIDATOEnumLettrage.
        /// </summary>
        public enum Lettrage
        {
            tlLettreEtNonLettre = 0,
            tlNonLettre = 1
        }
    }
}
