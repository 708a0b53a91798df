/*
 * Contract for an HT and Tva amount pair, both doubles, together with the Poste, JsonCategorie and
 * JsonTva they are tied to.
 */
namespace BRIDATO.ICompte.Gestion.Entites.IDepot
{
    using BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta;

    public interface IEcrHtTva
    {
        double montantHt { get; set; }

        double montantTva { get; set; }

        Poste poste{ get; set; }

        Entites.Commun.C_Compta.JsonCategorie categorie { get; set; }

        JsonTva tva { get; set; }
    }
}
