/*
 * Runs teledeclaration processing as a single static instance of BoucleTraitementDossiers, started
 * by InitialiserInstance. Every BRIDATOPaie dossier id is wrapped in a new progress record. Each
 * dossier gets its own TraitementTeledeclaration, and that object's label is shown as NomAffichage
 * while it runs. Failures reset nothing, and the loop wait is overridden to one hour.
 */
using BRIDATO.Diagnostics;
using BRIDATO.PaieExpert.Calcul.Dossier.Teledeclaration;
using BRIDATO.PaieExpert.Gestion.Superviseur;
using BRIDATO.PaieExpert.Metier;
using Bridato.PaieExpert.WindowsService.Config;
using System;
using System.Linq;
using System.Runtime;
using System.Threading;

namespace Bridato.PaieExpert.WindowsService.Traitements.Dossier {
    internal sealed class BoucleTeledeclaration : BoucleTraitementDossiers {
        private static BoucleTeledeclaration instance;

        /// <summary>
        /// While TraiterUnDossier is executing, this returns the running treatment's label, and
        /// otherwise the fixed text.
        /// </summary>
        protected override string NomAffichage {
            get {
                if (traitementEnCours != null) {
                    return traitementEnCours.LibelleTraitement;
                }
                return "traitement des télédéclarations";
            }
        }

        private TraitementTeledeclaration traitementEnCours;


        private BoucleTeledeclaration(BRIDATOPaieConfiguration c, string nomThread, CancellationToken ct) : base(c, nomThread, ct) {
        }

        public static void InitialiserInstance(BRIDATOPaieConfiguration c, string nomThread, CancellationToken ct) {
            instance = new BoucleTeledeclaration(c, nomThread, ct);
            instance.Demarrer();
        }
        public static void RelancerTraitementInstance() => instance?.RelancerTraitement();
        public static void StopperTraitementInstance() => instance?.Stopper();

        /// <summary>
        /// Only idAdr is set on each record, so every dossier in the list is returned, not only
        /// those flagged as pending.
        /// </summary>
        protected override BRIDATOEnrAvancement_dossier[] RecupererAvancementDesDossiers(BRIDATOMetierPaieSuperviseur metierSuper)
            => metierSuper.RecupererListeDossiersBRIDATOPaie().Select(id => new BRIDATOEnrAvancement_dossier(){ idAdr = id}).ToArray();

        /// <summary>
        /// The finally block clears traitementEnCours even when Executer throws, so NomAffichage
        /// falls back to its default text.
        /// </summary>
        protected override bool TraiterUnDossier(BRIDATOEnrAvancement_dossier avancementDossier) {
            try{
                traitementEnCours = new TraitementTeledeclaration(cnxDia, cancellationToken, GererException);
                return traitementEnCours.Executer(avancementDossier);
            }
            finally {
                traitementEnCours = null;
            }
        }

        /// <summary>
        /// The supervisor is left untouched on failure, unlike in BoucleBulletin.
        /// </summary>
        protected override void ResetAvancementDossier(Exception e, BRIDATOMetierPaieSuperviseur metierSuper, BRIDATOEnrAvancement_dossier avancement) { }

        /// <summary>
        /// 36 * 100000 gives 3,600,000 milliseconds, which is one hour.
        /// </summary>
        protected override int LireMillisecondeAttenteBoucle() => 36 * 100000;

    }
}
