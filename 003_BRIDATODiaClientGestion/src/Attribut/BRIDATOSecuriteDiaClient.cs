namespace BRIDATO.DiaClient.Gestion.Attribut
{
    /// <summary>
    /// Enumeration permettant d'obtenir la securite de la classe.
    /// </summary>
    public enum BRIDATOSecuriteDiaClient
    {
        /// <summary>
        /// Implicit numbering makes Aucune 0, the default when nothing is set.
        /// </summary>
        Aucune,
        Adresse,
        Collaborateur
    }
}
