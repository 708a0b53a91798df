using BRIDATO.DiaClient.Metier.Hyperviseur.Enum;
using System;
using System.Collections.Generic;

namespace BRIDATO.DiaClient.Metier.Hyperviseur.Objet
{
    /// <summary>
    /// Per-production alert summary for one client address; Etat is nullable so that "no state
    /// computed" stays distinct from any alert value.
    /// </summary>
    [Serializable]
    public class BRIDATOObjetAdresseHyperviseurAlerte
    {
        #region Propriétés

        public BRIDATOEnumIndicateurProduction Type { get; set; }

        public BRIDATOEnumIndicateurAlerte? Etat { get; set; }

        /// <summary>
        /// Count shown on the production's badge; being an int it defaults to 0 when never set.
        /// </summary>
        public int Badge { get; set; }

        public List<BRIDATOObjetAdresseHyperviseurIndicateur> Indicateurs { get; set; }
        #endregion
    }

    /// <summary>
    /// Client address as shown by the hypervisor, extended with logo, per-production alerts and the
    /// RCA launcher flag.
    /// </summary>
    [Serializable]
    public class BRIDATOObjetAdresseHyperviseur : BRIDATOObjetAdresse
    {
        #region Propriétés

        /// <summary>
        /// Chemin relatif des images pour que les logos soient affichés en cas de retour autonome dans DIAClient.
        /// Exemple : IxviNex/Content/Images/Logos/diaclient.png
        /// </summary>
        public string Logo { get; set; }

        /// <summary>
        /// Le hyperviseur offre la possibilité d'avoir des indicateurs spécifiques à la production.
        /// </summary>
        public List<BRIDATOObjetAdresseHyperviseurAlerte> Alertes { get; set; }

        /// <summary>
        /// Indicateur afin de savoir si le client dispose de l'autorisation pour accéder au RCA.
        /// </summary>
        public bool AfficherLanceurRCA { get; set; }
        #endregion
    }

    /// <summary>
    /// One indicator line inside an alert; Parametres carries free key/value data for display and
    /// may be null.
    /// </summary>
    [Serializable]
    public class BRIDATOObjetAdresseHyperviseurIndicateur
    {
        #region Propriétés

        public BRIDATO.DiaClient.Metier.Hyperviseur.Superviseur.Enum.BRIDATOEnumIndicateur Identifiant { get; set; }

        public BRIDATOEnumIndicateurProduction Production { get; set; }

        public List<string> Libelle { get; set; }

        public BRIDATOEnumProductionModule Module { get; set; }

        public BRIDATOEnumIndicateurAlerte Etat { get; set; }

        public BRIDATOEnumIndicateurStatut Statut { get; set; }

        public Dictionary<string, string> Parametres { get; set; }
        #endregion
    }
}
