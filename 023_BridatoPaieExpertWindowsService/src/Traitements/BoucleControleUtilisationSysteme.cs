using Bridato.PaieExpert.WindowsService.Config;
using BRIDATO.Diagnostics;
using BRIDATO.PaieExpert.Calcul.Dossier.Bulletin;
using BRIDATO.PaieExpert.Calcul.Dossier.Dsn;
using System;
using System.Diagnostics;
using System.Threading;

namespace Bridato.PaieExpert.WindowsService.Traitements
{
    /// <summary>
    /// Synthèse de l'utilisation de la machine
    /// </summary>
    internal sealed class BoucleControleUtilisationSysteme : BoucleTraitementSimple
    {
        #region Objet singleton

        /// <summary>
        /// l'instance unique de boucle de traitement (controle système)
        /// </summary>
        private static BoucleControleUtilisationSysteme instance;

        /// <summary>
        /// Temporisateur GC Gen0
        /// </summary>
        private long gcGen0;

        /// <summary>
        /// Temporisateur GC Gen1
        /// </summary>
        private long gcGen1;

        /// <summary>
        /// Temporisateur GC Gen2
        /// </summary>
        private long gcGen2;

        /// <summary>
        /// Démarrer le traitement
        /// </summary>
        /// <param name="config">la configuration</param>
        /// <param name="nomThread">le nom du thread</param>
        /// <param name="ct">le signal d'arrêt</param>
        public static void InitialiserInstance(BRIDATOPaieConfiguration config, string nomThread, CancellationToken ct)
        {
            // A new call replaces the stored instance; only the last one can still be stopped
            // through the static methods.
            instance = new BoucleControleUtilisationSysteme(config, nomThread, ct);
            instance.Demarrer();
        }

        /// <summary>
        /// relancer un traitement qui s'est mis en pause
        /// </summary>
        public static void RelancerTraitementInstance()
        {
            instance?.RelancerTraitement();
        }

        /// <summary>
        /// Arreter le traitement
        /// </summary>
        public static void StopperTraitementInstance()
        {
            instance?.Stopper();
        }

        #endregion

        #region Constructeur
        public BoucleControleUtilisationSysteme(BRIDATOPaieConfiguration config, string nomThread, CancellationToken cancellationToken) : base(config, nomThread, cancellationToken) { }
        #endregion

        /// <summary>
        /// Niveau de trace : L'information est toujours journalisée, sauf si l'appelant a spécifié le contraire
        /// </summary>
        protected override SourceLevels NiveauTracer => SourceLevels.Information;

        /// <summary>
        /// Le nom d'affichage du traitement
        /// </summary>
        protected override string NomAffichage => "Contrôle des ressources systèmes";

        /// <summary>
        /// cet évènement est executé après tous les traitements
        /// </summary>
        /// <param name="ct">Token pour contrôler l'état du thread (notamment si quelqu'un demande son arrêt)</param>
        /// <param name="toutEstTraite">
        /// <term>true</term>si tous les traitements de la boucle qui vient de se terminer se sont tous correctement terminés; sinon <term>false</term>
        /// </param>
        protected override void FaireApresTraitements(CancellationToken ct, bool toutEstTraite)
        {
        }

        /// <summary>
        /// cet évènement est executé avant que la boucle globale de traitement ne démarre (évènement unique par instance)
        /// </summary>
        /// <param name="ct">Token pour contrôler l'état du thread (notamment si quelqu'un demande son arrêt)</param>
        protected override void FaireAvantBoucleGlobale(CancellationToken ct)
        {
        }

        /// <summary>
        /// cet évènement est executé avant le traitement des dossiers
        /// </summary>
        /// <param name="ct">Token pour contrôler l'état du thread (notamment si quelqu'un demande son arrêt)</param>
        /// <param name="traitementTermine">Affecte une valeur booléenne pour déterminer si le traitement de base est déjà terminé</param>
        protected override void FaireAvantTraitements(CancellationToken ct, out bool traitementTermine)
        {
            // Setting this to true makes the loop wait the configured interval between two checks
            // instead of the short two-second wait.
            traitementTermine = true;
        }

