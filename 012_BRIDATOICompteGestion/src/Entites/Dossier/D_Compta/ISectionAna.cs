/*
 * Declares the same N1, N2, N3 string triple as ILigneRepartition, plus an integer Id and a Lib
 * string.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    /// <summary>
    /// Section de répartition
    /// </summary>
    public interface ISectionAna
    {
        int Id { get; set; }
        string N1 { get; set; }
        string N2 { get; set; }
        string N3 { get; set; }
        string Lib { get; set; }
    }
}
