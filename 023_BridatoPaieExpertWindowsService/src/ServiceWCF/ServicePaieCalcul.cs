/*
 * Exposes payroll operations to remote callers. Each call that takes an encrypted string and a
 * uuid first builds a short-lived connection: it decrypts the string, using the uuid as key, into
 * a numeric dossier id and switches the connection to that dossier. It then hands the connection
 * to a business object that simulates a payslip, reads or saves monthly processing and hours data,
 * or reads IJSS data. The connection is disposed when the call ends, whether it returns or throws.
 * Failures are traced with message and stack trace and then rethrown unchanged. The service also
 * returns a fixed communication number and the last update result, and can restart the bulletin
 * and DSN processing loops.
 */
using BRIDATO.DiaClient.Metier;
using BRIDATO.Diagnostics;
using BRIDATO.PaieExpert.Calcul.Dossier.Bulletin;
using BRIDATO.PaieExpert.Gestion.Dossier;
using BRIDATO.PaieExpert.Gestion.Dossier.Bulletin;
using BRIDATO.Util;
using Bridato.PaieExpert.WindowsService.Config;
using Bridato.PaieExpert.WindowsService.MiseAJour;
using Bridato.PaieExpert.WindowsService.Traitements.Dossier;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Bridato.PaieExpert.WindowsService.ServiceWCF {
    /// <summary>
    /// Keeps no fields, so calls share nothing: every operation opens and closes its own
    /// connection, and no dossier context carries over from one call to the next.
    /// </summary>
    public class ServicePaieCalcul : IServicePaieCalcul {

        /// <summary>
        /// Owns one connection for one service call. The constructor either leaves it connected and
        /// positioned on the decrypted dossier, or disposes it and rethrows.
        /// </summary>
        private class CnxDepuisChaineCryptee : IDisposable {
            public BRIDATOBddDiaClientCnx CnxDia { get; private set; }

            public CnxDepuisChaineCryptee(string chaineCryptee, string uuid) {
                // The configuration is re-read on every call from the config file named in the
                // process command-line arguments. Element 0, the executable path, is skipped
                // before parsing.
                var parametres = new Parametres(Environment.GetCommandLineArgs().Skip(1));
                var config = BRIDATOPaieConfiguration.Deserialiser(parametres.FichierConfig);

                // Credentials come from the configuration, with the password taken from its
                // decrypted property. Reconnection handling is switched on for this connection.
                CnxDia = new BRIDATOBddDiaClientCnx(config.SrvDia, config.BaseDia, config.Utilisateur, config.MotDePasseDecrypte, config.Environnement) { bgereReconnection = true };
                try {
                    CnxDia.ConnectSystem();
                    // After ConnectSystem, success is confirmed explicitly through isConnecte, so
                    // a silent connection failure still ends the call here.
                    if (!CnxDia.isConnecte()) {
                        throw new Exception("Echec de connexion (serveur:" + config.SrvDia + " / base:" + config.BaseDia);

                    }
                    // The uuid is the decryption key. The decrypted text must parse as a plain
                    // integer dossier id, otherwise the call fails before any dossier is opened.
                    var chaineDecryptee = BRIDATOCryptographie.DecryptageAES128ChaineAvecCle(chaineCryptee, uuid);

                    if (!int.TryParse(chaineDecryptee, out var idAdr)) {
                        throw new Exception("dossier incorect");
                    }

                    // When changeDossierCourant returns false, an exception is thrown, so no
                    // business call runs without the requested dossier being current.
                    if (!CnxDia.changeDossierCourant(idAdr)) {
                        throw new Exception("dossier inaccessible");
                    }

                }
                catch {
                    // Any failure after the connection object exists disposes it before
                    // rethrowing. This is needed because the caller's using block never receives
                    // an instance it could dispose.
                    CnxDia.Dispose();
                    throw;
                }
            }

            /// <summary>
            /// Disconnects the connection rather than disposing it. The finalizer is suppressed so
            /// the disconnect runs only once on the normal path.
            /// </summary>
            public void Dispose() {
                CnxDia?.Deconnect();
                GC.SuppressFinalize(this);
            }

            /// <summary>
            /// Fallback for an instance dropped without Dispose. It runs on the finalizer thread at
            /// an unpredictable time.
            /// </summary>
            ~CnxDepuisChaineCryptee() {
                CnxDia?.Deconnect();
            }
        }

        /// <summary>
        /// Without sdbPaieEnvers, the simulator returns the payslip to display for the contract and
        /// month. With it, ObtenirPaieEnvers is used with that base-salary record instead. Both
        /// return the payslip record paired with its lines. CancellationToken.None is passed, so a
        /// simulation that has started cannot be cancelled.
        /// </summary>
        public KeyValuePair<BRIDATOEnrBulletin, List<LigneBulletin>> SimulerBulletin(string chaineCryptee, string uuid, int idContrat, DateTime moisCalcul, BRIDATOEnrSalaire_de_base sdbPaieEnvers = null) {
            BridatoTrace.TraceInformation($"Début simulation bulletin");
            try {
                using (var conn = new CnxDepuisChaineCryptee(chaineCryptee, uuid)) {
                    var sim = new SimulateurBulletin(conn.CnxDia, CancellationToken.None);

                    return sdbPaieEnvers == null ? sim.ObtenirBulletinAAfficher(idContrat, moisCalcul) : sim.ObtenirPaieEnvers(idContrat, moisCalcul, sdbPaieEnvers);
                }
            }
            catch (Exception ex) {
                // Logged here and then rethrown with a bare throw, which keeps the original stack.
                // The finally block still traces the end of the simulation after this.
                BridatoTrace.TraceError(ex.Message + "\r\n" + ex.StackTrace);
                throw;
            }
            finally {
                BridatoTrace.TraceInformation($"Fin simulation bulletin");
            }
        }

        /// <summary>
        /// Reads the monthly processing for several establishments and one period. This method and
        /// the ones below it, down to SauvegarderInfosHeuresContrat, all work the same way: open a
        /// dossier connection, build a new monthly-processing business object on it, and forward
        /// the arguments. Their empty finally blocks do nothing.
        /// </summary>
        public BRIDATO.PaieExpert.Calcul.TraitementMensuel.TraitementMensuel RecupererTraitementMensuelEtablissement(string chaineCryptee, string uuid, int[] idsEtab, DateTime periode) {
            try {
                using (var conn = new CnxDepuisChaineCryptee(chaineCryptee, uuid)) {

                    return new BRIDATO.PaieExpert.Calcul.TraitementMensuel.BRIDATOMetierTraitementMensuel(conn.CnxDia).RecupererTraitementMensuelEtablissement(idsEtab, periode);
                }
            } catch (Exception ex) {
                BridatoTrace.TraceError(ex.Message + "\r\n" + ex.StackTrace);
                throw;
            }
            finally {}
        }


        /// <summary>
        /// Returns nothing, so the caller learns of a failed save only through the rethrown
        /// exception.
        /// </summary>
        public void SauvegarderColonneTraitementMensuel(string chaineCryptee, string uuid, BRIDATO.PaieExpert.Calcul.TraitementMensuel.ColonneTraitementMensuel[] ctms) {
            try {
                using (var conn = new CnxDepuisChaineCryptee(chaineCryptee, uuid)) {

                    new BRIDATO.PaieExpert.Calcul.TraitementMensuel.BRIDATOMetierTraitementMensuel(conn.CnxDia).SauvegarderColonneTraitementMensuel(ctms);
                }
            } catch (Exception ex) {
                BridatoTrace.TraceError(ex.Message + "\r\n" + ex.StackTrace);
                throw;
            }
            finally {}
        }

        /// <summary>
        /// Returns the business layer's result for the save instead of echoing tm back.
        /// </summary>
        public BRIDATO.PaieExpert.Calcul.TraitementMensuel.TraitementMensuel SauvegarderTraitementMensuelEtablissement(string chaineCryptee, string uuid, BRIDATO.PaieExpert.Calcul.TraitementMensuel.TraitementMensuel tm, int[] idsEtab, DateTime periode) {
            try {
                using (var conn = new CnxDepuisChaineCryptee(chaineCryptee, uuid)) {
                    
                    return new BRIDATO.PaieExpert.Calcul.TraitementMensuel.BRIDATOMetierTraitementMensuel(conn.CnxDia).SauvegarderTraitementMensuelEtablissement(tm, idsEtab, periode);
                }
            } catch (Exception ex) {
                BridatoTrace.TraceError(ex.Message + "\r\n" + ex.StackTrace);
                throw;
            }
            finally {}
        }

        public BRIDATO.PaieExpert.Calcul.TraitementMensuel.ColonneTraitementMensuel[] RecupererColonneTraitementMensuel(string chaineCryptee, string uuid, int[] idsEtab, DateTime periode) {
            try {
                using (var conn = new CnxDepuisChaineCryptee(chaineCryptee, uuid)) {

                    return new BRIDATO.PaieExpert.Calcul.TraitementMensuel.BRIDATOMetierTraitementMensuel(conn.CnxDia).RecupererColonneTraitementMensuel(idsEtab, periode);
                }
            } catch (Exception ex) {
                BridatoTrace.TraceError(ex.Message + "\r\n" + ex.StackTrace);
                throw;
            }
            finally {}
        }

        /// <summary>
        /// Contract-level counterpart of the establishment read: it takes one contract id instead
        /// of an array of establishment ids.
        /// </summary>
        public BRIDATO.PaieExpert.Calcul.TraitementMensuel.TraitementMensuel RecupererTraitementMensuelContrat(string chaineCryptee, string uuid, int idCtt, DateTime periode) {
            try {
                using (var conn = new CnxDepuisChaineCryptee(chaineCryptee, uuid)) {

                    return new BRIDATO.PaieExpert.Calcul.TraitementMensuel.BRIDATOMetierTraitementMensuel(conn.CnxDia).RecupererTraitementMensuelContrat(idCtt, periode);
                }
            } catch (Exception ex) {
                BridatoTrace.TraceError(ex.Message + "\r\n" + ex.StackTrace);
                throw;
            }
            finally {}
        }

        public BRIDATO.PaieExpert.Calcul.TraitementMensuel.TraitementMensuel SauvegarderTraitementMensuelContrat(string chaineCryptee, string uuid, BRIDATO.PaieExpert.Calcul.TraitementMensuel.TraitementMensuel tm, int idCtt, DateTime periode) {
            try {
                using (var conn = new CnxDepuisChaineCryptee(chaineCryptee, uuid)) {
                
                    return new BRIDATO.PaieExpert.Calcul.TraitementMensuel.BRIDATOMetierTraitementMensuel(conn.CnxDia).SauvegarderTraitementMensuelContrat(tm, idCtt, periode);
                }
            } catch (Exception ex) {
                BridatoTrace.TraceError(ex.Message + "\r\n" + ex.StackTrace);
                throw;
            }
            finally {}
        }

        /// <summary>
        /// Hours information follows the same split as the monthly processing methods above:
        /// establishment or contract, read or save.
        /// </summary>
        public BRIDATO.PaieExpert.Calcul.TraitementMensuel.InfosHeures RecupererInfosHeuresEtablissement(string chaineCryptee, string uuid, int[] idsEtab, DateTime periode) {
            try {
                using (var conn = new CnxDepuisChaineCryptee(chaineCryptee, uuid)) {

                    return new BRIDATO.PaieExpert.Calcul.TraitementMensuel.BRIDATOMetierTraitementMensuel(conn.CnxDia).RecupererInfosHeuresEtablissement(idsEtab, periode);
                }
            } catch (Exception ex) {
                BridatoTrace.TraceError(ex.Message + "\r\n" + ex.StackTrace);
                throw;
            }
            finally {}
        }

        /// <summary>
        /// Like SauvegarderColonneTraitementMensuel, this has no return value. Errors are visible
        /// only as exceptions.
        /// </summary>
        public void SauvegarderColonneHeures(string chaineCryptee, string uuid, BRIDATO.PaieExpert.Calcul.TraitementMensuel.ColonneHeure[] colHrs) {
            try {
                using (var conn = new CnxDepuisChaineCryptee(chaineCryptee, uuid)) {

                    new BRIDATO.PaieExpert.Calcul.TraitementMensuel.BRIDATOMetierTraitementMensuel(conn.CnxDia).SauvegarderColonneHeures(colHrs);
                }
            } catch (Exception ex) {
                BridatoTrace.TraceError(ex.Message + "\r\n" + ex.StackTrace);
                throw;
            }
            finally {}
        }

        public BRIDATO.PaieExpert.Calcul.TraitementMensuel.InfosHeures SauvegarderInfosHeuresEtablissement(string chaineCryptee, string uuid, BRIDATO.PaieExpert.Calcul.TraitementMensuel.InfosHeures infos, int[] idsEtab, DateTime periode) {
            try {
                using (var conn = new CnxDepuisChaineCryptee(chaineCryptee, uuid)) {

                    return new BRIDATO.PaieExpert.Calcul.TraitementMensuel.BRIDATOMetierTraitementMensuel(conn.CnxDia).SauvegarderInfosHeuresEtablissement(infos, idsEtab, periode);
                }
            } catch (Exception ex) {
                BridatoTrace.TraceError(ex.Message + "\r\n" + ex.StackTrace);
                throw;
            }
            finally {}
        }

        public BRIDATO.PaieExpert.Calcul.TraitementMensuel.ColonneHeure[] RecupererColonneHeures(string chaineCryptee, string uuid, int[] idsEtab, DateTime periode) {
            try {
                using (var conn = new CnxDepuisChaineCryptee(chaineCryptee, uuid)) {

                    return new BRIDATO.PaieExpert.Calcul.TraitementMensuel.BRIDATOMetierTraitementMensuel(conn.CnxDia).RecupererColonneHeures(idsEtab, periode);
                }
            } catch (Exception ex) {
                BridatoTrace.TraceError(ex.Message + "\r\n" + ex.StackTrace);
                throw;
            }
            finally {}
        }

        public BRIDATO.PaieExpert.Calcul.TraitementMensuel.InfosHeures RecupererInfosHeuresContrat(string chaineCryptee, string uuid, int idCtt, DateTime periode) {
            try {
                using (var conn = new CnxDepuisChaineCryptee(chaineCryptee, uuid)) {

                    return new BRIDATO.PaieExpert.Calcul.TraitementMensuel.BRIDATOMetierTraitementMensuel(conn.CnxDia).RecupererInfosHeuresContrat(idCtt, periode);
                }
            } catch (Exception ex) {
                BridatoTrace.TraceError(ex.Message + "\r\n" + ex.StackTrace);
                throw;
            }
            finally {}
        }

        /// <summary>
        /// Contract-level save of hours information. It returns whatever the business layer returns
        /// for idCtt and periode.
        /// </summary>
        public BRIDATO.PaieExpert.Calcul.TraitementMensuel.InfosHeures SauvegarderInfosHeuresContrat(string chaineCryptee, string uuid, BRIDATO.PaieExpert.Calcul.TraitementMensuel.InfosHeures infos, int idCtt, DateTime periode) {
            try {
                using (var conn = new CnxDepuisChaineCryptee(chaineCryptee, uuid)) {

                    return new BRIDATO.PaieExpert.Calcul.TraitementMensuel.BRIDATOMetierTraitementMensuel(conn.CnxDia).SauvegarderInfosHeuresContrat(infos, idCtt, periode);
                }
            } catch (Exception ex) {
                BridatoTrace.TraceError(ex.Message + "\r\n" + ex.StackTrace);
                throw;
            }
            finally {}
        }

        /// <summary>
        /// Returns a fixed constant. It needs no connection or dossier, so it can be called without
        /// an encrypted string.
        /// </summary>
        public int RecupererVersionCommunication() => 20;

        /// <summary>
        /// Always throws NotSupportedException, whatever the caller does.
        /// </summary>
        public VersionCommunication NePasUtiliser() => throw new NotSupportedException();

        /// <summary>
        /// Needs no encrypted string. It wraps the last update result, fetched with the argument
        /// 5000 as given. The try/finally has no catch, so an exception here reaches the caller
        /// without being traced.
        /// </summary>
        public InfoServeur RecupererInfoServeur() {
            try {
                return new InfoServeur(MiseAJourPaie.GetResultatDerniereMiseAJour(5000));
            }
            finally {

            }
        }
        /// <summary>
        /// ToArray runs inside the using block, so any deferred enumeration of the IJSS lines
        /// finishes while the connection is still open.
        /// </summary>
        public BRIDATO.PaieExpert.Calcul.Dossier.IJSS.LigneIJSS[] RecupererIJSS(string chaineCryptee, string uuid, int idContrat) {
            BridatoTrace.TraceInformation($"Début récupération des IJSS");
            try {
                using (var conn = new CnxDepuisChaineCryptee(chaineCryptee, uuid)) {
                    return new BRIDATO.PaieExpert.Calcul.Dossier.IJSS.GestionIJSS(conn.CnxDia).RecupererIJSS(idContrat).ToArray();
                }
            }
            catch (Exception ex) {
                BridatoTrace.TraceError(ex.Message + "\r\n" + ex.StackTrace);
                throw;
            }
            finally {
                BridatoTrace.TraceInformation($"Fin récupération des IJSS");
            }
        }
        /// <summary>
        /// Unlike RecupererIJSS, it writes no start or end trace. Errors are still logged and then
        /// rethrown.
        /// </summary>
        public BRIDATO.PaieExpert.Calcul.Dossier.IJSS.DonneesIJSSAnterieures RecupererDonneesIJSSAnterieure(string chaineCryptee, string uuid, int idEvt) {
            try {
                using (var conn = new CnxDepuisChaineCryptee(chaineCryptee, uuid)) {
                    return new BRIDATO.PaieExpert.Calcul.Dossier.IJSS.GestionIJSS(conn.CnxDia).RecupererDonneesIJSSAnterieures(idEvt);
                }
            }
            catch (Exception ex) {
                BridatoTrace.TraceError(ex.Message + "\r\n" + ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// These two only ask the bulletin and DSN loops to restart their processing. They open no
        /// connection and take no dossier argument.
        /// </summary>
        public void DemarrerCalculBulletin() => BoucleBulletin.RelancerTraitementInstance();
        public void DemarrerCalculDsn() => BoucleDsn.RelancerTraitementInstance();
    }
}
