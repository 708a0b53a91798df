/*
 * Runs DSN processing for dossiers on its own thread as a single static instance. The supervisor
 * supplies the dossiers with DSN work pending, each dossier goes through calculation and then file
 * generation according to its flags, and a dossier whose processing throws has its progress record
 * reset. InitialiserInstance creates and starts the instance; the wake and stop calls do nothing
 * before that.
 */
using BRIDATO.PaieExpert.Calcul.Dossier.Dsn;
using Bridato.PaieExpert.WindowsService.Config;
using System;
using System.Threading;
using BRIDATO.PaieExpert.Gestion.Superviseur;
using BRIDATO.PaieExpert.Metier;
using BRIDATO.DiaClient.Metier;

namespace Bridato.PaieExpert.WindowsService.Traitements.Dossier
{
    /// <summary>
    /// Boucle DSN
    /// </summary>
    internal sealed class BoucleDsn : BoucleTraitementDossiers
    {
        #region Membres prirvés

        /// <summary>
        /// le nom d'affichage
        /// </summary>
        protected override string NomAffichage => "Traitement des DSN";

        /// <summary>
        /// l'instance unique de boucle DSN
        /// </summary>
        private static BoucleDsn instance;

        #endregion

        #region Objet singleton

        /// <summary>
        /// Démarrer le traitement
        /// </summary>
        /// <param name="c">la configuration</param>
        /// <param name="nomThread">le nom du thread</param>
        /// <param name="ct">le signal d'arrêt</param>
        public static void InitialiserInstance(BRIDATOPaieConfiguration c, string nomThread, CancellationToken ct)
        {
            // Each call creates and starts a new thread and keeps only the latest instance.
            instance = new BoucleDsn(c, nomThread, ct);
            instance.Demarrer();
        }

        /// <summary>
        /// relancer un traitement qui s'est mis en pause
        /// </summary>
        public static void RelancerTraitementInstance()
        {
            // Wakes the thread when it is waiting between passes, so pending work is picked up
            // without waiting for the full delay.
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
        /// <summary>
        /// Private, so instances only come from InitialiserInstance.
        /// </summary>
        private BoucleDsn(BRIDATOPaieConfiguration c, string nomThread, CancellationToken ct) : base(c, nomThread, ct) { }
        #endregion

        #region BaseThread
        protected override BRIDATOEnrAvancement_dossier[] RecupererAvancementDesDossiers(BRIDATOMetierPaieSuperviseur metierSuper)
        {
            // Only dossiers the supervisor reports as having DSN work are returned.
            return metierSuper.RecupererAvancementDossierDSNATraiter();
        }

        protected override bool TraiterUnDossier(BRIDATOEnrAvancement_dossier avancementDossier)
        {
            // result starts true and is combined with &=, which runs both steps even if the first
            // returns false: calculation false and generation true give false.
            bool result = true;
            try
            {
                // Cancellation is checked before each step, so a stop between the two skips
                // generation.
                if (!this.cancellationToken.IsCancellationRequested && avancementDossier.bDsnACalculer)
                {
                    result &=
                        new CalculDsn(this.cnxDia, this.cancellationToken, this.GererException, this.config.MaxTourBoucle)
                        .Executer(avancementDossier);
                }

                if (!this.cancellationToken.IsCancellationRequested && avancementDossier.bDsnAGenerer)
                {
                    // Generation uses the inherited cnxDia connection like the calculation and
                    // also receives RepertoireTemporaire.
                    result &=
                        new GenerationDsn(this.cnxDia, this.cancellationToken, this.GererException, this.config.RepertoireTemporaire, this.config.MaxTourBoucle)
                        .Executer(avancementDossier);
                }

                return result;
            }
            finally
            {
            }
        }
        #endregion

        #region virtual functions
        protected override void ResetAvancementDossier(Exception e, BRIDATOMetierPaieSuperviseur metierSuper, BRIDATOEnrAvancement_dossier avancement)
        {
            // Only the failing dossier's record is passed, wrapped in a one-element array; the
            // exception itself is not used.
            metierSuper.ResetAvancementDossierATraiter(new BRIDATOEnrAvancement_dossier[] { avancement });
        }
        #endregion
    }
}
