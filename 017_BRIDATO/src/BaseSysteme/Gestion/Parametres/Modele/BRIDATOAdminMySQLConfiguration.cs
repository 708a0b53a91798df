using System;
using Newtonsoft.Json;

namespace BRIDATO.BaseSysteme.Gestion.Parametres.Modele
{
    /// <summary>
    /// Per-product switches, used both for analysis and for backup.
    /// </summary>
    [Serializable]
    public class BRIDATOAdminMySQLConfigurationProduits
    {
        /// <summary>
        /// Boolean de validation de l'analyse Bridato Paie
        /// </summary>
        [JsonProperty("Bridato Paie")]
        public bool BRIDATOPaie { get; set; }
        /// <summary>
        /// Boolean de validation de l'analyse IPaie
        /// </summary>
        [JsonProperty("IPaie")]
        public bool iPaie { get; set; }
        /// <summary>
        /// Boolean de validation de l'analyse IComptes
        /// </summary>
        [JsonProperty("IComptes")]
        public bool iComptes { get; set; }
        /// <summary>
        /// Boolean de validation de l'analyse ComptaSQL
        /// </summary>
        [JsonProperty("ComptaSQL")]
        public bool ComptaSQL { get; set; }
    }

    /// <summary>
    /// Wraps a database name so that the lists of bases in the JSON are arrays of objects keyed
    /// "sBase".
    /// </summary>
    [Serializable]
    public class BRIDATOAdminMySQLConfigurationBase
    {
        /// <summary>
        /// Nom de la base analysée
        /// </summary>
        [JsonProperty("sBase")]
        public string Base { get; set; }
    }

    /// <summary>
    /// Plain service description without JSON names, so its properties serialise under their C#
    /// names.
    /// </summary>
    public class BRIDATOModeleService
    {
        public string IP { get; set; }
        public string Serveur { get; set; }
        public string Instance { get; set; }
        public string Nom { get; set; }
        /// <summary>
        /// Etat du service : démarré ou non démarré
        /// </summary>
        public string Demarre { get; set; }
        public string Version { get; set; }
    }

    /// <summary>
    /// Scheduling and analysis settings of the service, read from JSON; the JsonProperty names are
    /// the stored keys and must stay unchanged for existing files to load.
    /// </summary>
    [Serializable]
    public class BRIDATOAdminMySQLConfiguration
    {
        /// <summary>
        /// Versionnement de la structure
        /// </summary>
        [JsonProperty("sVersion_Structure")]
        public string VersionStructureJSON { get; set; }
        /// <summary>
        /// Boolean true : arrêt du service MySQL
        /// </summary>
        [JsonProperty("bstopmysql")]
        public bool ArretServiceMySQL { get; set; }
        /// <summary>
        /// Heure de debut de la tache planifiée
        /// </summary>
        [JsonProperty("sheuredebut")]
        public string HeureDebutTachePlanifiee { get; set; }
        /// <summary>
        /// Heure d'arrêt du service MySQL si l'Boolean est true
        /// </summary>
        [JsonProperty("sarreteservice")]
        public string HeureArretServiceMySQL { get; set; }
        /// <summary>
        /// Heure de démarrage du service MySQL si l'Boolean est true
        /// </summary>
        [JsonProperty("sdebutservice")]
        public string HeureDebutServiceMySQL { get; set; }
        /// <summary>
        /// Tableau des bases à analyser
        /// </summary>
        [JsonProperty("tabbaseANalyse")]
        public BRIDATOAdminMySQLConfigurationBase[] BasesAnalysees { get; set; }
        /// <summary>
        /// Imprimante par défaut
        /// </summary>
        [JsonProperty("simpr")]
        public string Impr { get; set; }

        /// <summary>
        /// ACTIVE ou NON la recherche des tables cassées lors de l'analyse
        /// </summary>
        [JsonProperty("bdetecttablecasse")]
        public bool DetectionTablesCassees { get; set; }
        /// <summary>
        /// Boolean qui permet l'analyse approfondie des tables sur le serveur
        /// </summary>
        [JsonProperty("bdetecttablecasseext")]
        public bool DetectionTablesCasseesExt { get; set; }

        /// <summary>
        /// Boolean de vérification de l'optimisation des tables déjà fixée sur le serveur
        /// </summary>
        [JsonProperty("bdetecttableoptimise")]
        public bool DetectionTablesOptimisees { get; set; }
        /// <summary>
        /// Paramètre 1 : Boolean représentant la nécessité ou non de réindexer les tables dépassées
        /// Paramètre 2 : Boolean représentant la nécessité ou non de faire un OPTIMIZE (http://sql.sh/cours/optimize)
        /// Paramètre 3 : Boolean représentant la nécessité d'une boîte de dialogue de demande de confirmation pour réindexer
        /// </summary>
        [JsonProperty("idetecttableoptimisereindex")]
        public int DetectionTablesOptimiseesIndex { get; set; }
        /// <summary>
        /// Paramètre 1 : Boolean représentant la nécessité ou non de réindexer les tables dépassées
        /// Paramètre 2 : Boolean représentant la nécessité ou non de faire un OPTIMIZE (http://sql.sh/cours/optimize)
        /// Paramètre 3 : Boolean représentant la nécessité d'une boîte de dialogue de demande de confirmation pour réindexer
        /// </summary>
        [JsonProperty("idetecttableoptimisefull")]
        public int DetectionTablesOptimiseesComplet { get; set; }

