/*
 * Builds the GED and event alert indicators for a set of client folders, either as one summary per
 * alert kind across all folders or as one alert list per folder. The four kinds are documents
 * waiting in panières, documents waiting for signature, documents waiting for sealing, and events
 * to handle. Each builder reads its warning and critical limits from ConfigurationSeuils and turns
 * them into cut-off dates or event states. It then asks a table class for warning and critical
 * counts and maps those counts to an indicator state. CompterAlertes and RecupererAlertes are the
 * public entry points; each skips any kind whose builder returns null.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Gestion.GED;
using BRIDATO.DiaClient.Gestion.GED.Enum;
using BRIDATO.DiaClient.Gestion.Parametres;
using BRIDATO.DiaClient.Gestion.Systeme;
using BRIDATO.DiaClient.Gestion.Systeme.Enum;
using BRIDATO.DiaClient.Metier.AccueilCollaborateur.Attribut;
using BRIDATO.DiaClient.Metier.AccueilCollaborateur.Enum;
using BRIDATO.DiaClient.Metier.AccueilCollaborateur.Enum.Seuil;
using BRIDATO.DiaClient.Metier.AccueilCollaborateur.Objet;
using BRIDATO.DiaClient.Metier.AccueilCollaborateur.Objet.Alerte;
using BRIDATO.DiaClient.Metier.AccueilCollaborateur.Objet.Seuil;
using Newtonsoft.Json;

using static BRIDATO.DiaClient.Gestion.Connexion.Enum.BRIDATOEnumOption;

namespace BRIDATO.DiaClient.Metier.AccueilCollaborateur {


    /// <summary>
    /// Each builder follows the same pattern: look up one threshold, return null when it is missing
    /// or inactive, query counts, then build an alert whose single sub-indicator carries the total,
    /// a French description and a state. The state is Critique if any critical item exists,
    /// otherwise Avertissement if any warning item exists, otherwise Valide.
    /// </summary>
    public class BRIDATOMetierSuperviseurGed : BRIDATOMetierDia {

        /// <summary>
        /// Cache behind ConfigurationSeuils; it stays null until the property is first read.
        /// </summary>
        private BRIDATOObjetSeuils _configurationSeuils;
        /// <summary>
        /// Lazily builds the threshold configuration the first time it is read and returns the same
        /// instance afterwards. A parameter changed later is therefore not seen by this object.
        /// Every alert builder reads its limits through this property.
        /// </summary>
        public BRIDATOObjetSeuils ConfigurationSeuils {
            get {
                if (_configurationSeuils is null) {
                    BRIDATOObjetSeuils configuration = new BRIDATOObjetSeuils();
                    // Defaults are loaded first so that any threshold absent from the stored JSON
                    // keeps its default value once the overrides are applied.
                    configuration.InitialiserSeuilsParDefaut();
                    // The overrides are stored as a JSON memo parameter; an empty or missing value
                    // means the defaults are used unchanged.
                    string seuilsSurchargesJson = cnxDia.parametresWeb.getParamMemo("HYPERVISEUR", "SEUILS", "", "");
                    if (!string.IsNullOrEmpty(seuilsSurchargesJson)) {
                        // The JSON must deserialize to the same shape as the configuration object.
                        // AffecterSeuilsSurcharges then merges these values over the defaults.
                        BRIDATOObjetSeuils configurationSurchargee = JsonConvert.DeserializeObject<BRIDATOObjetSeuils>(seuilsSurchargesJson);
                        configuration.AffecterSeuilsSurcharges(configurationSurchargee);
                    }
                    // Stored only after defaults and overrides are combined, so later reads never
                    // see a half-built configuration from this getter.
                    _configurationSeuils = configuration;
                }
                return _configurationSeuils;
            }
        }

        /// <summary>
        /// Signature kinds treated as 'sent for signature'. They are passed with
        /// _typesLogsSignatures to the document table queries that count pending signatures.
        /// </summary>
        private readonly BRIDATOEnumTypeSignature[] _typesSignatures = new[] {
            BRIDATOEnumTypeSignature.Manuscrite,
            BRIDATOEnumTypeSignature.Electronique,
            BRIDATOEnumTypeSignature.ElectroniqueAuditeeLemonWay,
            BRIDATOEnumTypeSignature.ElectroniqueAuditeeLegalBox,
            BRIDATOEnumTypeSignature.ElectroniqueAuditeeUniversign,
            BRIDATOEnumTypeSignature.ElectroniqueSecureSign
        };

        /// <summary>
        /// Log types that go with _typesSignatures in the pending-signature queries.
        /// </summary>
        private readonly BRIDATOEnumTypeLog[] _typesLogsSignatures = new[] {
            BRIDATOEnumTypeLog.EnvoiSignature,
            BRIDATOEnumTypeLog.EnvoiSignatureYousign,
        };

        /// <summary>
        /// Signature kinds used for sealing. They are passed with _typesLogsScellements to the same
        /// document table queries as the signature counts, so one query serves both alert kinds.
        /// </summary>
        private readonly BRIDATOEnumTypeSignature[] _typesScellement = new[] {
            BRIDATOEnumTypeSignature.ElectroniqueAuditeeLegalBox_Chorus,
            BRIDATOEnumTypeSignature.ElectroniqueAuditeeUniversign_Chorus
        };

        /// <summary>
        /// Log types that go with _typesScellement in the pending-sealing queries.
        /// </summary>
        private readonly BRIDATOEnumTypeLog[] _typesLogsScellements = new[] {
            BRIDATOEnumTypeLog.EnvoiScellementChorus,
            BRIDATOEnumTypeLog.RetourScellementChorusOk
        };

        /// <summary>
        /// Returns one summary alert per active alert kind, each counting over all given folders
        /// together. The order is panières, signature, sealing, events. Unlike RecupererAlertes,
        /// this path does not check the Ged or Evenement options. It also does not guard against a
        /// null list, which each builder projects with Select.
        /// </summary>
        public List<BRIDATOObjetAlerte> CompterAlertes(List<BRIDATOObjetAdresse> dossiers) {

            // Each builder returns null when its threshold is missing or inactive. Such kinds are
            // left out of the result, so the list holds between zero and four alerts.
            BRIDATOObjetAlerte alertePaniere = CompterIndicateurDocumentsEnAttentePaniere(dossiers);
            BRIDATOObjetAlerte alerteSignature = CompterIndicateurDocumentsEnAttenteSignature(dossiers);
            BRIDATOObjetAlerte alerteScellement = CompterIndicateurDocumentsEnAttenteScellement(dossiers);
            BRIDATOObjetAlerte alerteEvenement = CompterIndicateurEvenementATraiter(dossiers);

            List<BRIDATOObjetAlerte> alertes = new List<BRIDATOObjetAlerte>();
            if (alertePaniere != null) {
                alertes.Add(alertePaniere);
            }
            if (alerteSignature != null) {
                alertes.Add(alerteSignature);
            }
            if (alerteScellement != null) {
                alertes.Add(alerteScellement);
            }
            if (alerteEvenement != null) {
                alertes.Add(alerteEvenement);
            }

            return alertes;
        }

        /// <summary>
        /// Returns, for each folder id, the alerts of every active kind, built per folder. It
        /// returns null, not an empty dictionary, when the list is null or empty, so callers must
        /// handle null.
        /// </summary>
        public Dictionary<long, List<BRIDATOObjetAlerte>> RecupererAlertes(List<BRIDATOObjetAdresse> dossiers) {

            if (dossiers is null || dossiers.Count == 0) {
                return null;
            }

            // Builder order fixes the order of alerts inside each folder's list: panières,
            // signature, sealing, events. Any of these dictionaries may be null, when its option
            // is unavailable or its threshold is inactive.
            List<Dictionary<long, List<BRIDATOObjetAlerte>>> listeDictionnaire = new List<Dictionary<long, List<BRIDATOObjetAlerte>>>();
            listeDictionnaire.Add(RecupererAlertesDocumentsEnAttentePaniere(dossiers));
            listeDictionnaire.Add(RecupererAlertesDocumentsEnAttenteSignature(dossiers));
            listeDictionnaire.Add(RecupererAlertesDocumentsEnAttenteScellement(dossiers));
            listeDictionnaire.Add(RecupererAlertesEvenementATraiter(dossiers));

            // Merges the per-kind dictionaries by folder id. For example, if folder 12 appears in
            // all four, it ends with four alerts; if the Ged option is off, it ends with only the
            // event alert.
            Dictionary<long, List<BRIDATOObjetAlerte>> alertesParDossier = new Dictionary<long, List<BRIDATOObjetAlerte>>();
            foreach (Dictionary<long, List<BRIDATOObjetAlerte>> dictionnaire in listeDictionnaire) {
                if (dictionnaire is not null) {
                    foreach (KeyValuePair<long, List<BRIDATOObjetAlerte>> paire in dictionnaire) {
                        // The entry is created on first sight of a folder id, because the GED
                        // builders may be absent and any kind can be the first to add an entry.
                        if (!alertesParDossier.ContainsKey(paire.Key)) {
                            alertesParDossier[paire.Key] = new List<BRIDATOObjetAlerte>();
                        }
                        alertesParDossier[paire.Key].AddRange(paire.Value);
                    }
                }
            }

            return alertesParDossier;
        }

        /// <summary>
        /// Counts, over all folders at once, the documents waiting in panières longer than the
        /// warning limit and longer than the critical limit, both measured from the deposit date.
        /// </summary>
        private BRIDATOObjetAlerte CompterIndicateurDocumentsEnAttentePaniere(List<BRIDATOObjetAdresse> dossiers) {

            // For this kind, Avertissement and Critique are numbers of days, since they are turned
            // into day offsets below.
            BRIDATOObjetSeuilDetails seuil = ConfigurationSeuils.RecupererSeuilConfiguration(BRIDATOEnumSeuil.PaniereNombreJoursApresDateDepot);
            if (seuil is null || seuil.Actif == false) {
                return null;
            }
            // Math.Abs followed by negation makes the offset negative whatever sign is stored, so
            // the cut-off is always in the past. A null limit converts to 0, which puts the
            // cut-off at the current time.
            double delaiAvertissement = Math.Abs(Convert.ToDouble(seuil.Avertissement)) * -1;
            double delaiCritique = Math.Abs(Convert.ToDouble(seuil.Critique)) * -1;

            // Example: with Avertissement 3 and Critique 7, the warning cut-off is now minus 3
            // days and the critical cut-off is now minus 7 days. The table query then splits
            // pending documents between the two buckets.
            DateTime ecartAvertissement = DateTime.Now.AddDays(delaiAvertissement);
            DateTime ecartCritique = DateTime.Now.AddDays(delaiCritique);
            long[] idDossiers = dossiers.Select(T => T.IdAdresse).ToArray();
            // The query returns two counts that are summed for the displayed total. The split
            // between them only decides the state.
            var (nombreDocumentsEnAvertissement, nombreDocumentsEnCritique) = new BRIDATOTablePaniere_doc(cnx).CompterNombreDocumentsEnAttente(idDossiers, ecartAvertissement, ecartCritique);
            int nombreTotalDocumentEnAttente = nombreDocumentsEnAvertissement + nombreDocumentsEnCritique;

            // Plural of 'document' follows the total, with 1 or 0 staying singular, while
            // plurielAvertissement follows the number of days in the warning limit.
            string pluriel = nombreTotalDocumentEnAttente > 1 ? "s" : string.Empty;
            string plurielAvertissement = seuil.Avertissement > 1 ? "s" : string.Empty;

            // Example: a total of 0 with Avertissement 3 gives 'Aucun document en attente dans les
            // panières depuis plus de 3 jours'. When the warning limit is 0 or null, the 'depuis'
            // suffix is left out.
            string description = (nombreTotalDocumentEnAttente == 0 ? "Aucun " : string.Empty) + $"document{pluriel} en attente dans les panières";
            description += seuil.Avertissement > 0 ? $" depuis plus de {seuil.Avertissement} jour{plurielAvertissement}" : string.Empty;

            BRIDATOObjetAlerte alerte = new BRIDATOObjetAlerte() {
                Titre = "Panières",
                Icone = "fa-light fa-boxes-packing",
                Production = BRIDATOEnumProduction.GrcGed,
                Indicateurs = new List<BRIDATOObjetIndicateur>() {
                    new BRIDATOObjetIndicateur() {
                        // Summary alerts name their single column through NomsColonnes, using the
                        // sub-indicator identifier's enum name. The per-folder alerts set
                        // Identifiant and Module instead.
                        Libelle = "",
                        NomsColonnes = new(){ BRIDATOEnumIdentifiantSousIndicateur.EnAttentePaniere.ToString() },
                        SousIndicateurs = new List<BRIDATOObjetSousIndicateur>() {
                            new BRIDATOObjetSousIndicateur() {
                                Nombre = nombreTotalDocumentEnAttente,
                                Description = description
                            },
                        }
                    }
                }
            };
            // Critical wins over warning. A run with 1 critical and 5 warning documents is shown
            // as Critique with a total of 6.
            if (nombreDocumentsEnCritique > 0) {
                alerte.Indicateurs[0].SousIndicateurs[0].Etat = BRIDATOEnumIndicateurEtat.Critique;
            } else if (nombreDocumentsEnAvertissement > 0) {
                alerte.Indicateurs[0].SousIndicateurs[0].Etat = BRIDATOEnumIndicateurEtat.Avertissement;
            } else {
                alerte.Indicateurs[0].SousIndicateurs[0].Etat = BRIDATOEnumIndicateurEtat.Valide;
            }

            return alerte;
        }

        /// <summary>
        /// Per-folder version of the panière count. Every input folder gets exactly one alert,
        /// including folders with no pending documents, which show 0, 'Aucune alerte' and Valide.
        /// </summary>
        private Dictionary<long, List<BRIDATOObjetAlerte>> RecupererAlertesDocumentsEnAttentePaniere(List<BRIDATOObjetAdresse> dossiers) {

            // Returns null when the GED option is unavailable, so RecupererAlertes omits this kind
            // for every folder.
            if (cnxDia.isOptionDisponible(Ged) == false) {
                return null;
            }

            BRIDATOObjetSeuilDetails seuil = ConfigurationSeuils.RecupererSeuilConfiguration(BRIDATOEnumSeuil.PaniereNombreJoursApresDateDepot);
            if (seuil is null || seuil.Actif == false) {
                return null;
            }
            // Same cut-off rule as the summary: negated absolute day counts, so both cut-offs lie
            // in the past.
            double delaiAvertissement = Math.Abs(Convert.ToDouble(seuil.Avertissement)) * -1;
            double delaiCritique = Math.Abs(Convert.ToDouble(seuil.Critique)) * -1;

            DateTime ecartAvertissement = DateTime.Now.AddDays(delaiAvertissement);
            DateTime ecartCritique = DateTime.Now.AddDays(delaiCritique);
            long[] idDossiers = dossiers.Select(T => T.IdAdresse).ToArray();
            // The query returns two dictionaries keyed by folder id. A folder can be absent from
            // either of them.
            var (documentsEnAvertissementParDossier, documentsEnCritiqueParDossier) = new BRIDATOTablePaniere_doc(cnx).RecupererNombreDocumentsEnAttenteParDossier(idDossiers, ecartAvertissement, ecartCritique);

            Dictionary<long, List<BRIDATOObjetAlerte>> alertesParDossier = new Dictionary<long, List<BRIDATOObjetAlerte>>();
            foreach (long idDossier in idDossiers) {
                // A missing folder leaves the out value at 0, which is why no ContainsKey check is
                // needed before summing.
                documentsEnCritiqueParDossier.TryGetValue(idDossier, out int nombreCritique);
                documentsEnAvertissementParDossier.TryGetValue(idDossier, out int nombreAvertissement);
                int nombreTotalDocumentEnAttente = nombreCritique + nombreAvertissement;

                // This part depends only on the threshold, not on the folder, so it is the same
                // for every iteration.
                string plurielAvertissement = seuil.Avertissement > 1 ? "s" : string.Empty;
                BRIDATOAttributIdentifiantSousIndicateurDescription attribut = BRIDATOAttributIdentifiantSousIndicateurDescription.RecupererAttribut(BRIDATOEnumIdentifiantSousIndicateur.EnAttentePaniere);
                // The attribute supplies the singular and plural wording for this identifier.
                // Totals of 0 and 1 take the singular, although 0 is then replaced by 'Aucune
                // alerte'.
                string description = nombreTotalDocumentEnAttente > 1 ? attribut.DescriptionPluriel : attribut.DescriptionSingulier;
                description += seuil.Avertissement > 0 ? $" depuis plus de {seuil.Avertissement} jour{plurielAvertissement}" : string.Empty;

                BRIDATOObjetAlerte alerte = new BRIDATOObjetAlerte() {
                    Titre = "Panières",
                    Icone = "fa-light fa-boxes-packing",
                    Production = BRIDATOEnumProduction.GrcGed,
                    TypeResume = BRIDATOEnumTypeResume.IndicateurSimple,
                    Indicateurs = new List<BRIDATOObjetIndicateur>() {
                        new BRIDATOObjetIndicateur() {
                            Libelle = "",
                            SousIndicateurs = new List<BRIDATOObjetSousIndicateur>() {
                                new BRIDATOObjetSousIndicateur() {
                                    // Per-folder alerts identify their sub-indicator and module,
                                    // and use TypeResume IndicateurSimple, in place of the
                                    // NomsColonnes used by the summary alerts.
                                    Identifiant = BRIDATOEnumIdentifiantSousIndicateur.EnAttentePaniere,
                                    Module = BRIDATOEnumProductionModule.Paniere,
                                    Nombre = nombreTotalDocumentEnAttente,
                                    Description = nombreTotalDocumentEnAttente == 0 ? "Aucune alerte" : description,
                                    Etat = nombreCritique > 0 ? BRIDATOEnumIndicateurEtat.Critique : nombreAvertissement > 0 ? BRIDATOEnumIndicateurEtat.Avertissement : BRIDATOEnumIndicateurEtat.Valide
                                },
                            }
                        }
                    }
                };
                // Assignment rather than Add, so a folder id repeated in the input simply
                // overwrites its own earlier entry instead of throwing.
                alertesParDossier[idDossier] = new List<BRIDATOObjetAlerte>() { alerte };
            }

            return alertesParDossier;
        }

        /// <summary>
        /// Counts, over all folders, the documents sent for signature that have waited past the
        /// warning and critical limits, measured from the send date. The signature and log type
        /// arrays select which documents qualify.
        /// </summary>
        private BRIDATOObjetAlerte CompterIndicateurDocumentsEnAttenteSignature(List<BRIDATOObjetAdresse> dossiers) {

            BRIDATOObjetSeuilDetails seuil = ConfigurationSeuils.RecupererSeuilConfiguration(BRIDATOEnumSeuil.SignatureNombreJoursApresDateEnvoi);
            if (seuil is null || seuil.Actif == false) {
                return null;
            }
            double delaiAvertissement = Math.Abs(Convert.ToDouble(seuil.Avertissement)) * -1;
            double delaiCritique = Math.Abs(Convert.ToDouble(seuil.Critique)) * -1;

            DateTime ecartAvertissement = DateTime.Now.AddDays(delaiAvertissement);
            DateTime ecartCritique = DateTime.Now.AddDays(delaiCritique);
            long[] idDossiers = dossiers.Select(T => T.IdAdresse).ToArray();
            // Shares its query with the sealing summary; only the signature and log type arrays
            // passed here differ.
            var (nombreDocumentsEnAvertissement, nombreDocumentsEnCritique) =
                new BRIDATOTableDoc_arbo_adr(cnxDia).CompterDocumentsEnAttenteScellementSignature(idDossiers, _typesSignatures, _typesLogsSignatures, ecartAvertissement, ecartCritique);

            int nombreTotalDocumentEnAttente = nombreDocumentsEnAvertissement + nombreDocumentsEnCritique;

            string pluriel = nombreTotalDocumentEnAttente > 1 ? "s" : string.Empty;
            string plurielAvertissement = seuil.Avertissement > 1 ? "s" : string.Empty;

            // Example: a total of 1 with Avertissement 1 gives 'document en attente de signature
            // depuis plus de 1 jour'.
            string description = (nombreTotalDocumentEnAttente == 0 ? "Aucun " : string.Empty) + $"document{pluriel} en attente de signature";
            description += seuil.Avertissement > 0 ? $" depuis plus de {seuil.Avertissement} jour{plurielAvertissement}" : string.Empty;

            BRIDATOObjetAlerte alerte = new BRIDATOObjetAlerte() {
                Titre = "Envoyés en signature",
                Icone = "fa-light fa-file-signature",
                Production = BRIDATOEnumProduction.GrcGed,
                Indicateurs = new List<BRIDATOObjetIndicateur>() {
                    new BRIDATOObjetIndicateur() {
                        Libelle = "",
                        NomsColonnes = new(){ BRIDATOEnumIdentifiantSousIndicateur.EnAttenteSignature.ToString() },
                        SousIndicateurs = new List<BRIDATOObjetSousIndicateur>() {
                            new BRIDATOObjetSousIndicateur() {
                                Nombre = nombreTotalDocumentEnAttente,
                                Description = description
                            },
                        }
                    }
                }
            };
            if (nombreDocumentsEnCritique > 0) {
                alerte.Indicateurs[0].SousIndicateurs[0].Etat = BRIDATOEnumIndicateurEtat.Critique;
            } else if (nombreDocumentsEnAvertissement > 0) {
                alerte.Indicateurs[0].SousIndicateurs[0].Etat = BRIDATOEnumIndicateurEtat.Avertissement;
            } else {
                alerte.Indicateurs[0].SousIndicateurs[0].Etat = BRIDATOEnumIndicateurEtat.Valide;
            }

            return alerte;
        }

        /// <summary>
        /// Per-folder version of the signature count. It is skipped when the GED option is off, and
        /// gives every input folder one alert, with Valide when the folder has none pending.
        /// </summary>
        private Dictionary<long, List<BRIDATOObjetAlerte>> RecupererAlertesDocumentsEnAttenteSignature(List<BRIDATOObjetAdresse> dossiers) {

            if (cnxDia.isOptionDisponible(Ged) == false) {
                return null;
            }

            BRIDATOObjetSeuilDetails seuil = ConfigurationSeuils.RecupererSeuilConfiguration(BRIDATOEnumSeuil.SignatureNombreJoursApresDateEnvoi);
            if (seuil is null || seuil.Actif == false) {
                return null;
            }
            double delaiAvertissement = Math.Abs(Convert.ToDouble(seuil.Avertissement)) * -1;
            double delaiCritique = Math.Abs(Convert.ToDouble(seuil.Critique)) * -1;

            DateTime ecartAvertissement = DateTime.Now.AddDays(delaiAvertissement);
            DateTime ecartCritique = DateTime.Now.AddDays(delaiCritique);
            long[] idDossiers = dossiers.Select(T => T.IdAdresse).ToArray();
            // Uses the same per-folder query as sealing, selected by the signature type arrays.
            var (documentsEnAvertissementParDossier, documentsEnCritiqueParDossier) = new BRIDATOTableDoc_arbo_adr(cnxDia)
                .RecupererNombreDocumentsEnAttenteScellementSignatureParDossier(idDossiers, _typesSignatures, _typesLogsSignatures, ecartAvertissement, ecartCritique);

            // Missing folder entries in either dictionary count as 0 through TryGetValue. The
            // state picks Critique, then Avertissement, then Valide.
            Dictionary<long, List<BRIDATOObjetAlerte>> alertesParDossier = new Dictionary<long, List<BRIDATOObjetAlerte>>();
            foreach (long idDossier in idDossiers) {
                documentsEnCritiqueParDossier.TryGetValue(idDossier, out int nombreCritique);
                documentsEnAvertissementParDossier.TryGetValue(idDossier, out int nombreAvertissement);
                int nombreTotalDocumentEnAttente = nombreCritique + nombreAvertissement;

                string plurielAvertissement = seuil.Avertissement > 1 ? "s" : string.Empty;
                BRIDATOAttributIdentifiantSousIndicateurDescription attribut = BRIDATOAttributIdentifiantSousIndicateurDescription.RecupererAttribut(BRIDATOEnumIdentifiantSousIndicateur.EnAttenteSignature);
                string description = nombreTotalDocumentEnAttente > 1 ? attribut.DescriptionPluriel : attribut.DescriptionSingulier;
                description += seuil.Avertissement > 0 ? $" depuis plus de {seuil.Avertissement} jour{plurielAvertissement}" : string.Empty;

                BRIDATOObjetAlerte alerte = new BRIDATOObjetAlerte() {
                    Titre = "Envoyés en signature",
                    Icone = "fa-light fa-file-signature",
                    Production = BRIDATOEnumProduction.GrcGed,
                    TypeResume = BRIDATOEnumTypeResume.IndicateurSimple,
                    Indicateurs = new List<BRIDATOObjetIndicateur>() {
                        new BRIDATOObjetIndicateur() {
                            Libelle = "",
                            SousIndicateurs = new List<BRIDATOObjetSousIndicateur>() {
                                new BRIDATOObjetSousIndicateur() {
                                    Identifiant = BRIDATOEnumIdentifiantSousIndicateur.EnAttenteSignature,
                                    Module = BRIDATOEnumProductionModule.Ged,
                                    Nombre = nombreTotalDocumentEnAttente,
                                    Description = nombreTotalDocumentEnAttente == 0 ? "Aucune alerte" : description,
                                    Etat = nombreCritique > 0 ? BRIDATOEnumIndicateurEtat.Critique : nombreAvertissement > 0 ? BRIDATOEnumIndicateurEtat.Avertissement : BRIDATOEnumIndicateurEtat.Valide
                                },
                            }
                        }
                    }
                };
                alertesParDossier[idDossier] = new List<BRIDATOObjetAlerte>() { alerte };
            }

            return alertesParDossier;
        }

        /// <summary>
        /// Counts, over all folders, the documents sent for sealing that have waited past the
        /// warning and critical limits, measured from the send date.
        /// </summary>
        private BRIDATOObjetAlerte CompterIndicateurDocumentsEnAttenteScellement(List<BRIDATOObjetAdresse> dossiers) {

            BRIDATOObjetSeuilDetails seuil = ConfigurationSeuils.RecupererSeuilConfiguration(BRIDATOEnumSeuil.ScellementNombreJoursApresDateEnvoi);
            if (seuil is null || seuil.Actif == false) {
                return null;
            }
            double delaiAvertissement = Math.Abs(Convert.ToDouble(seuil.Avertissement)) * -1;
            double delaiCritique = Math.Abs(Convert.ToDouble(seuil.Critique)) * -1;

            DateTime ecartAvertissement = DateTime.Now.AddDays(delaiAvertissement);
            DateTime ecartCritique = DateTime.Now.AddDays(delaiCritique);
            long[] idDossiers = dossiers.Select(T => T.IdAdresse).ToArray();
            // The same table query as the signature summary, driven here by the sealing signature
            // and log types.
            var (nombreDocumentsEnAvertissement, nombreDocumentsEnCritique)
                = new BRIDATOTableDoc_arbo_adr(cnxDia).CompterDocumentsEnAttenteScellementSignature(idDossiers, _typesScellement, _typesLogsScellements, ecartAvertissement, ecartCritique);
            int nombreTotalDocumentEnAttente = nombreDocumentsEnAvertissement + nombreDocumentsEnCritique;

            string pluriel = nombreTotalDocumentEnAttente > 1 ? "s" : string.Empty;
            string plurielAvertissement = seuil.Avertissement > 1 ? "s" : string.Empty;

            string description = (nombreTotalDocumentEnAttente == 0 ? "Aucun " : string.Empty) + $"document{pluriel} en attente de scellement";
            description += seuil.Avertissement > 0 ? $" depuis plus de {seuil.Avertissement} jour{plurielAvertissement}" : string.Empty;

            BRIDATOObjetAlerte alerte = new BRIDATOObjetAlerte() {
                Titre = "Envoyés en scellement",
                Icone = "fa-light fa-file-certificate",
                Production = BRIDATOEnumProduction.GrcGed,
                Indicateurs = new List<BRIDATOObjetIndicateur>() {
                    new BRIDATOObjetIndicateur() {
                        Libelle = "",
                        NomsColonnes = new(){ BRIDATOEnumIdentifiantSousIndicateur.EnAttenteScellement.ToString() },
                        SousIndicateurs = new List<BRIDATOObjetSousIndicateur>() {
                            new BRIDATOObjetSousIndicateur() {
                                Nombre = nombreTotalDocumentEnAttente,
                                Description = description
                            },
                        }
                    }
                }
            };
            if (nombreDocumentsEnCritique > 0) {
                alerte.Indicateurs[0].SousIndicateurs[0].Etat = BRIDATOEnumIndicateurEtat.Critique;
            } else if (nombreDocumentsEnAvertissement > 0) {
                alerte.Indicateurs[0].SousIndicateurs[0].Etat = BRIDATOEnumIndicateurEtat.Avertissement;
            } else {
                alerte.Indicateurs[0].SousIndicateurs[0].Etat = BRIDATOEnumIndicateurEtat.Valide;
            }

            return alerte;
        }

        /// <summary>
        /// Per-folder version of the sealing count. It returns null when the GED option is off, and
        /// otherwise gives every input folder exactly one alert.
        /// </summary>
        private Dictionary<long, List<BRIDATOObjetAlerte>> RecupererAlertesDocumentsEnAttenteScellement(List<BRIDATOObjetAdresse> dossiers) {

            if (cnxDia.isOptionDisponible(Ged) == false) {
                return null;
            }

            BRIDATOObjetSeuilDetails seuil = ConfigurationSeuils.RecupererSeuilConfiguration(BRIDATOEnumSeuil.ScellementNombreJoursApresDateEnvoi);
            if (seuil is null || seuil.Actif == false) {
                return null;
            }
            double delaiAvertissement = Math.Abs(Convert.ToDouble(seuil.Avertissement)) * -1;
            double delaiCritique = Math.Abs(Convert.ToDouble(seuil.Critique)) * -1;

            DateTime ecartAvertissement = DateTime.Now.AddDays(delaiAvertissement);
            DateTime ecartCritique = DateTime.Now.AddDays(delaiCritique);
            long[] idDossiers = dossiers.Select(T => T.IdAdresse).ToArray();
            // The per-folder query shared with signature, this time with the sealing arrays. It
            // returns warning and critical counts keyed by folder id.
            var (documentsEnAvertissementParDossier, documentsEnCritiqueParDossier) = new BRIDATOTableDoc_arbo_adr(cnxDia)
                .RecupererNombreDocumentsEnAttenteScellementSignatureParDossier(idDossiers, _typesScellement, _typesLogsScellements, ecartAvertissement, ecartCritique);

            Dictionary<long, List<BRIDATOObjetAlerte>> alertesParDossier = new Dictionary<long, List<BRIDATOObjetAlerte>>();
            foreach (long idDossier in idDossiers) {
                documentsEnCritiqueParDossier.TryGetValue(idDossier, out int nombreCritique);
                documentsEnAvertissementParDossier.TryGetValue(idDossier, out int nombreAvertissement);
                int nombreTotalDocumentEnAttente = nombreCritique + nombreAvertissement;

                string plurielAvertissement = seuil.Avertissement > 1 ? "s" : string.Empty;
                BRIDATOAttributIdentifiantSousIndicateurDescription attribut = BRIDATOAttributIdentifiantSousIndicateurDescription.RecupererAttribut(BRIDATOEnumIdentifiantSousIndicateur.EnAttenteScellement);
                string description = nombreTotalDocumentEnAttente > 1 ? attribut.DescriptionPluriel : attribut.DescriptionSingulier;
                description += seuil.Avertissement > 0 ? $" depuis plus de {seuil.Avertissement} jour{plurielAvertissement}" : string.Empty;

                BRIDATOObjetAlerte alerte = new BRIDATOObjetAlerte() {
                    Titre = "Envoyés en scellement",
                    Icone = "fa-light fa-file-certificate",
                    Production = BRIDATOEnumProduction.GrcGed,
                    TypeResume = BRIDATOEnumTypeResume.IndicateurSimple,
                    Indicateurs = new List<BRIDATOObjetIndicateur>() {
                        new BRIDATOObjetIndicateur() {
                            Libelle = "",
                            SousIndicateurs = new List<BRIDATOObjetSousIndicateur>() {
                                new BRIDATOObjetSousIndicateur() {
                                    Identifiant = BRIDATOEnumIdentifiantSousIndicateur.EnAttenteScellement,
                                    Module = BRIDATOEnumProductionModule.Ged,
                                    Nombre = nombreTotalDocumentEnAttente,
                                    Description = nombreTotalDocumentEnAttente == 0 ? "Aucune alerte" : description,
                                    Etat = nombreCritique > 0 ? BRIDATOEnumIndicateurEtat.Critique : nombreAvertissement > 0 ? BRIDATOEnumIndicateurEtat.Avertissement : BRIDATOEnumIndicateurEtat.Valide
                                },
                            }
                        }
                    }
                };
                // One alert per folder, overwritten if the same id appears twice in the input.
                alertesParDossier[idDossier] = new List<BRIDATOObjetAlerte>() { alerte };
            }

            return alertesParDossier;
        }

        /// <summary>
        /// Counts, over all folders, the events to handle. For this kind, the threshold's
        /// Avertissement and Critique are not day counts; they are passed to the query as plain
        /// integers that the per-folder version casts to event states.
        /// </summary>
        private BRIDATOObjetAlerte CompterIndicateurEvenementATraiter(List<BRIDATOObjetAdresse> dossiers) {

            BRIDATOObjetSeuilDetails seuil = ConfigurationSeuils.RecupererSeuilConfiguration(BRIDATOEnumSeuil.EvenementStatut);
            if (seuil is null || seuil.Actif == false) {
                return null;
            }

            // The look-back window is fixed at 5 days and is not taken from the threshold
            // configuration.
            DateTime dateDebut = DateTime.Now.AddDays(-5);
            // .Value throws when a limit is null, so an active event threshold must have both
            // limits set.
            int seuilAvertissement = seuil.Avertissement.Value;
            int seuilCritique = seuil.Critique.Value;
            long[] idDossiers = dossiers.Select(T => T.IdAdresse).ToArray();
            // Returns the number of events matching the warning value and the number matching the
            // critical value. Their sum is the displayed total.
            var (nombreEvenementAvertissement, nombreEvenementCritique) = new BRIDATOTableEvenement(cnxDia).CompterEvenementATraiter(idDossiers, dateDebut, seuilAvertissement, seuilCritique);
            int nombreEvenementTotal = nombreEvenementAvertissement + nombreEvenementCritique;

            string pluriel = nombreEvenementTotal > 1 ? "s" : string.Empty;

            // No 'depuis' suffix here, because the limits are states rather than durations.
            // Example: a total of 0 gives 'Aucun évènement à traiter'.
            string description = (nombreEvenementTotal == 0 ? "Aucun " : string.Empty) + "évènement" + pluriel + " à traiter";

            BRIDATOObjetAlerte alerte = new BRIDATOObjetAlerte() {
                Titre = "Evènements",
                Icone = "fa-light fa-calendar-circle-exclamation",
                Production = BRIDATOEnumProduction.GrcGed,
                Indicateurs = new List<BRIDATOObjetIndicateur>() {
                    new BRIDATOObjetIndicateur() {
                        Libelle = "",
                        NomsColonnes = new(){ BRIDATOEnumIdentifiantSousIndicateur.EvenementATraiter.ToString() },
                        SousIndicateurs = new List<BRIDATOObjetSousIndicateur>() {
                            new BRIDATOObjetSousIndicateur() {
                                Nombre = nombreEvenementTotal,
                                Description = description
                            },
                        }
                    }
                }
            };
            // There is no final else branch here, so with no events Etat is not assigned and keeps
            // the sub-indicator's default value.
            if (nombreEvenementCritique > 0) {
                alerte.Indicateurs[0].SousIndicateurs[0].Etat = BRIDATOEnumIndicateurEtat.Critique;
            } else if (nombreEvenementAvertissement > 0) {
                alerte.Indicateurs[0].SousIndicateurs[0].Etat = BRIDATOEnumIndicateurEtat.Avertissement;
            }

            return alerte;
        }

        /// <summary>
        /// Per-folder version of the event count. It is controlled by the Evenement option rather
        /// than the Ged option, so event alerts can appear while the GED alerts are absent.
        /// </summary>
        private Dictionary<long, List<BRIDATOObjetAlerte>> RecupererAlertesEvenementATraiter(List<BRIDATOObjetAdresse> dossiers) {

            // A null result leaves this kind out of the merge in RecupererAlertes.
            if (cnxDia.isOptionDisponible(Evenement) == false) {
                return null;
            }

            BRIDATOObjetSeuilDetails seuil = ConfigurationSeuils.RecupererSeuilConfiguration(BRIDATOEnumSeuil.EvenementStatut);
            if (seuil is null || seuil.Actif == false) {
                return null;
            }

            // The integer limits are cast to event states and used both as query arguments and as
            // keys into the per-folder results.
            BRIDATOEnumSeuilsEvenementEtat seuilAvertissement = (BRIDATOEnumSeuilsEvenementEtat)seuil.Avertissement.Value;
            BRIDATOEnumSeuilsEvenementEtat seuilCritique = (BRIDATOEnumSeuilsEvenementEtat)seuil.Critique.Value;
            long[] idDossiers = dossiers.Select(T => T.IdAdresse).ToArray();
            // The 5 is the same 5-day window used by the summary count. The result maps each
            // folder id to counts keyed by event state.
            Dictionary<long, Dictionary<BRIDATOEnumSeuilsEvenementEtat, int>> evenementsNonReglesParDossier
                = new BRIDATOTableEvenement(cnxDia).RecupererEvenementNonReglesVusParDossier(idDossiers, 5, seuilAvertissement, seuilCritique);

            Dictionary<long, List<BRIDATOObjetAlerte>> alertesParDossier = new Dictionary<long, List<BRIDATOObjetAlerte>>();
            foreach (long idDossier in idDossiers) {
                int nombreEvenementAvertissement = 0;
                int nombreEvenementCritique = 0;
                // Folders without an entry keep both counts at 0 and end up Valide with 'Aucune
                // alerte'.
                if (evenementsNonReglesParDossier.ContainsKey(idDossier)) {
                    // The indexer requires both state keys to be present in a folder's inner
                    // dictionary. A missing key would throw rather than count as 0.
                    nombreEvenementAvertissement = evenementsNonReglesParDossier[idDossier][seuilAvertissement];
                    nombreEvenementCritique = evenementsNonReglesParDossier[idDossier][seuilCritique];
                }
                int nombreEvenementTotal = nombreEvenementAvertissement + nombreEvenementCritique;

                BRIDATOAttributIdentifiantSousIndicateurDescription attribut = BRIDATOAttributIdentifiantSousIndicateurDescription.RecupererAttribut(BRIDATOEnumIdentifiantSousIndicateur.EvenementATraiter);
                // As in the GED builders, totals of 0 or 1 take the singular wording, and 0 is
                // then replaced by 'Aucune alerte'.
                string description = nombreEvenementTotal > 1 ? attribut.DescriptionPluriel : attribut.DescriptionSingulier;

                BRIDATOObjetAlerte alerte = new BRIDATOObjetAlerte() {
                    Titre = "Evènements",
                    Icone = "fa-light fa-calendar-circle-exclamation",
                    Production = BRIDATOEnumProduction.GrcGed,
                    TypeResume = BRIDATOEnumTypeResume.IndicateurSimple,
                    Indicateurs = new List<BRIDATOObjetIndicateur>() {
                        new BRIDATOObjetIndicateur() {
                            Libelle = "",
                            SousIndicateurs = new List<BRIDATOObjetSousIndicateur>() {
                                new BRIDATOObjetSousIndicateur() {
                                    Identifiant = BRIDATOEnumIdentifiantSousIndicateur.EvenementATraiter,
                                    Module = BRIDATOEnumProductionModule.Evenement,
                                    Nombre = nombreEvenementTotal,
                                    Description = nombreEvenementTotal == 0 ? "Aucune alerte" : description,
                                    Etat = nombreEvenementCritique > 0 ? BRIDATOEnumIndicateurEtat.Critique : nombreEvenementAvertissement > 0 ? BRIDATOEnumIndicateurEtat.Avertissement : BRIDATOEnumIndicateurEtat.Valide
                                },
                            }
                        }
                    }
                };
                // Each input folder gets one event alert; the merge in RecupererAlertes appends it
                // after any GED alerts for that folder.
                alertesParDossier[idDossier] = new List<BRIDATOObjetAlerte>() { alerte };
            }

            return alertesParDossier;
        }
    }
}
