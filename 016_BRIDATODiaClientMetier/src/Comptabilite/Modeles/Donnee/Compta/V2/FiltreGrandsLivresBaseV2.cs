/*
 * General-ledger filter input: a required date range, an optional lettering filter, journal codes,
 * entry and entry-line ids, an optional modification-date window, and flags choosing which extra
 * data to retrieve.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace BRIDATO.DiaClient.Metier.Comptabilite.Modeles.Donnee.Compta.V2
{
    public class FiltreGrandsLivresBaseV2
    {
        [Required]
        public DateTime DateDebut { get; set; }

        [Required]
        public DateTime DateFin { get; set; }

        public LettrageGrandLivre Lettrage { get; set; }

        /// <summary>
        /// Starts as an empty list rather than null, while the two id arrays and the modification
        /// dates stay null unless set.
        /// </summary>
        public List<String> CodeJournaux { get; set; } = new List<string>();
        public int[] EcrituresIds { get; set; }
        public int[] LigneEcrituresIds { get; set; }
        public DateTime? DateDebutModificationEcriture { get; set; }
        public DateTime? DateFinModificationEcriture { get; set; }
        public bool RecupererAnalytique { get; set; }
        public bool RecupererEcheances { get; set; }
        public bool RecupererANouveau { get; set; }
        public bool RecupererEcritureId { get; set; }
    }
}
