/*
 * Extension that returns true whenever a ParametreDossier's ModePublicationIcompte is anything
 * other than ModeTransfertICompte.Natif; a null receiver throws NullReferenceException.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Dossier.Extension
{
    using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;

    public static class ParametreDossierExtension
    {
        public static bool ICompteModePhoto(this ParametreDossier parametreDossier)
        {
            return parametreDossier.ModePublicationIcompte != ModeTransfertICompte.Natif;
        }
    }
}