        /// <summary>
        /// Cet évènement est executé pendant la boucle, après le traitement des dossiers
        /// </summary>
        /// <param name="ct">Token pour contrôler l'état du thread (notamment si quelqu'un demande son arrêt)</param>
        /// <param name="traitementTermine">Passer à <term>true</term> si tout le traitement est terminé (permet d'échapper à la boucle pour ne pas jeter de ressources au final)</param>
        protected override void FaireTraitement(CancellationToken ct, ref bool traitementTermine)
        {
            // instance du processus bridatoPaieService
            Process processus = Process.GetCurrentProcess();

            // The counters summed across the calculation classes are traced at each pass whenever
            // any check is enabled.
            if (this.config.ControlesSysteme != EnumLogSysteme.Aucun)
            {
                // synthèse des calculs
                BRIDATO.Diagnostics.BridatoTrace.TraceInformation(String.Format("[BRIDATO] {0} bulletins calculés | {1} bulletins en erreur | {2} dsn calculées | {3} dsn en erreur",
                    BoucleCalcul.NbBulletinsCalcules, BoucleCalcul.NbBulletinsEnErreur, CalculDsn.NbDsnCalculees, CalculDsn.NbDsnErreur));
            }

            // trace de l'utilisation de la mémoire RAM
            if ((this.config.ControlesSysteme & EnumLogSysteme.Ram) == EnumLogSysteme.Ram)
            {
                // Working set values are in bytes and divided twice by 1024, for example 268435456
                // bytes shows as 256 MB.
                BRIDATO.Diagnostics.BridatoTrace.TraceInformation(String.Format("[RAM] Courant : {0} Mo | Maximum : {1} Mo", (processus.WorkingSet64 / 1024 / 1024), (processus.PeakWorkingSet64 / 1024 / 1024)));
            }

            // Trace de l'utilisation processeur
            if ((this.config.ControlesSysteme & EnumLogSysteme.Cpu) == EnumLogSysteme.Cpu)
            {
                BRIDATO.Diagnostics.BridatoTrace.TraceInformation(String.Format("[CPU] Utilisateur : {0:G} | Noyau : {1:G} | Total : {2:G}", processus.UserProcessorTime, processus.PrivilegedProcessorTime, processus.TotalProcessorTime));
            }

            // Contrôle de garbage collector
            if ((this.config.ControlesSysteme & EnumLogSysteme.Gc) == EnumLogSysteme.Gc)
            {
                try
                {
                    // comptage coût du GC - n'exécute pas de collect implicit
                    int gen0 = System.GC.CollectionCount(0);
                    int gen1 = System.GC.CollectionCount(1);
                    int gen2 = System.GC.CollectionCount(2);
                    BRIDATO.Diagnostics.BridatoTrace.TraceInformation(String.Format("[GC] Gen0 : {0} / {1} | Gen1 : {2} / {3} | Gen2 : {4} / {5}", gen0 - gcGen0, gen0, gen1 - gcGen1, gen1, gen2 - gcGen2, gen2));
                    gcGen0 = gen0;
                    gcGen1 = gen1;
                    gcGen2 = gen2;
                }
                catch (Exception ex)
                {
                    BRIDATO.Diagnostics.BridatoTrace.TraceError("[GC] échec de récupération des données : " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Cet évènement retourne le temps (en msecondes) que l'on attend entre chaque boucle, fonction du paramètre de configuration des contrôles système
        /// </summary>
        /// <returns>Le temps qui sera attendu entre chaque boucle</returns>
        protected override int LireMillisecondeAttenteBoucle()
        {
            // The interval is in seconds in the configuration, for example 60 gives 60000 ms.
            return 1000 * this.config.SecondesAttenteControlesSysteme;
        }
    }
}
