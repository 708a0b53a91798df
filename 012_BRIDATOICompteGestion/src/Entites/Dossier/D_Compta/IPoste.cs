namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    /// <summary>
    /// Entité des listes déroulantes saisissable (non Tva)
    /// </summary>
    public interface IPoste
    {
        /// <summary>
        /// Code and label of a selectable list entry.
        /// </summary>
        string Id { get; set; }
        string PosteLib { get; set; }
        string PosteNote { get; set; }
    }
}
