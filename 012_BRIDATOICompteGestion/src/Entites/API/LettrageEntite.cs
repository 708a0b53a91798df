namespace BRIDATO.ICompte.Gestion.Entites.API
{
    /// <summary>
    /// Lettering filter of the general-ledger exports, passed as one character: Tous (T) keeps
    /// every line; L keeps lettered lines and any other character unlettered ones.
    /// </summary>
    public static class LettrageEntite
    {
        public enum Enum
        {
            Tous = 'T'
        }
    }
}
