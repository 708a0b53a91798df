namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    /// <summary>
    /// Grouping code and its label.
    /// </summary>
    public interface IRegroupement
    {
        /// <summary>
        /// Code affecté en comptabilité
        /// </summary>
        string Id { get; set; }

        /// <summary>
        /// Libellé, si part DPLA
        /// </summary>
        string Libelle { get; set; }
    }
}
