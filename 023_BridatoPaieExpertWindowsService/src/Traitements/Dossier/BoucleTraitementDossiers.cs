/*
 * Base for background loops that process payroll dossiers one after another over a single
 * long-lived system connection. Before the global loop, it installs the delivered parameter set,
 * checks that the configured environment names a common server and that the required base exists
 * there, and preloads a cache. Before each pass, it may download a newer parameter set. Each pass
 * asks the subclass for dossier progress records, switches to each dossier, checks that its
 * environment matches, skips dossiers blocked for restoration, and lets the subclass process the
 * rest. Subclasses supply the dossier list, the per-dossier work and the progress reset that
 * follows a failure.
 */
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Metier;
using BRIDATO.Diagnostics;
using BRIDATO.PaieExpert.Calcul.Cache;
using BRIDATO.PaieExpert.Gestion.Superviseur;
using BRIDATO.PaieExpert.Metier;
using Bridato.PaieExpert.WindowsService.Config;
using Bridato.PaieExpert.WindowsService.MiseAJour;
using System;
using System.Linq;
using System.Runtime;
using System.Threading;

namespace Bridato.PaieExpert.WindowsService.Traitements.Dossier {
    internal abstract class BoucleTraitementDossiers : BoucleTraitementSimple{
        protected readonly BRIDATOBddDiaClientCnx cnxDia;
        /// <summary>
        /// Shared between the startup install and the per-pass update check. It starts as an empty
        /// result and is replaced by each install or update. AutoriserMiseAjour reads it to decide
        /// whether another update may run.
        /// </summary>
        private ResultatMaj derniereMaj;


        /// <summary>
        /// Connects in the constructor with reconnection enabled. This one connection serves the
        /// whole loop and is switched from dossier to dossier, so only one dossier is current at a
        /// time.
        /// </summary>
        public BoucleTraitementDossiers(BRIDATOPaieConfiguration config, string nomThread, CancellationToken cancellationToken) : base(config, nomThread, cancellationToken) {
            derniereMaj = new ResultatMaj();
            cnxDia = new BRIDATOBddDiaClientCnx(config.SrvDia, config.BaseDia, config.Utilisateur, config.MotDePasseDecrypte, config.Environnement) { bgereReconnection = true };
            cnxDia.ConnectSystem();
        }
        /// <summary>
        /// The connection is released only when this loop object is finalized.
        /// </summary>
        ~BoucleTraitementDossiers() {
            cnxDia.Dispose();
        }



        protected override void FaireApresTraitements(CancellationToken ct, bool toutEstTraite) { }

        protected override void FaireAvantBoucleGlobale(CancellationToken ct) {
            if (cnxDia == null) {
                throw new NullReferenceException("La connexion Dia n'est pas correctement renseignée");
            }
            if (config == null) {
                throw new NullReferenceException("La configuration n'est pas correctement renseignée");
            }

            // The system account fetched here serves both the parameter install and the MySQL
            // existence check below.
            var compteSysteme = cnxDia.RecupCompteSystem();

            BridatoTrace.TraceInformation("Installation du paramétrage livré");
            derniereMaj = MiseAJourPaie.InstallerParametrageLivre(cnxDia.Serveur, cnxDia.Base, compteSysteme, config);
            BridatoTrace.TraceInformation($"Programme : {derniereMaj.Programme.Etat}, {derniereMaj.Programme.Message} / Paramétrage : {derniereMaj.Parametrage.Etat}, {derniereMaj.Parametrage.Message}");

            //Vérifier que le c_paieacd existe

            BridatoTrace.TraceInformation("vérification de l'existance du c_paieacd");
            // Fails when the configured environment is unknown or has a blank common server,
            // because the check below needs that server name.
            var enrEnvironnement = cnxDia.RecupererEnvironnementPaie(config.Environnement) ?? throw new Exception("Echec de récupération de l'environnement (" + config.Environnement + ")");
            if (string.IsNullOrWhiteSpace(enrEnvironnement.sSrvcommunAcdpaie)) {
                throw new Exception("Le serveur commun BRIDATO Paie n'est pas correctement renseigné dans l'environnement (" + config.Environnement + ")");
            }
            // Opens a separate MySQL connection to the environment's common server with the system
            // account. It is disposed right after the existence check.
            using (var oc = new BRIDATO.SQL.BRIDATOOutilsMySql(compteSysteme.user, compteSysteme.password, enrEnvironnement.sSrvcommunAcdpaie)) {
                if (!oc.IsBaseExiste("c_paieacd")) {
                    throw new Exception("La base c_paieacd n'existe pas.");
                }
            }

            // --> On précharge le cache du C_PAIEACD (car il ne devrait pas bouger pendant l'éxécution du service)
            CacheCPaieBRIDATO.Precharger(cnxDia);
        }

