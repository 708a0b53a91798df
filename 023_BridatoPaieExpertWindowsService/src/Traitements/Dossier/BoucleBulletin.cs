/*
 * Runs payslip processing as a single static instance of BoucleTraitementDossiers.
 * InitialiserInstance builds and starts it, and RelancerTraitementInstance and
 * StopperTraitementInstance act on that instance. Those two calls do nothing if it was never
 * initialized. The dossiers come from RecupererAvancementDossierBulletinATraiter. Each one is
 * checked and then, if flagged, calculated.
 */
using BRIDATO.Diagnostics;
using BRIDATO.PaieExpert.Calcul;
using BRIDATO.PaieExpert.Calcul.Dossier.Bulletin;
using BRIDATO.PaieExpert.Gestion.Superviseur;
using BRIDATO.PaieExpert.Metier;
using Bridato.PaieExpert.WindowsService.Config;
using System;
using System.Runtime;
using System.Threading;

namespace Bridato.PaieExpert.WindowsService.Traitements.Dossier {
    internal sealed class BoucleBulletin : BoucleTraitementDossiers {
        private static BoucleBulletin instance;

        protected override string NomAffichage => "Traitement des bulletins";


        private BoucleBulletin(BRIDATOPaieConfiguration c, string nomThread, CancellationToken ct) : base(c, nomThread, ct) {
        }

        /// <summary>
        /// Calling this again replaces the static reference with a new started instance, and the
        /// previous instance is not stopped here.
        /// </summary>
        public static void InitialiserInstance(BRIDATOPaieConfiguration c, string nomThread, CancellationToken ct) {
            instance = new BoucleBulletin(c, nomThread, ct);
            instance.Demarrer();
        }
        public static void RelancerTraitementInstance() => instance?.RelancerTraitement();
        public static void StopperTraitementInstance() => instance?.Stopper();

        protected override BRIDATOEnrAvancement_dossier[] RecupererAvancementDesDossiers(BRIDATOMetierPaieSuperviseur metierSuper) => metierSuper.RecupererAvancementDossierBulletinATraiter();

        /// <summary>
        /// ControleEtat runs first, and BoucleCalcul runs only when bBulletinACalculer is set. Each
        /// step is skipped once cancellation is requested. The non-short-circuit &amp;= means a
        /// false from ControleEtat still lets BoucleCalcul run, but the result is false: true then
        /// false gives false.
        /// </summary>
        protected override bool TraiterUnDossier(BRIDATOEnrAvancement_dossier avancementDossier) {
            var bOk = true;
            try {
				if (!cancellationToken.IsCancellationRequested) {
                    bOk &= new BRIDATO.PaieExpert.Calcul.Dossier.ControleEtat(cnxDia, cancellationToken, GererException).Executer(avancementDossier);
                }
                if (!cancellationToken.IsCancellationRequested && avancementDossier.bBulletinACalculer){
                    bOk &= new BRIDATO.PaieExpert.Calcul.Dossier.Bulletin.BoucleCalcul(cnxDia, cancellationToken, GererException, config.MaxTourBoucle).Executer(avancementDossier);
                }
                return bOk;
            }
            finally{
            }
        }
        /// <summary>
        /// The exception is ignored, and only this dossier's progress is reset through the
        /// supervisor.
        /// </summary>
        protected override void ResetAvancementDossier(Exception e, BRIDATOMetierPaieSuperviseur metierSuper, BRIDATOEnrAvancement_dossier avancement) {
            metierSuper.ResetAvancementDossierATraiter(new BRIDATOEnrAvancement_dossier[] { avancement });
        }
    }
}
