/*
 * Pairs a Poste with a JsonTva and a JsonCategorie, plus an AutoLiquidation flag; IJsonClient and
 * IJsonFournisseur hold arrays of CompteHtTva.
 */
namespace BRIDATO.ICompte.Gestion.Entites.IDepot
{
    public interface ICompteHtTva
    {
       Dossier.D_Compta.Poste poste { get; set; }

       Dossier.D_Compta.JsonTva tva { get; set; }

       Commun.C_Compta.JsonCategorie categorie { get; set; }

       bool AutoLiquidation { get; set; }
    }
}
