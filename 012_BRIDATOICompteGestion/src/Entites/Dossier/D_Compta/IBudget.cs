/*
 * Declares a read-write record of a double Mt for one Cpt and BsCode, in a given int Annee and
 * Mois.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    public interface IBudget
    {
        int Id { get; set; }
        string BsCode { get; set; }
        int Annee { get; set; }
        int Mois { get; set; }
        double Mt { get; set; }
        string Cpt { get; set; }

    }
}
