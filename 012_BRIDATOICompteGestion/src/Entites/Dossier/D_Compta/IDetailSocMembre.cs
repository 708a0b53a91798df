/*
 * Declares a read-write record of a Libelle and a double Valeur, tied to an int LsmCode and a
 * string RegCode.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    public interface IDetailSocMembre
    {
        int Id { get; set; }
        int LsmCode { get; set; }
        string RegCode { get; set; }
        string Libelle { get; set; }
        double Valeur { get; set; }
    }
}
