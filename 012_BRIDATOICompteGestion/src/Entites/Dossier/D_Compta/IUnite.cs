/*
 * Contract for a unit record: a string Id, a label, an int Dec, and lower and upper bounds for
 * quantity and unit price, all held as doubles.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    public interface IUnite
    {
        string Id { get; set; }

        string Lib { get; set; }

        int Dec { get; set; }

        double Minqte { get; set; }

        double Maxqte { get; set; }

        double Minprixuni { get; set; }

        double Maxprixuni { get; set; }
    }
}
