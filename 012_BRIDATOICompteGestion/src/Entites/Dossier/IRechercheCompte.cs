/*
 * Declares a read-write record of a code, an intitule, a lettrable bool and a typeGestion string,
 * all with lowercase names.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Dossier
{
    public interface IRechercheCompte
    {
        string code { get; set; }
        string intitule { get; set; }
        bool lettrable { get; set; }
        string typeGestion { get; set; }

    }
}
