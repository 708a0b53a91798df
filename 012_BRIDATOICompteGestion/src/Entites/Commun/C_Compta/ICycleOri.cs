/*
 * Declares a string Code, a short Orcode and an integer Id.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta
{
    public interface ICycleOri
    {
        string Code { get; set; }
        short Orcode { get; set; }
        int Id { get; set; }
    }
}
