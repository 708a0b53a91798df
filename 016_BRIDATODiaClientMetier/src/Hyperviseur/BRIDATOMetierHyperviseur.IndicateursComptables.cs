/*
 * Builds the accounting indicators of a supervision dashboard for the dossiers whose ids are the
 * keys of _Adresses. Each method returns a BRIDATOObjetIndicateur holding per-dossier entries
 * (IdAdresse, alert state, value, labels), and some also set a counter representation. The
 * purchase/sales basket and bank statement indicators query counts and dates through cnx, then
 * compare the days elapsed with warning and critical thresholds read from ConfigurationSeuils. The
 * remaining indicators pass a label template, a column code, an EDI code list or a threshold key
 * to the shared helpers CreerIndicateurAlerteComptable,
 * CreerIndicateurAdresseAlerteComptableRevisionSupervision and ChargerIndicateursAlerteEDI.
 */
using BRIDATO.DiaClient.Metier.Hyperviseur.Enum;
using BRIDATO.DiaClient.Metier.Hyperviseur.Objet;
using BRIDATO.DiaClient.Metier.Hyperviseur.Objet.Seuil;
using BRIDATO.DiaClient.Metier.Hyperviseur.Objet.Seuil.Enum;
using BRIDATO.DiaClient.Metier.Hyperviseur.Superviseur.Enum;
using BRIDATO.DiaClient.Metier.Hyperviseur.Superviseur.Objet;
using BRIDATO.DiaClient.Metier.Hyperviseur.Objet.Enum;
using BRIDATO.DiaClient.Metier.Social;
using BRIDATO.DiaClient.Metier.Hyperviseur.Superviseur.Enum.Mapper;
using BRIDATO.DiaClient.Metier.Hyperviseur.Superviseur.Objet.Mapper;
using BRIDATO.DiaClient.Metier.Hyperviseur.Superviseur;
using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Gestion.Avancement_production;
using BRIDATO.DiaClient.Gestion.Avancement_production.Mapper;
using BRIDATO.DiaClient.Gestion.Banque;
using BRIDATO.DiaClient.Gestion.Banque.Mapper;
using BRIDATO.DiaClient.Gestion.ComptabiliteDroitAccess;
using BRIDATO.DiaClient.Gestion.Dossier;
using BRIDATO.DiaClient.Gestion.iDepot;
using BRIDATO.DiaClient.Gestion.iDepot.Modele;
using BRIDATO.DiaClient.Gestion.iDepot.Modele.Enum;
using BRIDATO.DiaClient.Gestion.iDepot.Modele.Mapper;
using BRIDATO.DiaClient.Gestion.ReglageExercice;
using BRIDATO.DiaClient.Gestion.Strategie;
using BRIDATO.PaieExpert.Gestion;
using BRIDATO.DiaClient.Outils;
using BRIDATO.DiaClient.Gestion.Declaration2065Releve;
using BRIDATO.DiaClient.Gestion.DecalagePeriode;
using BRIDATO.DiaClient.Gestion.Avis_Echeance;
using BRIDATO.DiaClient.Gestion.Expert.Modele;
using BRIDATO.Util;

