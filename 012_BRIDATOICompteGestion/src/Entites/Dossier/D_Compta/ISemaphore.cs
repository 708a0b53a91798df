namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    public interface ISemaphore
    {
        /// <summary>
        /// La raison du sémaphore
        /// </summary>
        string Id { get; set; }

        /// <summary>
        /// Sa valeur
        /// </summary>
        string Val { get; set; }
    }
}
