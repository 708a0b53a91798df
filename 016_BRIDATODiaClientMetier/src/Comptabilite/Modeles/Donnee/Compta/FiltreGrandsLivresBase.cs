using BRIDATO.DiaClient.Metier.Comptabilite.Enums.Compta;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace BRIDATO.DiaClient.Metier.Comptabilite.Modeles.Donnee.Compta
{
    /// <summary>
    /// Common ledger filter; TypeGrandLivre defaults to Tous and is not serialized.
    /// </summary>
    public class FiltreGrandsLivresBase
    {
        #region Propriétés publiques
        /// <summary>Type grand livre</summary>
        [JsonIgnore]
        public TypeGrandLivre TypeGrandLivre { get; set; } = TypeGrandLivre.Tous;
        /// <summary>Date début</summary>
        [Required]
        public DateTime DateDebut { get; set; }
        /// <summary>Date fin</summary>
        [Required]
        public DateTime DateFin { get; set; }
        /// <summary>Numéro Lettrage</summary>
        public Char Lettrage { get; set; }
        /// <summary>Liste des identifiants factures</summary>
        public int[] EcrituresIds { get; set; }
        /// <summary>Liste des identifiants lignes factures</summary>
        public int[] LigneEcrituresIds { get; set; }
        /// <summary>Date début de modification des écritures</summary>
        public DateTime? DateDebutModificationEcriture { get; set; }
        /// <summary>Date fin de modification des écritures</summary>
        public DateTime? DateFinModificationEcriture { get; set; }
        /// <summary>Récupérer les analytiques</summary>
        public bool RecupererAnalytique { get; set; }
        /// <summary>Récupérer les échéances</summary>
        public bool RecupererEcheances { get; set; }
        /// <summary>Récupérer les anouveaux</summary>
        public bool RecupererANouveau { get; set; }
        /// <summary>Récupérer les identifiants des écritures</summary>
        public bool RecupererEcritureId { get; set; }
        /// <summary>Liste des codes journaux</summary>
        public List<string> CodeJournaux { get; set; } = new List<string>();
        #endregion
    }
}