        /// <summary>
        /// Boolean qui active ou non la détection des clients nomades
        /// </summary>
        [JsonProperty("bdetectnomade")]
        public bool DetectionNomades { get; set; }
        /// <summary>
        /// Types de Nomades détectés lors de l'analyse
        /// </summary>
        [JsonProperty("inomade")]
        public int Nomades { get; set; }

        /// <summary>
        /// Boolean qui représente la vérification des compteurs or/sures
        /// </summary>
        [JsonProperty("bdetectcompteur")]
        public bool DetectionCompteurs { get; set; }

        /// <summary>
        /// Boolean qui active ou non l'analyse de l'espace disque
        /// </summary>
        [JsonProperty("bdetectespacedisque")]
        public bool DetectionEspaceDisque { get; set; }
        /// <summary>
        /// Pourcentage de restant disponible sur le disque maximal pour les données avec lequel le service envoit un log nok lors de l'analyse
        /// </summary>
        [JsonProperty("idetectespacedisquedonnee")]
        public int DetectionEspaceDisqueDonnees { get; set; }
        /// <summary>
        /// Pourcentage de restant disponible sur le disque maximal pour les temporaires avec lequel le service envoit un log nok lors de l'analyse
        /// </summary>
        [JsonProperty("idetectespacedisquetemp")]
        public int DetectionEspaceDisqueTemp { get; set; }

        /// <summary>
        /// Boolean qui active ou non la notification par email même si l'analyse s'est bien passée
        /// </summary>
        [JsonProperty("benvoieemailnoerror")]
        public bool EnvoiEmailNoError { get; set; }

        /// <summary>
        /// Boolean qui active ou non le blocage de la base
        /// </summary>
        [JsonProperty("bblockbase")]
        public bool BlockBase { get; set; }

        /// <summary>
        /// Boolean qui active ou non le compte rendu de l'analyse dans la GED
        /// </summary>
        [JsonProperty("bcptrenduged")]
        public bool CompteRenduGed { get; set; }
        /// <summary>
        /// Utilisateur de la base MySQL
        /// </summary>
        [JsonProperty("suser")]
        public string Utilisateur { get; set; }
        /// <summary>
        /// Version cryptée du mot de passe Mysql
        /// </summary>
        [JsonProperty("spassrootcrypt")]
        public string PassRootCrypt { get; set; }
        /// <summary>
        /// Serveur
        /// </summary>
        [JsonProperty("sServeur")]
        public string Serveur { get; set; }
        /// <summary>
        /// Provenance
        /// </summary>
        [JsonProperty("Provenance")]
        public string Provenance { get; set; }
        /// <summary>
        /// Port MySQL
        /// </summary>
        [JsonProperty("iport")]
        public int Port { get; set; }

        /// <summary>
        /// Tableau des jours sur lesquelles l'analyse doit se faire
        /// </summary>
        [JsonProperty("tabjour")]
        public int[] JoursAnalyse { get; set; }
        /// <summary>
        /// Tableau des jours sur lesquelles la sauvegarde doit se faire
        /// </summary>
        [JsonProperty("tabjourSauv")]
        public int[] JoursSauvegarde { get; set; }
        /// <summary>
        /// Tableau des jours sur lesquelles l'optimisation doit se faire
        /// </summary>
        [JsonProperty("tabjourOptimis")]
        public int[] JoursOptimisation { get; set; }
        /// <summary>
        /// Tableau des bases à sauvegarder
        /// </summary>
        [JsonProperty("tabbaseSauvegarde")]
        public BRIDATOAdminMySQLConfigurationBase[] BasesSauvegardees { get; set; }
        /// <summary>
        /// Répertoire de sauvegarde
        /// </summary>
        [JsonProperty("sRepSauv")]
        public string RepertoireSauvegarde { get; set; }
        /// <summary>
        /// Version des clients léger à analyser
        /// </summary>
        [JsonProperty("iversionDia")]
        public int VersionDiaClient { get; set; }


        /// <summary>
        /// Boolean d'analyse par produit
        /// </summary>
        [JsonProperty("AnalyseParProduit")]
        public BRIDATOAdminMySQLConfigurationProduits AnalyseParProduit { get; set; }

        /// <summary>
        /// Boolean de sauvegarde par produit
        /// </summary>
        [JsonProperty("SauvegardeParProduit")]
        public BRIDATOAdminMySQLConfigurationProduits SauvegardeParProduit { get; set; }
    }

    /// <summary>
    /// Adds the environment and settings version to the base service description.
    /// </summary>
    [Serializable]
    public class BRIDATOModeleServiceBRIDATOPaieCalcul : BRIDATOModeleService
    {
        [JsonProperty("ENVIRONNEMENT")]
        public string Environnement { get; set; }
        [JsonProperty("VERSION_PARAMETRAGE")]
        public string VersionParametrage { get; set; }
    }
    /// <summary>
    /// Stands alone rather than deriving from BRIDATOModeleService, and maps its own uppercase
    /// JSON keys.
    /// </summary>
    [Serializable]
    public class BRIDATOModeleServiceAVAC
    {
        [JsonProperty("DEMARRER")]
        public string EstDemarre { get; set; }
        [JsonProperty("STATUT_COMMUN")]
        public string StatutCommun { get; set; }
        [JsonProperty("VERSION")]
        public string Version { get; set; }
        [JsonProperty("SERVEUR")]
        public string Serveur { get; set; }
        [JsonProperty("INSTANCE")]
        public string Instance { get; set; }
    }
    /// <summary>
    /// Adds the environment to the base service description.
    /// </summary>
    [Serializable]
    public class BRIDATOModeleServiceTeledeclaration : BRIDATOModeleService
    {
        [JsonProperty("ENVIRONNEMENT")]
        public string Environnement { get; set; }
    }
}