namespace BRIDATO.DiaClient.Metier.Hyperviseur
{
    public partial class BRIDATOMetierHyperviseur : BRIDATOMetierDia
    {
        /// <summary>
        /// Reads the pending purchase and sales document counts per dossier and stores Achat +
        /// Vente per dossier in test. It then flags dossiers whose DateDepot is at least
        /// seuil.Avertissement days old. Dossiers missing from the query result get no entry at
        /// all, unlike in the bank statement indicator.
        /// </summary>
        private BRIDATOObjetIndicateur RecupererIndicateurPanieres()
        {

            BRIDATOObjetSeuilDetails seuil = this.ConfigurationSeuils.RecupererSeuilConfiguration(BRIDATOEnumSeuil.PaniereAchatVenteNombreJoursApresDateDepot);

            Dictionary<long, BRIDATOAchatVente> indicateurAchatVente = new BRIDATOTablePaniere_doc(cnx).RecupererNombreDocumentsEnAttenteAchatEtVenteParDossier(_Adresses.Keys.ToArray());
            // Maps dossier id to its purchase plus sales total. Keys are copied from a dictionary,
            // so Add never meets a duplicate. The counter below sums every value here, including
            // dossiers that stay under the threshold.
            Dictionary<long, int> test = new Dictionary<long, int>();

            //sommatoire
            foreach (KeyValuePair<long, BRIDATOAchatVente> pair in indicateurAchatVente)
            {
                double total = 0;
                BRIDATOAchatVente modele = pair.Value;
                // Example: Achat 3 and Vente 2 give 5.0, which Convert.ToInt32 turns into 5.
                total = modele.Achat + modele.Vente;
                test.Add(pair.Key, Convert.ToInt32(total));
            }

            BRIDATOObjetIndicateur objIndicateur = new BRIDATOObjetIndicateur(BRIDATOEnumIndicateur.Panieres);
            List<BRIDATOObjetIndicateurAdresse> indicateurAdresses = new List<BRIDATOObjetIndicateurAdresse>();

            foreach (var pair in _Adresses)
            {
                if (indicateurAchatVente.ContainsKey(pair.Key))
                {
                    // Fractional days since the deposit. If DateDepot is DateTime.MinValue, this
                    // becomes a huge number that would pass any threshold, which is why the next
                    // line tests for MinValue.
                    double jour = (DateTime.Now - indicateurAchatVente[pair.Key].DateDepot).TotalDays;
                    // Requires the warning threshold to be reached and a real deposit date to be
                    // present. A dossier that fails either test is left out.
                    if (jour >= seuil.Avertissement && indicateurAchatVente[pair.Key].DateDepot != DateTime.MinValue)
                    {
                        BRIDATOObjetIndicateurAdresse objIndicateurAdresse = new BRIDATOObjetIndicateurAdresse();
                        // The suffix "s" is added only for counts above 1, so 0 and 1 stay
                        // singular. Each suffix fills two slots of its format string so that
                        // "document" and "présent" agree.
                        string s_achat = indicateurAchatVente[pair.Key].Achat > 1 ? "s" : string.Empty;
                        string s_vente = indicateurAchatVente[pair.Key].Vente > 1 ? "s" : string.Empty;

                        objIndicateurAdresse.IdAdresse = pair.Key;
                        // Example: with Avertissement 7 and Critique 14, a deposit 10 days old
                        // gives Avertissement and one 15 days old gives Critique. Days below 7
                        // never reach this line.
                        objIndicateurAdresse.Etat = jour >= seuil.Critique ? BRIDATOEnumIndicateurAlerte.Critique : BRIDATOEnumIndicateurAlerte.Avertissement;
                        objIndicateurAdresse.Valeur = test[pair.Key];
                        objIndicateurAdresse.Libelle = new List<string>() { string.Format("{0} document{1} présent{2} dans la panière d’achats", indicateurAchatVente[pair.Key].Achat, s_achat, s_achat),
                                                                           string.Format("{0} document{1} présent{2} dans la panière de ventes", indicateurAchatVente[pair.Key].Vente, s_vente, s_vente)};

                        indicateurAdresses.Add(objIndicateurAdresse);
                    }
                }
            }

            objIndicateur.IndicateursAdresses = indicateurAdresses;
            // The total counter shows the sum of test over all dossiers returned by the query, and
            // its label is plural when that sum exceeds 1.
            objIndicateur.Representation = new BRIDATOObjetCompteur()
                                                                    {
                                                                        Type = BRIDATOEnumIndicateurRepresentation.Compteur,
                                                                        Libelle = "document" + (test.Sum(x => x.Value) > 1 ? "s" : string.Empty) + " en attente d'intégration",
                                                                        Valeur = test.Sum(x => x.Value),
                                                                        Icone = "fa-light fa-boxes-packing"
                                                                    };
            return objIndicateur;
        }

        private BRIDATOObjetIndicateur RecupererIndicateurQuestionsGuidesDeRevision()
        {
            // The template's {0} appears twice, so "question" and "visée" take the same plural
            // suffix. "NB_GRQS_TRAIT" is the column code passed to the shared helper.
            return CreerIndicateurAlerteComptable(BRIDATOEnumIndicateur.QuestionsGuidesDeRevision, "question{0} guide de révision non visée{0}", "NB_GRQS_TRAIT", "fa-light fa-clipboard-list-check");
        }

