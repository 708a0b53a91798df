/*
 * Declares a read-write link between a CptCode and an int TierCode, with TiersCommun and
 * CptTiersDefaut flags.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    public interface ICompteTiers
    {
        string CptCode { get; set; }
        int TierCode { get; set; }
        bool TiersCommun { get; set; }
        bool CptTiersDefaut { get; set; }
        int Id { get; set; }
    }
}
