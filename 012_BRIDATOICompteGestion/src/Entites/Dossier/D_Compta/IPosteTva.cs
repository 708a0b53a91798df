/*
 * Declares the three strings also found on IPoste, plus an AutoLiquidation flag and a Tva member
 * typed as JsonTva rather than IJsonTva.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    public interface IPosteTva
    {
        string Id { get; set; }
        string PosteLib { get; set; }
        string PosteNote { get; set; }
        JsonTva Tva { get; set; }
        bool AutoLiquidation { get; set; }
    }
}
