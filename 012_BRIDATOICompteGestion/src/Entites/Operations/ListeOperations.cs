namespace BRIDATO.ICompte.Gestion.Entites.Operations
{
    /// <summary>
    /// ListeOperations permettant de lister les opérations en fonction de la racine de compte
    /// </summary>
    public class ListeOperations
    {
        /// <summary>
        /// Entries listed for one account, with its linked third party.
        /// </summary>
        public int Id { get; set; }

        public string Compte { get; set; }

        public Operation[] Ecritures { get; set; }

        public Tiers Tiers { get; set; }
    }
}