        /// <summary>
        /// Reads, per dossier, a pending statement count and an expected date for code
        /// "NB_BQE_TRAIT". Unlike the basket indicator, it also emits an entry for every dossier
        /// missing from the query result.
        /// </summary>
        private BRIDATOObjetIndicateur RecupererIndicateurRelevesBancaires()
        {

            Dictionary<long, BRIDATOAlerteDatePrevue> indicateurRelevesBancaires = new BRIDATOTableAvcproductionadr(cnx).RecupererNombreAlerteEtDatePrevParDossier(_Adresses.Keys.ToArray(), "NB_BQE_TRAIT");
            BRIDATOObjetIndicateur objIndicateur = new BRIDATOObjetIndicateur(BRIDATOEnumIndicateur.RelevesBancairesEnAttente);
            List<BRIDATOObjetIndicateurAdresse> indicateurAdresses = new List<BRIDATOObjetIndicateurAdresse>();
            BRIDATOObjetSeuilDetails seuil = this.ConfigurationSeuils.RecupererSeuilConfiguration(BRIDATOEnumSeuil.ReleveBancaireNombreJoursApresDateDepot);

            foreach (var pair in _Adresses)
            {
                if (indicateurRelevesBancaires.ContainsKey(pair.Key))
                {
                    // Days since the expected date. Example: DatePrevue 20 days ago with
                    // Avertissement 15 and Critique 30 yields Avertissement.
                    double jour = (DateTime.Now - indicateurRelevesBancaires[pair.Key].DatePrevue).TotalDays;
                    // Besides the threshold and the MinValue guard, at least one pending statement
                    // is required. Dossiers that are late but have Valeur 0 get no entry.
                    if (jour >= seuil.Avertissement && indicateurRelevesBancaires[pair.Key].DatePrevue != DateTime.MinValue && indicateurRelevesBancaires[pair.Key].Valeur > 0)
                    {
                        BRIDATOObjetIndicateurAdresse objIndicateurAdresse = new BRIDATOObjetIndicateurAdresse();
                        objIndicateurAdresse.IdAdresse = pair.Key;
                        objIndicateurAdresse.Etat = jour >= seuil.Critique ? BRIDATOEnumIndicateurAlerte.Critique : BRIDATOEnumIndicateurAlerte.Avertissement;
                        objIndicateurAdresse.Valeur = indicateurRelevesBancaires[pair.Key].Valeur;
                        // Example: Valeur 3 gives "3 relevés en attente d'intégration", and Valeur
                        // 1 gives "1 relevé en attente d'intégration".
                        objIndicateurAdresse.Libelle = new List<string>() { string.Format("{0} ", objIndicateurAdresse.Valeur) + string.Format("relevé{0} en attente d'intégration", objIndicateurAdresse.Valeur > 1 ? "s" : string.Empty) };
                        indicateurAdresses.Add(objIndicateurAdresse);
                    }
                }
                else
                {
                    // A dossier without query data is marked Valide. Its Statut then depends on
                    // DateMajDossiers: NonApplicable if the dossier has an entry there,
                    // NonCalculable otherwise.
                    BRIDATOObjetIndicateurAdresse obj = new BRIDATOObjetIndicateurAdresse();
                    obj.IdAdresse = pair.Key;
                    obj.Etat = BRIDATOEnumIndicateurAlerte.Valide;
                    if (DateMajDossiers.ContainsKey(pair.Key))
                    {
                        obj.Statut = BRIDATOEnumIndicateurStatut.NonApplicable;
                        // Formatting with string.Empty always yields the singular "relevé". The
                        // lowercased enum description is appended after a space.
                        obj.Libelle = new List<string>() { string.Format("relevé{0} en attente d'intégration", string.Empty) + " " + BRIDATOChaine.getEnumDescription(BRIDATOEnumIndicateurStatut.NonApplicable).ToLower() };
                    }
                    else
                    {
                        obj.Statut = BRIDATOEnumIndicateurStatut.NonCalculable;
                        obj.Libelle = new List<string>() { string.Format("relevé{0} en attente d'intégration", string.Empty) + " " + BRIDATOChaine.getEnumDescription(BRIDATOEnumIndicateurStatut.NonCalculable).ToLower() };
                    }
                    indicateurAdresses.Add(obj);
                }
            }

            objIndicateur.IndicateursAdresses = indicateurAdresses;
            // The counter sums Valeur over every dossier returned by the query, including those
            // below the threshold or without an expected date.
            objIndicateur.Representation = new BRIDATOObjetCompteur()
                                                                    {
                                                                        Type = BRIDATOEnumIndicateurRepresentation.Compteur,
                                                                        Libelle = string.Format("relevé{0} en attente d'intégration", indicateurRelevesBancaires.Sum(x => x.Value.Valeur) > 1 ? "s" : string.Empty),
                                                                        Valeur = indicateurRelevesBancaires.Sum(x => x.Value.Valeur),
                                                                        Icone = "fa-light fa-clipboard-list-check"
                                                                    };
            return objIndicateur;
        }

