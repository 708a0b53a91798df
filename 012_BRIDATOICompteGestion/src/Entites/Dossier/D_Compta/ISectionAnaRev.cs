namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    /// <summary>
    /// Section revision ou supervision d'un dossier
    /// </summary>
    public interface ISectionAnaRev
    {
        /// <summary>
        /// Sections are keyed by N1 to N3, with staff and supervisor codes.
        /// </summary>
        int Id { get; set; }
        string N1 { get; set; }
        string N2 { get; set; }
        string N3 { get; set; }
        string Coll { get; set; }
        string Superv { get; set; }
    }
}