        /// <summary>
        /// The out flag is always set to true, whether or not an update ran. An update's result
        /// replaces derniereMaj, so the next pass's check sees it.
        /// </summary>
        protected override void FaireAvantTraitements(CancellationToken ct, out bool traitementTermine) {
            if (MiseAJourPaie.AutoriserMiseAjour(derniereMaj, config)) {
                //Attention a ne pas installer la MAJ en meme temps qu'un dossier est en cours de traitement.

                BridatoTrace.TraceInformation("Mise à jour du paramétrage via téléchargement");
                derniereMaj = MiseAJourPaie.MettreAjourParametrage(cnxDia.Serveur, cnxDia.Base, cnxDia.RecupCompteSystem(), config);
                BridatoTrace.TraceInformation($"Programme : {derniereMaj.Programme.Etat}, {derniereMaj.Programme.Message} / Paramétrage : {derniereMaj.Parametrage.Etat}, {derniereMaj.Parametrage.Message}");
            }
            traitementTermine = true;
        }

        protected abstract BRIDATOEnrAvancement_dossier[] RecupererAvancementDesDossiers(BRIDATOMetierPaieSuperviseur metierSuper);
        /// <summary>
        /// Sealed, so every subclass gets the same per-dossier switching, checks and error
        /// handling, and only provides the abstract steps.
        /// </summary>
        protected sealed override void FaireTraitement(CancellationToken ct, ref bool traitementTermine) {
            var metierSuper = new BRIDATOMetierPaieSuperviseur(cnxDia);

            var avancement = RecupererAvancementDesDossiers(metierSuper);

            // Called with -1 before the loop. Each iteration then switches explicitly to its own
            // dossier id.
            cnxDia.changeDossierCourant(-1);
            // GetContinuer is checked before each dossier, so a stop request ends the pass between
            // dossiers, never in the middle of one.
            for (var i = 0; GetContinuer() && i < avancement.Count(); i++) {
                try {
                    //Changment de dossier
                    if (!cnxDia.changeDossierCourant(avancement[i].idAdr)) {
                        throw new Exception(string.Format("Impossible d'accéder au dossier (Identifiant = {0})", avancement[i].idAdr));
                    }
                    //Vérification que le dossier appartient bien a l'environnement.
                    var environnementDossier = cnxDia.RecupererEnvironnementPaie(cnxDia.adresseEnCours)?.sCode;
                    // A mismatch is thrown and caught by the general handler below. This includes
                    // a null code when no environment is found. The handler records the error on
                    // that dossier's progress, and the pass moves on.
                    if (environnementDossier != config.Environnement) {
                        throw new Exception($"Le dossier {cnxDia.adresseEnCours.sCode} est rattaché à l'environement {environnementDossier}. Le service est paramétré pour gérer l'environement {config.Environnement}");
                    }

                    //Si le service rencontre un dossier en cours de restauration , on ne le traite pas
                    if (new BRIDATOMetierPaieSuperviseur(cnxDia).RecupererDossierBloquePourRestauration(cnxDia.adresseEnCours.sCode)) {
                        // The finally block still runs on continue, so the trace is flushed for
                        // skipped dossiers too.
                        continue;
                    }

                    // The non-short-circuit & means TraiterUnDossier runs for every dossier even
                    // after a false result, and any single false marks the pass as unfinished.
                    // Example: results true, false, true leave the flag false.
                    traitementTermine = traitementTermine & TraiterUnDossier(avancement[i]);
                    if (GetContinuer()) {
                        // After each dossier, unless a stop is pending, the large object heap is
                        // compacted once and a full collection runs.
                        GCSettings.LargeObjectHeapCompactionMode = GCLargeObjectHeapCompactionMode.CompactOnce;
                        GC.Collect();
                    }
                }
                catch (BRIDATOMetierBddPaie.MiseAjourException ex) {
                    // An update failure is only traced. The dossier's progress is neither
                    // commented nor reset, and the loop moves on.
                    BridatoTrace.TraceInformation($"Une base de donnée n'a pas pu être mise à jour. {ex.Message}");
                    //on continue la boucle sur les dossiers
                }
                catch (BRIDATO.SQL.BRIDATOBddMySQLCnx.BRIDATOMySQLTooManyConnectionsException) {
                    //On remonte à l'extérieur pour demande de paramètre
                    throw;
                }
                catch (BRIDATO.SQL.BRIDATOBddMySQLCnx.BRIDATOMySQLServeurIndisponible) {
                    // Too-many-connections and server-unavailable errors are both rethrown, which
                    // ends the whole pass at this dossier.
                    throw;
                }
                catch (Exception ex) {
                    // Any other failure stays within this dossier: it is traced with the dossier
                    // id, its message is stored in the progress comment, and the subclass resets
                    // the progress before the loop continues.
                    GererException(ex, $"ADR_ID = {avancement[i].idAdr}");
                    avancement[i].sCommentaire = "Le traitement du dossier a été interrompu à la suite d’une anomalie inattendue :\r\n" + ex.Message;
                    ResetAvancementDossier(ex, metierSuper, avancement[i]);
                }
                finally {
                    BridatoTrace.Flush();
                }
            }
        }
        /// <summary>
        /// Returns whether this dossier's work is complete. A false result makes the whole pass
        /// report unfinished.
        /// </summary>
        protected abstract bool TraiterUnDossier(BRIDATOEnrAvancement_dossier avancementDossier);

        protected abstract void ResetAvancementDossier(Exception e, BRIDATOMetierPaieSuperviseur metierSuper, BRIDATOEnrAvancement_dossier avancement);
    }
}
