/*
 * Declares a read-write record of an int Id and Fenetre, Info and InfoSup strings.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    public interface IInfosFenetre
    {
        int Id { get; set; }
        string Fenetre { get; set; }
        string Info { get; set; }
        string InfoSup { get; set; }
    }
}
