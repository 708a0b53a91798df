/*
 * Declares a read-write record of a double Montant with int BqeDos and BqeTier values and a Regl
 * string.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    public interface ICltMtForce
    {
        string Id { get; set; }
        double Montant { get; set; }
        int BqeDos { get; set; }
        int BqeTier { get; set; }
        string Regl { get; set; }
    }
}
