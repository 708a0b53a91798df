/*
 * Link record pairing a CptCode with a UnCode, plus its own int Id.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    public interface IUniteCompte
    {
        string CptCode { get; set; }

        string UnCode { get; set; }

        int Id { get; set; }
    }
}
