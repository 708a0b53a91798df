/*
 * Declares a read-write record of Deb, Cre, DebCum and CreCum amounts per CptCode. Mois is held as
 * a byte (0 to 255) and Annee as a short.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    public interface IArchivage
    {
        int Id { get; set; }
        byte Mois { get; set; }
        short Annee { get; set; }
        double Deb { get; set; }
        double Cre { get; set; }
        double DebCum { get; set; }
        double CreCum { get; set; }
        string CptCode { get; set; }
    }
}