        private BRIDATOObjetIndicateur RecupererIndicateurComptesAttentes()
        {
            return CreerIndicateurAlerteComptable(BRIDATOEnumIndicateur.ComptesAttentes, "compte{0} d'attente", "NB_COMPTE_ATT", "fa-light fa-clipboard-list-check");
        }
        private BRIDATOObjetIndicateur RecupererIndicateurPointsEnSuspens()
        {
            return CreerIndicateurAlerteComptable(BRIDATOEnumIndicateur.PointsEnSuspens, "point{0} en suspens non réglé{0}", "NB_COMPTE_SUSP", "fa-light fa-clipboard-list-check");
        }
        private BRIDATOObjetIndicateur RecupererIndicateurRevision()
        {
            // Each value list is indexed at 0 and 1 below, so it must hold at least two entries or
            // the Sum throws ArgumentOutOfRangeException. The helper receives one label template
            // for accounts and one for cycles.
            Dictionary<long, List<int>> indicateurRevision = new BRIDATOTableAvcproductionadr(cnx).RecupererNombreAlerteParDossierRevision(_Adresses.Keys.ToArray());
            // This counter gets a type and a value but no label or icon, unlike the basket and
            // bank statement counters.
            return new BRIDATOObjetIndicateur(BRIDATOEnumIndicateur.Revision)
            {
                IndicateursAdresses = CreerIndicateurAdresseAlerteComptableRevisionSupervision(indicateurRevision, " compte{0} en attente de révision", " cycle{0} en attente de révision", 0),
                Representation = new BRIDATOObjetCompteur()
                {
                    Type = BRIDATOEnumIndicateurRepresentation.Compteur,
                    Valeur = indicateurRevision.Sum(x => x.Value[0] + x.Value[1])
                }
            };
        }
        private BRIDATOObjetIndicateur RecupererIndicateurSupervision()
        {
            // Same shape as the revision indicator, using the supervision query and labels.
            // Value[0] + Value[1] is summed across all returned dossiers.
            Dictionary<long, List<int>> indicateurSupervision = new BRIDATOTableAvcproductionadr(cnx).RecupererNombreAlerteParDossierSupervision(_Adresses.Keys.ToArray());
            return new BRIDATOObjetIndicateur(BRIDATOEnumIndicateur.Supervision)
            {
                IndicateursAdresses = CreerIndicateurAdresseAlerteComptableRevisionSupervision(indicateurSupervision, " compte{0} en attente de supervision", " cycle{0} en attente de supervision", 0),
                Representation = new BRIDATOObjetCompteur()
                {
                    Type = BRIDATOEnumIndicateurRepresentation.Compteur,
                    Valeur = indicateurSupervision.Sum(x => x.Value[0] + x.Value[1])
                }
            };
        }

        private BRIDATOObjetIndicateur RecupererIndicateurComptesRevisions()
        {
            // Delegates with column code "NB_COMPTE_NON_REV". {0} receives the plural suffix of
            // "compte".
            return CreerIndicateurAlerteComptable(BRIDATOEnumIndicateur.ComptesRevisions, "compte{0} à réviser", "NB_COMPTE_NON_REV", "fa-light fa-clipboard-list-check");
        }
        private BRIDATOObjetIndicateur RecupererIndicateurCyclesRevisions()
        {
            // Delegates with column code "NB_CYCLE_NON_REV" and a cycle label.
            return CreerIndicateurAlerteComptable(BRIDATOEnumIndicateur.CyclesRevisions, "cycle{0} à réviser", "NB_CYCLE_NON_REV", "fa-light fa-clipboard-list-check");
        }
        private BRIDATOObjetIndicateur RecupererIndicateurComptesSupervisions()
        {
            // Delegates with column code "NB_COMPTE_NON_SUP" for accounts still to be supervised.
            return CreerIndicateurAlerteComptable(BRIDATOEnumIndicateur.ComptesSupervisions, "compte{0} à superviser", "NB_COMPTE_NON_SUP", "fa-light fa-clipboard-list-check");
        }
        private BRIDATOObjetIndicateur RecupererIndicateurCyclesSupervisions()
        {
            // Delegates with column code "NB_CYCLE_NON_SUP" for cycles still to be supervised.
            return CreerIndicateurAlerteComptable(BRIDATOEnumIndicateur.CyclesSupervisions, "cycle{0} à superviser", "NB_CYCLE_NON_SUP", "fa-light fa-clipboard-list-check");
        }

