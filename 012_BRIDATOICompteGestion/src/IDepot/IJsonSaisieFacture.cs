/*
 * Bundle of arrays for facture entry: achat and vente journals, fournisseurs, clients, Tva rates
 * and payment modes, plus a bool echeancier flag.
 */
namespace BRIDATO.ICompte.Gestion.IDepot
{
    using BRIDATO.ICompte.Gestion.Entites.Dossier;
    using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;

    public interface IJsonSaisieFacture
    {
        JsonJournal[] journauxAchat { get; set; }

        JsonJournal[] journauxVente { get; set; }

        Fournisseurs[] fournisseurs { get; set; }

        Clients[] clients { get; set; }

        JsonTva[] tvas { get; set; }

        bool echeancier { get; set; }

        ModeReglement[] modeReglements { get; set; }
    }
}
