/*
 * Adds a required account range, CptDebut to CptFin, to the ledger filter fields inherited from
 * FiltreGrandsLivresBase.
 */
using BRIDATO.DiaClient.Metier.Comptabilite.Enums.Compta;
using System;
using System.ComponentModel.DataAnnotations;

namespace BRIDATO.DiaClient.Metier.Comptabilite.Modeles.Donnee.Compta
{
    public class FiltreGrandsLivresAvecCompte : FiltreGrandsLivresBase
    {
        [Required]
        public String CptDebut { get; set; }
        [Required]
        public String CptFin { get; set; }
    }
}
