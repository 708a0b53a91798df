/*
 * Declares an N1, N2, N3 string triple with a double Repartition, an integer Ordre and a string
 * CrCode.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    public interface ILigneRepartition
    {
        int Id { get; set; }
        string N1 { get; set; }
        string N2 { get; set; }
        string N3 { get; set; }
        double Repartition { get; set; }
        int Ordre { get; set; }
        string CrCode { get; set; }
    }
}
