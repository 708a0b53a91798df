/*
 * Declares four settable strings: Id, DosNom, ColRecup and CodeDossierRecep.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta
{
    public interface IInterfaceQuadra
    {
        string Id { get; set; }
        string DosNom { get; set; }
        string ColRecup { get; set; }
        string CodeDossierRecep { get; set; }
    }
}
