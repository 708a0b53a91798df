/*
 * Mirrors IJsonClient member for member, with compteFournisseur in place of compteClient; the two
 * share no base interface, so keeping them aligned means editing both.
 */
namespace BRIDATO.ICompte.Gestion.Entites.IDepot
{
    using BRIDATO.ICompte.Gestion.Entites.Dossier;
    using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;

    public interface IJsonFournisseur
    {
        string msgErreur { get; set; }

        string compteFournisseur { get; set; }

        CompteHtTva[] compteHtTva { get; set; }

        double montantHt{ get; set; }

        double montantTva { get; set; }

        ModeReglement modeReglement { get; set; }
    }
}
