/*
 * Result shape for a client: msgErreur for an error message, compteClient, an array of
 * CompteHtTva, the HT and Tva amounts, and a ModeReglement.
 */
namespace BRIDATO.ICompte.Gestion.Entites.IDepot
{
    using BRIDATO.ICompte.Gestion.Entites.Dossier;

    public interface IJsonClient
    {
        string msgErreur { get; set; }

        string compteClient { get; set; }

        CompteHtTva[] compteHtTva{ get; set; }

        double montantHt { get; set; }

        double montantTva { get; set; }

        ModeReglement modeReglement { get; set; }
    }
}
