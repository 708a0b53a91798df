using BRIDATO.DiaClient.Metier.Comptabilite.Enums.Compta;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace BRIDATO.DiaClient.Metier.Comptabilite.Modeles.Donnee.Compta
{
    /// <summary>
    /// Field-based ledger filter; the constructor guarantees CodeJournaux is never null on a new
    /// instance.
    /// </summary>
    public class FiltreGrandsLivres
    {
        /// <summary>Constructeur du filtre des grands livres</summary>
        public FiltreGrandsLivres() { CodeJournaux = new List<string>(); }

        #region Propriétés publiques virtualisées
        /// <summary>Code compte (distinct pour grands livres avec/sans compte)</summary>
        [Required]
        public virtual String CptDebut { get; set; }
        /// <summary>Code compte (distinct pour grands livres avec/sans compte)</summary>
        [Required]
        public virtual String CptFin { get; set; }
        #endregion

        #region Propriétés publiques
        /// <summary>Date début</summary>
        [Required]
        public DateTime DateDebut;
        /// <summary>Date fin</summary>
        [Required]
        public DateTime DateFin;
        /// <summary>Lettrage</summary>
        public Char Lettrage;
        /// <summary>Liste des identifiants factures</summary>
        public int[] EcrituresIds;
        /// <summary>Liste des identifiants lignes factures</summary>
        public int[] LigneEcrituresIds;
        /// <summary>Type grand livre</summary>
        [JsonIgnore]
        public bool RecupererTous;
        /// <summary>Date début de modification des écritures</summary>
        public DateTime? DateDebutModificationEcriture;
        /// <summary>Date fin de modification des écritures</summary>
        public DateTime? DateFinModificationEcriture;
        /// <summary>Récupérer les analytiques</summary>
        public bool RecupererAnalytique;
        /// <summary>Récupérer les échéances</summary>
        public bool RecupererEcheances;
        /// <summary>Récupérer les anouveaux</summary>
        public bool RecupererANouveau;
        /// <summary>Récupérer les identifiants des écritures</summary>
        public bool RecupererEcritureId;
        #endregion

        #region Champs publics
        /// <summary>Liste des codes journaux</summary>
        public List<string> CodeJournaux;
        #endregion
    }
}
