/*
 * Like FiltreGrandsLivresAvecCompte, but it extends FiltreGrandsLivresBaseV2 and adds the required
 * account range CptDebut to CptFin.
 */
using BRIDATO.DiaClient.Metier.Comptabilite.Modeles.Donnee.Compta.V2;
using System.ComponentModel.DataAnnotations;

namespace BRIDATO.DiaClient.Metier.Comptabilite.Modeles.Donnee.Compta
{
    public class FiltreGrandsLivresAvecCompteV2 : FiltreGrandsLivresBaseV2
    {
        [Required]
        public string CptDebut { get; set; }
        [Required]
        public string CptFin { get; set; }
    }
}
