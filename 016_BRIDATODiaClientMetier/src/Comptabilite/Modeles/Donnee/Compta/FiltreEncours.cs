/*
 * Open-items filter with a required account range and an optional end emission date. TypeEncours
 * is excluded from JSON, so it must be set in code.
 */
using BRIDATO.DiaClient.Metier.Comptabilite.Enums.Compta;
using Newtonsoft.Json;
using System;
using System.ComponentModel.DataAnnotations;

namespace BRIDATO.DiaClient.Metier.Comptabilite.Modeles.Donnee.Compta
{
    public class FiltreEncours
    {
        [JsonIgnore]
        public TypeEncours TypeEncours { get; set; }
        [Required]
        public String CptDebut { get; set; }
        [Required]
        public String CptFin { get; set; }
        public DateTime? DateEmissionFin { get; set; }
    }
}
