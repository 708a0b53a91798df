namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    /// <summary>
    /// Correspondance entre l'Id d'un modèle des documents de cycles et celui de la GED
    /// </summary>
    public interface ICorrespModelesCycles
    {
        string Id { get; set; }
        int DaaIdModele { get; set; }
        string NomOrigine { get; set; }
        int DaaIdDocument { get; set; }
    }
}
