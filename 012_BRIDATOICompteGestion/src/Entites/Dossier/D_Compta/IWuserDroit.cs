/*
 * Record tying a long WuserId to a string Code and an int IType.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    public interface IWuserDroit
    {
        int Id { get; set; }

        long WuserId { get; set; }

        string Code { get; set; }
       
        int IType { get; set; }
    }
}
