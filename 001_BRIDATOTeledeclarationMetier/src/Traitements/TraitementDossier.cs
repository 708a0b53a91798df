/*
 * Runs one pass of teledeclaration work for the address currently selected on the DiaClient
 * connection. It finds the declaration account of the address, or of its company, and for a
 * Net-Entreprises test-server account it first deposits pending DSN files. It then pulls DSN
 * returns and parameter sheets from the service into the GED. Deposits run on every call, while
 * the two polling steps are throttled by per-instance next-scan times of 60 and 1440 minutes.
 * Service lists are kept per account in a dictionary supplied by the caller, so items not consumed
 * in one pass are reused by the next without a new call. EstArretNecessaire is checked between
 * deposits and between items, so a pass can end part way.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Metier;
using BRIDATO.DiaClient.Metier.BridatoPaie.GED;
using BRIDATO.DiaClient.Metier.Entite;
using BRIDATO.Diagnostics;
using BRIDATO.PaieExpert.Metier;
using BRIDATO.PaieExpert.Metier.Dgfip;
using BRIDATO.Teledeclaration.Metier.BRIDATOException;
using BRIDATO.Teledeclaration.Metier.JeDeclare;
using BRIDATO.Teledeclaration.Metier.NetEntreprise;
using Bridato.UtilsDivers;
namespace BRIDATO.Teledeclaration.Metier.Traitements {

    public class TraitementDossier : Traitement {
        /// <summary>
        /// Minimum gap between two fetches of DSN returns; TraiterReponsesNE sets the next scan to
        /// now plus this value.
        /// </summary>
        private const int FREQ_SCRUT_MINUTES = 60;
        /// <summary>
        /// Gap for parameter sheets: 1440 minutes, so at most one fetch per 24 hours.
        /// </summary>
        private const int FREQ_SCRUT_MINUTES_FICHE_PARAM = 1440;
        /// <summary>
        /// Look-back window for service lists: 360 minutes, so each fetch covers the last 6 hours.
        /// </summary>
        private const int PERIODE_RECUP_RETOURS_MINUTES = 360;
        /// <summary>
        /// "HH" is the 24-hour clock: 14:05:09 and 02:05:09 on the same day stay apart.
        /// </summary>
        private const string CRIT_PROD_FMT_DATETIME = "yyyyMMddHHmmss";

        /// <summary>
        /// NonDefini is chosen when the account record has neither a JeDeclare nor a
        /// Net-Entreprises part.
        /// </summary>
        private enum TypeService {
            NonDefini,
            JeDeclare,
            NetEntreprise
        }

        /// <summary>
        /// Cache of service answers per account. DSN returns and parameter sheets are held in
        /// separate lists; each list is set to null once emptied, and the entry is removed when
        /// both are null.
        /// </summary>
        private readonly Dictionary<CompteNE, ReponseListeNE> reponsesNE;
        /// <summary>
        /// Both next-scan times start at construction time, so the first Executer call on an
        /// instance polls at once.
        /// </summary>
        private DateTime prochaineScrutation = DateTime.Now;
        private DateTime prochaineScrutationFicheParam = DateTime.Now;

        /// <summary>
        /// Starts true so the "no service configured" message is traced on the first unconfigured
        /// pass.
        /// </summary>
        private bool compteEstConfigure = true;

        /// <summary>
        /// The dictionary reference is stored as given, so entries added or removed here are seen
        /// by any other holder of the same dictionary.
        /// </summary>
        public TraitementDossier(BRIDATOBddDiaClientCnx cDia, Func<bool> ArretNecessaire, Dictionary<CompteNE, ReponseListeNE> ReponsesNE) : base(cDia, ArretNecessaire) {
            reponsesNE = ReponsesNE;
        }

        public void Executer() {
            // Every later step reads adresseEnCours, so the current address must be set before
            // calling.
            if(CnxDia.adresseEnCours == null)
                throw new Exception("Aucun dossier à traiter");

            BRIDATOMetierGedTeledeclarationDsn metierGed = new BRIDATOMetierGedTeledeclarationDsn(CnxDia);
            metierGed.ChargerLesPlansDeClassement();
            BRIDATOEntiteCompteTeledeclaration cptDeclaration = ObtenirCompteTeledecla();
            switch(DeterminerTypeService(cptDeclaration)) {
                case TypeService.JeDeclare:
                    // Setting the flag back to true before throwing lets the "no service" message
                    // be traced again if the account later loses its configuration.
                    compteEstConfigure = true;
                    throw new NotImplementedException($"Dossier {CnxDia.adresseEnCours.sCode}: Le dialogue avec JeDeclare n'est actuellement pas implémenté");
                case TypeService.NetEntreprise:
                    compteEstConfigure = true;
                    // Only test-server accounts go further; a production account raises
                    // ExceptionCompteInvalide before any service call.
                    if(!cptDeclaration.CompteNE.ServeurDeTest)
                        throw new ExceptionCompteInvalide($"Dossier {CnxDia.adresseEnCours.sCode}: Le dialogue avec Net-Entreprises n'est actuellement pas implémenté avec les serveurs de production");
                    WebServiceNE svc = new WebServiceNE();
                    CompteNE compte = new CompteNE(cptDeclaration.CompteNE);
                    TraiterDepotsNE(svc, compte, metierGed);
                    // A stop requested during deposits skips both polling steps.
                    if(EstArretNecessaire()) return;
                    TraiterReponsesNE(svc, compte, metierGed, FREQ_SCRUT_MINUTES);
                    TraiterReponsesNEFicheParam(svc, compte, metierGed, FREQ_SCRUT_MINUTES_FICHE_PARAM);
                    break;
                default:
                    // The flag makes the message appear once per run of unconfigured passes
                    // instead of on every call.
                    if(compteEstConfigure) {
                        BridatoTrace.TraceInformation($"Dossier {CnxDia.adresseEnCours.sCode}: Aucun service de télédéclaration ne semble configuré");
                        compteEstConfigure = false;
                    }
                    break;

            }
        }

        private bool CompteDeclarationContientDonnees(BRIDATOEntiteCompteTeledeclaration compteTeledecla) {
            // Null-safe: a missing record and a record with both parts null both give false, which
            // makes ObtenirCompteTeledecla fall back to the company.
            return !((compteTeledecla?.CompteJD == null) && (compteTeledecla?.CompteNE == null));
        }

        private TypeService DeterminerTypeService(BRIDATOEntiteCompteTeledeclaration compteTeledecla) {
            // JeDeclare is checked first, so a record holding both parts is treated as JeDeclare,
            // which Executer rejects as not implemented.
            if(compteTeledecla.CompteJD != null)
                return TypeService.JeDeclare;
            if(compteTeledecla.CompteNE != null)
                return TypeService.NetEntreprise;
            return TypeService.NonDefini;
        }

        /// <summary>
        /// The account of the address is tried first, then the company's account when the address
        /// has none and belongs to a company.
        /// </summary>
        private BRIDATOEntiteCompteTeledeclaration ObtenirCompteTeledecla() {
            BRIDATOMetierTeledeclaration metier = new BRIDATOMetierTeledeclaration(CnxDia);
            BRIDATOEntiteCompteTeledeclaration compteTeledecla = metier.RecupererCompte(CnxDia.adresseEnCours);
            if(!CompteDeclarationContientDonnees(compteTeledecla) && CnxDia.adresseEnCours.oSociete != null) {
                compteTeledecla = metier.RecupererCompte(CnxDia.adresseEnCours.oSociete);
            }
            return compteTeledecla;
        }

        /// <summary>
        /// The range runs from 6 hours before now up to now.
        /// </summary>
        private ReponseListeNE RecupererReponsesCompteNE(WebServiceNE webSvc, CompteNE compte, out string nomFichierXML, TypeDoc typeDoc) {
            // Example: called at 14:00, the service is asked for documents from 08:00 to 14:00;
            // the list file is written under the system temp folder and its name comes back in
            // nomFichierXML.
            var dateFin = DateTime.Now;
            var dateDebut = dateFin.AddMinutes(-PERIODE_RECUP_RETOURS_MINUTES);

            return webSvc.RechercherParPlage(compte, System.IO.Path.GetTempPath(), dateDebut, dateFin, typeDoc, out nomFichierXML, CnxDia);
        }

        // Retour : true si appel effectué avec succès
        private bool ChargerReponsesCompteNE(WebServiceNE webSvc, CompteNE compte, TypeDoc typeDoc) {
            // A cached list of the document type asked for is reused without calling the service
            // again; the other type's list is fetched into the same cache entry.
            if(reponsesNE.TryGetValue(compte, out ReponseListeNE enCache) && (typeDoc == TypeDoc.FicheParam ? enCache.Fiches != null : enCache.Retours != null))
                return true;
            BridatoTrace.TraceInformation($"Dossier {CnxDia.adresseEnCours.sCode}: Montée en cache des retours du compte {compte.Identifiant}");
            var retourFluxNE = RecupererReponsesCompteNE(webSvc, compte, out string nomFichierXml, typeDoc);
            // A KO answer stores nothing in the cache and returns false, so the caller skips this
            // scan until the next period; an empty-file answer is only informative, other KO
            // messages are traced as errors.
            if(retourFluxNE.Coderetour == WebServiceNE.CodeRetKO) {
                if(retourFluxNE.Intituleretour == WebServiceNE.IntitRetFichVide) {

                    BridatoTrace.TraceInformation($"Aucune donnée à récupérer pour le compte net-entreprises {compte.Identifiant}");
                } else {
                    BridatoTrace.TraceError($"Echec de récupération de la liste des retours : {retourFluxNE.Intituleretour}");
                }
                return false;
            }

            // enCache is null on a cache miss, so the whole answer becomes the entry; otherwise
            // only the list of the requested type is copied onto the existing entry, leaving the
            // other list untouched.
            if(enCache == null)
                reponsesNE.Add(compte, retourFluxNE);
            else if(typeDoc == TypeDoc.FicheParam)
                enCache.Fiches = retourFluxNE.Fiches;
            else
                enCache.Retours = retourFluxNE.Retours;
            return true;
        }

        private BRIDATOEnrDoc_arbo_adr ObtenirRapportNEGed(IEnumerable<BRIDATOEnrDoc_arbo_adr> rapports, retoursFluxRetour retour) {
            // Returns the first report whose CAISSE_ID, DELEG and NATURE criteria equal the
            // return's ops, delegataire and nature by ordinal string equality; null when none
            // matches.
            foreach(var r in rapports) {
                // ToDictionary throws on a duplicated criterion code, and the indexers below throw
                // KeyNotFoundException if a report lacks one of the three criteria.
                var criteres = r.criteres.ToDictionary(c => c.sCodeCritere, c => c.sValeur);
                if(criteres["CAISSE_ID"] != retour.ops)
                    continue;
                if(criteres["DELEG"] != retour.delegataire)
                    continue;
                if(criteres["NATURE"] != retour.nature)
                    continue;
                return r;
            }
            return null;
        }

        private BRIDATOEnrDoc_arbo_adr ObtenirRapportNEGedFicheParam(IEnumerable<BRIDATOEnrDoc_arbo_adr> rapports, fichesDeclarantFiche fiche) {
            foreach(var r in rapports) {
                var criteres = r.criteres.ToDictionary(c => c.sCodeCritere, c => c.sValeur);
                // Parameter-sheet reports are matched on their ID criterion alone.
                if(criteres["ID"] != fiche.id)
                    continue;
                return r;
            }
            return null;
        }

        private bool EstRapportNEAjour(BRIDATOEnrDoc_arbo_adr rapport, retoursFluxRetour retour) {
            var criteres = rapport.criteres.ToDictionary(c => c.sCodeCritere, c => c.sValeur);
            // Up to date means the stored DATE_PROD and DATE_PUBL both sort at or after the
            // service's values. The comparison is on strings, so it follows time order only while
            // both sides use the same fixed-width format; a newer production or publication on the
            // service side gives false and the report is replaced.
            return String.Compare(criteres["DATE_PROD"], retour.production) >= 0 && (String.Compare(criteres["DATE_PUBL"], retour.publication) >= 0);
        }

        private bool EstRapportNEAjour(BRIDATOEnrDoc_arbo_adr rapport, fichesDeclarantFiche fiche) {
            var criteres = rapport.criteres.ToDictionary(c => c.sCodeCritere, c => c.sValeur);
            return String.Compare(criteres["DATE_PROD"], fiche.production) >= 0 && (String.Compare(criteres["DATE_PUBL"], fiche.publication) >= 0);
        }

        private void ExtraireDonneesRetourNE(WebServiceNE webSvc, CompteNE compte, retoursFluxRetour retour, int idDsn, string idFlux, out FileInfo fichier, out Dictionary<string, string> criteres) {
            // No exception is caught here, so a failed download propagates out of
            // TraiterRetourFluxRetourNE and TraiterReponsesNE.
            webSvc.TelechargerUrl(compte, BRIDATO.Util.BRIDATOFile.getRepertoireTemporaire().FullName, retour.url, out string nomFichier);
            fichier = new FileInfo(nomFichier);
            // These criteria are what ObtenirRapportNEGed and EstRapportNEAjour read back on later
            // scans; DSN_ID, FLUX_ID and STATUT also go to MAJEtatDsn.
            criteres = new Dictionary<string, string>() {
                {"DSN_ID", idDsn.ToString() },
                {"FLUX_ID", idFlux},
                {"STATUT", retour.statut},
                {"CAISSE_ID", retour.ops},
                {"DELEG", retour.delegataire},
                {"NATURE", retour.nature},
                {"DATE_PUBL", retour.publication},
                {"DATE_PROD", retour.production},
            };
        }

        private void ExtraireDonneesRetourNEFicheParamXML(WebServiceNE webSvc, CompteNE compte, fichesDeclarantFiche fiche, out FileInfo fichier, out Dictionary<string, string> criteres) {
            ExtraireDonneesRetourNEFicheParam(webSvc, compte, fiche, fiche.urlxml, out fichier, out criteres);
        }

        private void ExtraireDonneesRetourNEFicheParamPDF(WebServiceNE webSvc, CompteNE compte, fichesDeclarantFiche fiche, out FileInfo fichier, out Dictionary<string, string> criteres) {
            ExtraireDonneesRetourNEFicheParam(webSvc, compte, fiche, fiche.urlpdf, out fichier, out criteres);
        }

        private void ExtraireDonneesRetourNEFicheParam(WebServiceNE webSvc, CompteNE compte, fichesDeclarantFiche fiche, string url, out FileInfo fichier, out Dictionary<string, string> criteres) {
            // Unlike the DSN path, failures here are caught: both outputs become null and
            // AjouterFichierLocalPuisGed then skips the file. IMPORTE is set to "0" on every sheet
            // report created from here.
            try {
                webSvc.TelechargerUrl(compte, BRIDATO.Util.BRIDATOFile.getRepertoireTemporaire().FullName, url, out string nomFichier);
                fichier = new FileInfo(nomFichier);
                criteres = new Dictionary<string, string>() {
                    {"ID", fiche.id },
                    {"DATE_PUBL", fiche.publication},
                    {"DATE_PROD", fiche.production},
                    {"PRODUCTEUR", fiche.producteur},
                    {"IMPORTE", "0" },
                };
            } catch(Exception ex) {
                fichier = null;
                criteres = null;
                BridatoTrace.TraceError($"Echec de récupération de la liste des retours : {ex.Message}");
            }
        }

        #region Méthodes de traitement Net-Entreprise

        private void TraiterDepotsNE(WebServiceNE webSvc, CompteNE compte, BRIDATOMetierGedTeledeclarationDsn metierGed) {
            // Each DSN waiting in the GED for the current address is sent in turn.
            foreach(BRIDATOEnrDoc_arbo_adr rapport in metierGed.GetDsnADeposer(CnxDia.iAdrIdEnCours)) {
                FileInfo fichier = metierGed.RecupererFichierDocument(rapport);
                var retour = webSvc.DeposerDSN(compte, new PieceJointeNE() { Fichier = fichier.FullName }, BRIDATO.Util.BRIDATOFile.getRepertoireTemporaire().FullName);
                // A rejected deposit is traced and skipped without being moved to history; the
                // next DSN is still tried.
                if(retour.Coderetour != WebServiceNE.CodeRetOK) {
                    BridatoTrace.TraceError($"Retour de dépot KO pour le document GED '{rapport.oDocument.sNom}' : {retour.Intituleretour}");
                    continue;
                }
                // Only accepted deposits move to history. The FLUX_ID stored on the history
                // document is what TraiterReponsesNE later uses to link service returns to this
                // DSN.
                var historique = metierGed.DeplacerDsnVersHistorique(rapport);

                // DATE_DEPOT is the registration date taken from the signed deposit notice,
                // formatted with CRIT_PROD_FMT_DATETIME.
                Dictionary<string, string> crit = new Dictionary<string, string>() {
                    { "FLUX_ID", retour.IdFlux },
                    { "DATE_DEPOT", (retour.AvisDepotSigneNE.Item as envoi_type).envoi_identification.date_enregistrement.ToString(CRIT_PROD_FMT_DATETIME) }
                };
                metierGed.MettreAJourCriteresProdDocument(historique, crit);
                // The stop check comes after the move and the criteria update, so an accepted DSN
                // is moved and tagged before the pass ends.
                if(EstArretNecessaire()) return;
            }
        }

        private void TraiterReponsesNE(WebServiceNE webSvc, CompteNE compte, BRIDATOMetierGedTeledeclarationDsn metierGed, int FrequMinutesScrut) {
            // Nothing happens before the next scan time. The time is advanced before loading, so a
            // failed or KO load still waits a full period.
            if(DateTime.Compare(prochaineScrutation, DateTime.Now) > 0) return;
            prochaineScrutation = DateTime.Now.AddMinutes(FrequMinutesScrut);
            if(!ChargerReponsesCompteNE(webSvc, compte, TypeDoc.DSN)) return;
            var retoursFlux = reponsesNE[compte].Retours.Items;
            // Walking from the end keeps the indexes of unvisited items valid after RemoveAt; a
            // stop request ends the loop early and leaves the remaining items in the cache.
            for(var i = retoursFlux.Length - 1; i >= 0 && !EstArretNecessaire(); i--) {
                var retourFlux = retoursFlux[i];
                int idDsn = metierGed.RecupererIdDsnDepuisIdService(CnxDia.adresseEnCours.idId, "FLUX_ID", retourFlux.id);
                // 0 means no DSN of this address carries that FLUX_ID. Such returns are not
                // removed and stay cached for later scans; for example 5 flux entries with 2
                // unmatched leave 2 items, so Retours is kept.
                if(idDsn != 0) {
                    TraiterRetoursFluxNE(webSvc, compte, metierGed, idDsn, retourFlux);
                    reponsesNE[compte].Retours.Items.RemoveAt(i);
                }
            }
            // The returns are dropped only once every one has been handled, and the cache entry
            // with them when it holds no parameter sheet.
            if(reponsesNE[compte].Retours.Items.Length == 0) {
                reponsesNE[compte].Retours = null;
                if(reponsesNE[compte].Fiches == null)
                    reponsesNE.Remove(compte);
            }
        }


        private void TraiterReponsesNEFicheParam(WebServiceNE webSvc, CompteNE compte, BRIDATOMetierGedTeledeclarationDsn metierGed, int FrequMinutesScrut) {
            if(DateTime.Compare(prochaineScrutationFicheParam, DateTime.Now) > 0) return;
            prochaineScrutationFicheParam = DateTime.Now.AddMinutes(FrequMinutesScrut);
            if(!ChargerReponsesCompteNE(webSvc, compte, TypeDoc.FicheParam)) return;
            var fichesDeclarant = reponsesNE[compte].Fiches.Items;
            // Unlike DSN returns, every sheet group is handled and removed, so an uninterrupted
            // loop empties the list and releases it below.
            for(var i = fichesDeclarant.Length - 1; i >= 0 && !EstArretNecessaire(); i--) {
                TraiterRetoursFluxNE(webSvc, compte, metierGed, fichesDeclarant[i]);
                reponsesNE[compte].Fiches.Items.RemoveAt(i);
            }
            if(reponsesNE[compte].Fiches.Items.Length == 0) {
                reponsesNE[compte].Fiches = null;
                if(reponsesNE[compte].Retours == null)
                    reponsesNE.Remove(compte);
            }
        }

        private void TraiterRetoursFluxNE(WebServiceNE webSvc, CompteNE compte, BRIDATOMetierGedTeledeclarationDsn metierGed, int idDsn, retoursFlux retoursFlux) {
            /* Récupération des rapports existants dans la GED pour déterminer s'il s'agit d'un nouveau rapport */
            var idFlux = retoursFlux.id;
            // Existing reports for the flux are read once before the loop, so a report added for
            // one return here is not in the list seen by the next return.
            List<BRIDATOEnrDoc_arbo_adr> rapports = metierGed.RecupererRapportsDsn("FLUX_ID", idFlux.ToString(), CnxDia.adresseEnCours.idId).ToList();
            foreach(var retour in retoursFlux.retour) {
                TraiterRetourFluxRetourNE(webSvc, compte, metierGed, rapports, idDsn, idFlux, retour);
            }
        }

        private void TraiterRetoursFluxNE(WebServiceNE webSvc, CompteNE compte, BRIDATOMetierGedTeledeclarationDsn metierGed, fichesDeclarant fiches) {
            foreach(var fiche in fiches.fiche) {
                // Reports are looked up per sheet by its ID, not once for the whole group.
                List<BRIDATOEnrDoc_arbo_adr> rapports = metierGed.RecupererRapportsFicheParam("ID", fiche.id.ToString(), CnxDia.adresseEnCours.idId).ToList();
                TraiterRetourFluxRetourNEFicheParam(webSvc, compte, metierGed, rapports, fiche);
            }
        }

        private void TraiterRetourFluxRetourNE(WebServiceNE webSvc, CompteNE compte, BRIDATOMetierGedTeledeclarationDsn metierGed, IEnumerable<BRIDATOEnrDoc_arbo_adr> rapports, int idDsn, string idFlux, retoursFluxRetour retour) {
            var strContexte = $"Retour IdFlux #{idFlux}, idDsn #{idDsn}, id #{ retour.id}";
            BridatoTrace.TraceInformation(strContexte);

            /* Récupération d'un éventuel rapport rattaché au retourFlux en cours */
            var rapport = ObtenirRapportNEGed(rapports, retour);
            // An existing matching report that is still up to date ends the work for this return;
            // a stale one is deleted and rebuilt from a fresh download.
            if((rapport != null)) {
                if(!EstRapportNEAjour(rapport, retour)) {
                    metierGed.SupprimerRapport(rapport);
                }
                /* Rapport déjà ajouté dans la GED, on passe au fichier suivant */
                else {
                    return;
                }
            }

            /* Téléchargement du fichier pour l'ajout en GED */
            ExtraireDonneesRetourNE(webSvc, compte, retour, idDsn, idFlux, out FileInfo fichier, out Dictionary<string, string> critRetour);

            /* Importation du fichier en base en tant que rapport */
            metierGed.AjouterRapportDSN(fichier, critRetour, CnxDia.iAdrIdEnCours);

            // The DSN state is updated from the same criteria, including STATUT, that were just
            // stored on the report.
            new BRIDATOMetierGedPaieDsn(CnxDia).MAJEtatDsn(idDsn, critRetour);

            try {
                // Natures 34 and 94 also pass the file to a dedicated importer, and any other
                // nature is only stored. An importer failure is traced and does not stop the rest
                // of the pass.
                switch(retour.nature) {
                    case "34":
                        new BRIDATO.PaieExpert.Metier.BRIDATOMetierAccident_travail(CnxDia).ImporterFichierCRM34(fichier.FullName, true);
                        break;
                    case "94":
                        new BRIDATOMetierDgfip(CnxDia).ImporterTauxPasPeriodeEnCours(fichier.FullName, true);
                        break;
                    default:
                        break;
                }
            } catch(Exception ex) {
                BridatoTrace.TraceError($"Echec de la lecture du CRM : {ex.Message}");
            }

            // The temporary download is removed only after the GED import and the nature importer
            // have read it.
            if(fichier.Exists) fichier.Delete();
        }


        private void TraiterRetourFluxRetourNEFicheParam(WebServiceNE webSvc, CompteNE compte, BRIDATOMetierGedTeledeclarationDsn metierGed, IEnumerable<BRIDATOEnrDoc_arbo_adr> rapports, fichesDeclarantFiche fiche) {
            var strContexte = $"id #{fiche.id}, SIREN #{fiche.siren}";
            BridatoTrace.TraceInformation(strContexte);

            BRIDATOEnrDoc_arbo_adr rapport = ObtenirRapportNEGedFicheParam(rapports, fiche);
            if((rapport != null)) {
                if(!EstRapportNEAjour(rapport, fiche)) {
                    metierGed.SupprimerRapport(rapport);
                }
                /* Rapport déjà ajouté dans la GED, on passe au fichier suivant */
                else {
                    return;
                }
            }

            // The XML and the PDF are fetched and stored independently, so a failed download of
            // one does not prevent the other.
            ExtraireDonneesRetourNEFicheParamXML(webSvc, compte, fiche, out FileInfo fichier, out Dictionary<string, string> critRetour);
            AjouterFichierLocalPuisGed(fichier, fiche, critRetour, metierGed, ".xml");

            ExtraireDonneesRetourNEFicheParamPDF(webSvc, compte, fiche, out FileInfo filePDF, out Dictionary<string, string> criteresPDF);
            AjouterFichierLocalPuisGed(filePDF, fiche, criteresPDF, metierGed, ".pdf");

            // The parameter-sheet flag of the current address is set after both attempts, whether
            // or not either download succeeded.
            new BRIDATOMetierPaieSuperviseur(CnxDia).AffecterFicheParamDispo((int)CnxDia.iAdrIdEnCours, true);
        }


        #endregion

        private void AjouterFichierLocalPuisGed(FileInfo fichier, fichesDeclarantFiche fiche, Dictionary<string, string> criteres, BRIDATOMetierGedTeledeclarationDsn metierGed, string extension) {
            // A null file comes from a failed download in ExtraireDonneesRetourNEFicheParam and is
            // skipped.
            if(fichier != null) {
                // Example: a sheet with id 123 and extension .pdf is renamed to 123.pdf in the
                // download folder. Any older file of that name is deleted first so MoveTo does not
                // fail on an existing target.
                string nomFichier = '\\' + fiche.id + extension;
                var nouveauFichier = new FileInfo(fichier.DirectoryName + nomFichier);
                if(nouveauFichier.Exists) nouveauFichier.Delete();
                // MoveTo repoints this FileInfo to the new path, so the GED import and the final
                // Delete act on the renamed file.
                fichier.MoveTo(fichier.DirectoryName + nomFichier);

                metierGed.AjouterRapportFicheParam(fichier, criteres, CnxDia.iAdrIdEnCours);

                if(fichier.Exists) fichier.Delete();
            }
        }
    }
}