        private BRIDATOObjetIndicateur RecupererIndicateurTVA()
        {
            BRIDATOObjetIndicateur obj = new BRIDATOObjetIndicateur(BRIDATOEnumIndicateur.TVA);
            // VAT is the one EDI indicator that passes two codes, so both declaration kinds feed
            // the same entries and are checked against the VAT due-date threshold.
            obj.IndicateursAdresses = ChargerIndicateursAlerteEDI("TVA", new string[] { "CE_EDI-TVA", "CE_EDI-TVS" }, BRIDATOEnumSeuil.DeclarationsFiscalesTvaNombreJoursApresDateEcheance);
            // The counter carries the constant value 1 and has no label or icon.
            obj.Representation = new BRIDATOObjetCompteur() 
            { 
                Type = BRIDATOEnumIndicateurRepresentation.Compteur,
                Valeur = 1
            };
            return obj;
        }
        
        private BRIDATOObjetIndicateur RecupererIndicateurLiasseFiscale()
        {
            BRIDATOObjetIndicateur obj = new BRIDATOObjetIndicateur(BRIDATOEnumIndicateur.LiasseFiscale);
            // The fiscal declaration indicators from here on set no Representation. Each passes a
            // display name, its EDI code and its own due-date threshold key to
            // ChargerIndicateursAlerteEDI.
            obj.IndicateursAdresses = ChargerIndicateursAlerteEDI("Liasse fiscale", new string[] { "CE_EDI-LIA" }, BRIDATOEnumSeuil.DeclarationsFiscalesLiasseNombreJoursApresDateEcheance);
            return obj;
        }
        
        private BRIDATOObjetIndicateur RecupererIndicateurIS()
        {
            BRIDATOObjetIndicateur obj = new BRIDATOObjetIndicateur(BRIDATOEnumIndicateur.IS);
            // Corporate tax uses the single code "CE_EDI-IS" and its own threshold key.
            obj.IndicateursAdresses = ChargerIndicateursAlerteEDI("IS", new string[] { "CE_EDI-IS" }, BRIDATOEnumSeuil.DeclarationsFiscalesISNombreJoursApresDateEcheance);
            return obj;
        }
        
        private BRIDATOObjetIndicateur RecupererIndicateurCET()
        {
            BRIDATOObjetIndicateur obj = new BRIDATOObjetIndicateur(BRIDATOEnumIndicateur.CET);
            // Uses the code "CE_EDI-CET" with the CET threshold key.
            obj.IndicateursAdresses = ChargerIndicateursAlerteEDI("CET", new string[] { "CE_EDI-CET" }, BRIDATOEnumSeuil.DeclarationsFiscalesCETNombreJoursApresDateEcheance);
            return obj;
        }

        private BRIDATOObjetIndicateur RecupererIndicateurDAS2()
        {
            BRIDATOObjetIndicateur obj = new BRIDATOObjetIndicateur(BRIDATOEnumIndicateur.DAS2);
            // Uses the code "CE_EDI-D2" with the DAS2 threshold key.
            obj.IndicateursAdresses = ChargerIndicateursAlerteEDI("DAS2", new string[] { "CE_EDI-D2" }, BRIDATOEnumSeuil.DeclarationsFiscalesDAS2NombreJoursApresDateEcheance);
            return obj;
        }

        private BRIDATOObjetIndicateur RecupererIndicateurDividendes()
        {
            BRIDATOObjetIndicateur obj = new BRIDATOObjetIndicateur(BRIDATOEnumIndicateur.Dividendes);
            // Uses the code "CE_EDI-DIV" with the dividends threshold key.
            obj.IndicateursAdresses = ChargerIndicateursAlerteEDI("Dividendes", new string[] { "CE_EDI-DIV" }, BRIDATOEnumSeuil.DeclarationsFiscalesDividendesNombreJoursApresDateEcheance);
            return obj;
        }
        private BRIDATOObjetIndicateur RecupererIndicateurTS()
        {
            BRIDATOObjetIndicateur obj = new BRIDATOObjetIndicateur(BRIDATOEnumIndicateur.TS);
            // Uses the code "CE_EDI-TS" with the TS threshold key.
            obj.IndicateursAdresses = ChargerIndicateursAlerteEDI("TS", new string[] { "CE_EDI-TS" }, BRIDATOEnumSeuil.DeclarationsFiscalesTSNombreJoursApresDateEcheance);
            return obj;
        }
        private BRIDATOObjetIndicateur RecupererIndicateurTGAP()
        {
            BRIDATOObjetIndicateur obj = new BRIDATOObjetIndicateur(BRIDATOEnumIndicateur.TGAP);
            // Uses the code "CE_EDI_TGA" with the TGAP threshold key.
            obj.IndicateursAdresses = ChargerIndicateursAlerteEDI("TGAP", new string[] { "CE_EDI_TGA" }, BRIDATOEnumSeuil.DeclarationsFiscalesTGAPNombreJoursApresDateEcheance);
            return obj;
        }
    }
}
