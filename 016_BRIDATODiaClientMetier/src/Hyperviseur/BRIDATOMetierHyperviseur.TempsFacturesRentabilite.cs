/*
 * Builds the supervision indicators for the dossiers keyed in _Adresses: time entered against
 * budget, invoice sending, dematerialisation, invoice transfer, unbilled fees, and the split of
 * revenue, cost and margin by mission over three exercises. Each public method reads totals
 * through a table class. Where a threshold applies, it compares them with values from
 * ConfigurationSeuils. It returns an indicator holding a per-dossier alert list, a progress
 * representation, a pie, or some of these. The profitability methods share lazily filled fields.
 * The exercise dates are computed first, then revenue and cost dictionaries are fetched once for
 * all three exercises and sliced by index 0, 1 or 2.
 */
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Metier.Hyperviseur.Objet;
using BRIDATO.DiaClient.Metier.Hyperviseur.Objet.Seuil;
using BRIDATO.DiaClient.Metier.Hyperviseur.Objet.Seuil.Enum;
using BRIDATO.DiaClient.Metier.Hyperviseur.Superviseur.Enum;
using BRIDATO.DiaClient.Gestion;
using BRIDATO.Regles;
using BRIDATO.Regles.Enum;
using BRIDATO.SQL;
using BRIDATO.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Metier.Hyperviseur.Enum;
using BRIDATO.DiaClient.Metier.Hyperviseur.Objet.Representation;
using BRIDATO.DiaClient.Metier.Hyperviseur.Objet.Representation.Avancement;
using BRIDATO.DiaClient.Metier.Hyperviseur.Objet.Representation.Camembert;

namespace BRIDATO.DiaClient.Metier.Hyperviseur
{
    public partial class BRIDATOMetierHyperviseur : BRIDATOMetierDia
    {
        #region Bloc temps
        /// <summary>
        /// Retourne l'indicateur lié a l'avancement des temps saisis par rapport au budget prévu sur les dossiers en cours
        /// </summary>
        public BRIDATOObjetIndicateur RecupererIndicateurAvancementTempsBudget()
        {
            // Loads the warning and critical values for the time-vs-budget check; both are
            // compared further down against a ratio expressed in percent.
            BRIDATOObjetSeuilDetails objConfigurationSeuil = ConfigurationSeuils.RecupererSeuilConfiguration(BRIDATOEnumSeuil.TempsBudget);
            BRIDATOTableTemps objTableTemps = new BRIDATOTableTemps(cnxDia);
            BRIDATOTableBudget objTableBudget = new BRIDATOTableBudget(cnxDia);
            // Both dictionaries are keyed by dossier id for the ids of _Adresses. A dossier can
            // appear in one and not in the other, which the loop below reconciles.
            Dictionary<long, decimal> arrTempsParDossier = objTableTemps.RecupererTotalDureeTempsParDossierSurExerciceCourant(_Adresses.Keys.ToArray());
            Dictionary<long, decimal> arrBudgetParDossier = objTableBudget.RecupererTotalDureeBudgetParDossierSurExerciceCourant(_Adresses.Keys.ToArray());
            BRIDATOObjetIndicateur objIndicateur = new BRIDATOObjetIndicateur(BRIDATOEnumIndicateur.TempsBudget)
            {
                IndicateursAdresses = new List<BRIDATOObjetIndicateurAdresse>()
            };
            // Only budgeted dossiers are walked, so a dossier with time entered but no budget
            // entry never gets an alert line.
            foreach (long idAdresse in arrBudgetParDossier.Keys)
            {
                if (arrBudgetParDossier[idAdresse] == decimal.Zero)   //si budget = 0, on ignore le dossier, aucune saisie n'est possible
                    continue;
                // Writing into the time dictionary is fine here because the loop enumerates the
                // budget keys, not the time keys.
                if (!arrTempsParDossier.ContainsKey(idAdresse))    //si budget > 0 mais aucune saisie de temps, on initialise a 0 pour que le calcul soit bon
                    arrTempsParDossier[idAdresse] = decimal.Zero;
                // Ratio in percent: 30 hours entered against a 40 hour budget gives 30 / 40 × 100
                // = 75.
                decimal taux = (arrTempsParDossier[idAdresse]/arrBudgetParDossier[idAdresse])*100;
                BRIDATOObjetIndicateurAdresse objAdresse = new BRIDATOObjetIndicateurAdresse
                {
                    IdAdresse = idAdresse,
                    Etat = BRIDATOEnumIndicateurAlerte.Valide,
                    Libelle = new List<string>
                    {
                        $"{Math.Round(taux,1)}% des temps saisis par rapport au budget prévu"
                    }
                };
                // Checks go from mild to severe, so the last match wins. With a warning of 70 and
                // a critical of 100, a ratio of 75 ends as Avertissement and 120 as Critique. Both
                // tests are strict, so exactly 70 stays Valide.
                if (taux > objConfigurationSeuil.Avertissement)
                    objAdresse.Etat = BRIDATOEnumIndicateurAlerte.Avertissement;
                // A budgeted dossier with no time at all (ratio 0) is also flagged critical,
                // although it sits below every threshold.
                if (taux > objConfigurationSeuil.Critique || taux == decimal.Zero)
                    objAdresse.Etat = BRIDATOEnumIndicateurAlerte.Critique;
                if (objAdresse.Etat != BRIDATOEnumIndicateurAlerte.Valide)  //pas d'alerte, mais le temps est là, on n'ajoute pas a la liste des dossiers pour ne pas noircir les écrans inutilement
                    objIndicateur.IndicateursAdresses.Add(objAdresse);
            }
            // Global progress is summed time over summed budget, e.g. 120 entered against 150
            // budgeted gives 80. The time sum takes every entry of the time dictionary, including
            // dossiers without a budget entry. The zero entries added in the loop add nothing.
            decimal dureeTotaleBudget = arrBudgetParDossier.Values.Sum();
            // With no budget at all, Representation is left unset instead of dividing by zero.
            if (dureeTotaleBudget > decimal.Zero)
            {
                objIndicateur.Representation = new BRIDATOObjetAvancement
                {
                    Pourcentage = arrTempsParDossier.Values.Sum() / dureeTotaleBudget * 100,
                    Libelle = "Pourcentage d'avancement des temps saisis par rapport au budget prévu"
                };
            }
            return objIndicateur;
        }
        #endregion
        #region Bloc Factures
        public BRIDATOObjetIndicateur RecupererIndicateurEnvoiFactures()
        {
            // The percentage is computed entirely by the invoice table over the dossiers of
            // _Adresses. This method only wraps it in a progress representation, with no
            // thresholds and no per-dossier list.
            decimal pourcentageAvancement = new BRIDATOTableFacture(cnxDia).RecupererPourcentageAvancementFacturesEnvoyees(_Adresses.Keys.ToArray());
            BRIDATOObjetIndicateur objIndicateur = new BRIDATOObjetIndicateur(BRIDATOEnumIndicateur.FacturesAvancementEnvoi)
            {
                Representation = new BRIDATOObjetAvancement
                {
                    Libelle = "Nombre de factures imprimées / envoyées par mail",
                    Pourcentage = pourcentageAvancement
                }
            };
            return objIndicateur;
        }
        public BRIDATOObjetIndicateur RecupererIndicateurDematerialisation()
        {
            BRIDATOTableAdresse objTableAdresse = new BRIDATOTableAdresse(cnxDia);
            // The filter restricts the count to the dossiers of _Adresses that have Dematerialise
            // set.
            BRIDATODossierFiltre objFiltre = new BRIDATODossierFiltre
            {
                tabAdrId = _Adresses.Keys.ToArray(),
                Dematerialise = true
            };
            int nombreDossierDemat = objTableAdresse.RecupererNombreDossier(objFiltre);
            // Casting both operands to decimal keeps the fraction: 30 dossiers out of 120 gives
            // 0.25 × 100 = 25, where integer division would give 0. _Adresses must hold at least
            // one dossier, since a zero count makes the decimal division throw.
            BRIDATOObjetIndicateur objIndicateur = new BRIDATOObjetIndicateur(BRIDATOEnumIndicateur.FacturesDematerialisation)
            {
                Representation = new BRIDATOObjetAvancement
                {
                    Pourcentage = ((decimal)nombreDossierDemat / (decimal)_Adresses.Count) * 100,
                    Libelle = "Pourcentage de clients ayant choisi de recevoir leurs factures par mail"
                }
            };
            return objIndicateur;
        }
        public BRIDATOObjetIndicateur RecupererIndicateurTransfertFactures()
        {
            // Reading .Value on both thresholds requires Critique and Avertissement to be set for
            // this threshold kind; a null one makes the read throw.
            BRIDATOObjetSeuilDetails objConfigurationSeuil = ConfigurationSeuils.RecupererSeuilConfiguration(BRIDATOEnumSeuil.TransfertFactureNombreJoursApresEdition);
            // The critical threshold is passed before the warning one. Per dossier, the tuple
            // holds the count of untransferred invoices, then two further counts that the loop
            // treats as the warning and critical subsets.
            Dictionary<long, (int nombreFacturesNonTransferees, int nombreFacturesNonTransfereesAvertissement, int nombreFactureNonTransfereesCritique)> arrNombreFactureNonTransfereeParDossier = new BRIDATOTableFacture(cnxDia).RecupererNombreFacturesTotalTransfereesParDossier(_Adresses.Keys.ToArray(), objConfigurationSeuil.Critique.Value, objConfigurationSeuil.Avertissement.Value);
            BRIDATOObjetIndicateur objIndicateur = new BRIDATOObjetIndicateur(BRIDATOEnumIndicateur.FacturesTransfertCompta)
            {
                IndicateursAdresses = new List<BRIDATOObjetIndicateurAdresse>()
            };
            // Running totals across all dossiers feed the global progress computed after the loop.
            int nombreFactureNonTransfereeTotales = 0;
            int nombreFactureNonTransfereeTotalesAvecSeuils = 0;
            foreach (KeyValuePair<long, (int nombreFacturesNonTransferees, int nombreFacturesNonTransfereesAvertissement, int nombreFactureNonTransfereesCritique)> dossierNbFactureNonTransferee in arrNombreFactureNonTransfereeParDossier)
            {
                int nombreFacturesNonTransfereeDossier = dossierNbFactureNonTransferee.Value.nombreFacturesNonTransferees;
                // A dossier with nothing left to transfer gets neither an alert line nor any
                // weight in the totals.
                if (nombreFacturesNonTransfereeDossier <= 0) //pas de facture
                    continue;
                int nombreFactureNonTransfereeAvertissementDossier = dossierNbFactureNonTransferee.Value.nombreFacturesNonTransfereesAvertissement;
                int nombreFacturesNonTransfereesCritiqueDossier = dossierNbFactureNonTransferee.Value.nombreFactureNonTransfereesCritique;
                // Only the warning and critical subsets are shown as still to transfer, both in
                // the label and in the global figure. The rest of the untransferred count is
                // treated as on track.
                int nombreFacturesNonTransfereesAvecSeuilDossier = nombreFactureNonTransfereeAvertissementDossier + nombreFacturesNonTransfereesCritiqueDossier;
                nombreFactureNonTransfereeTotales += nombreFacturesNonTransfereeDossier;
                nombreFactureNonTransfereeTotalesAvecSeuils += nombreFacturesNonTransfereesAvecSeuilDossier;
                // The suffix is "s" only above one, so 0 and 1 both stay singular ("facture").
                string libelleFactureNonTransferee = nombreFacturesNonTransfereesAvecSeuilDossier > 1 ? "s" : String.Empty;
                BRIDATOObjetIndicateurAdresse objAdresse = new BRIDATOObjetIndicateurAdresse
                {
                    IdAdresse = dossierNbFactureNonTransferee.Key,
                    Libelle = new List<string>
                    {
                        $" {nombreFacturesNonTransfereesAvecSeuilDossier} facture{libelleFactureNonTransferee} à transférer"
                    }
                };
                // Critical overrides warning because it is tested last. When both subset counts
                // are zero, Etat keeps the object's default value, and the dossier is still added
                // to the list.
                if (nombreFactureNonTransfereeAvertissementDossier > 0)
                    objAdresse.Etat = BRIDATOEnumIndicateurAlerte.Avertissement;
                if (nombreFacturesNonTransfereesCritiqueDossier > 0)
                    objAdresse.Etat = BRIDATOEnumIndicateurAlerte.Critique;
                objIndicateur.IndicateursAdresses.Add(objAdresse);
            }
            // A set of dossiers with no untransferred invoice leaves Representation unset rather
            // than dividing by zero.
            if (nombreFactureNonTransfereeTotales > 0)
            {
                // Example: 10 untransferred invoices, 2 in warning and 1 in critical, give 10 − 3
                // = 7 counted as transferred, so 7 / 10 × 100 = 70 percent.
                int nombreFactureTransfereeTotale = nombreFactureNonTransfereeTotales - nombreFactureNonTransfereeTotalesAvecSeuils;
                objIndicateur.Representation = new BRIDATOObjetAvancement
                {
                    Libelle = "Avancement du transfert des factures",
                    Pourcentage = ((decimal)nombreFactureTransfereeTotale / (decimal)nombreFactureNonTransfereeTotales) * 100
                };
            }
            return objIndicateur;
        }
        #endregion
        #region Bloc Honoraires
        public BRIDATOObjetIndicateur RecupererIndicateurAvancementFacturationAlerte()
        {
            // Here the warning and critical values are compared with amounts, not percentages.
            BRIDATOObjetSeuilDetails objConfigurationSeuil = ConfigurationSeuils.RecupererSeuilConfiguration(BRIDATOEnumSeuil.HonorairesHorsTaxeRestantAFacturer);
            // This uses cnx rather than cnxDia. The structure maps dossier id, then echeance key
            // string, to the count and amount of unbilled fee schedules.
            Dictionary<long, Dictionary<string, (int nombreEcheancesNonFacturees, decimal montantEcheancesNonFacturees)>> arrHonoraireParDossier = new BRIDATOTableHono_echeance(cnx).RecupererHonorairesParDossier(_Adresses.Keys.ToArray());
            BRIDATOObjetIndicateur objIndicateur = new BRIDATOObjetIndicateur(BRIDATOEnumIndicateur.HonorairesAvancementAlerte)
            {
                IndicateursAdresses = new List<BRIDATOObjetIndicateurAdresse>()
            };
            // Three reference months are taken one, two and three months back from now. Each is
            // formatted twice below: as the ECHEANCE key used to index the inner dictionary, and
            // in DATETIMELISIBLE form for the text shown to the user.
            DateTime dteMoisDernier = DateTime.Now.AddMonths(-1);
            DateTime dteDeuxDerniersMois = DateTime.Now.AddMonths(-2);
            DateTime dteTroisDerniersMois = DateTime.Now.AddMonths(-3);

            string echeanceMoisDernier = BRIDATODate.DateTimeVersDateChaine(dteMoisDernier, BRIDATODate.Format.ECHEANCE);
            string echeanceDeuxDerniersMois = BRIDATODate.DateTimeVersDateChaine(dteDeuxDerniersMois, BRIDATODate.Format.ECHEANCE);
            string echeanceTroisDerniersMois = BRIDATODate.DateTimeVersDateChaine(dteTroisDerniersMois, BRIDATODate.Format.ECHEANCE);

            string libelleEcheanceMoisDernier = BRIDATODate.DateTimeVersDateChaine(dteMoisDernier, BRIDATODate.Format.DATETIMELISIBLE);
            string libelleEcheanceDeuxDerniersMois = BRIDATODate.DateTimeVersDateChaine(dteDeuxDerniersMois, BRIDATODate.Format.DATETIMELISIBLE);
            string libelleEcheanceTroisDerniersMois = BRIDATODate.DateTimeVersDateChaine(dteTroisDerniersMois, BRIDATODate.Format.DATETIMELISIBLE);

            foreach (long idAdresse in arrHonoraireParDossier.Keys)     //parcours les dossiers
            {
                BRIDATOObjetIndicateurAdresse objAdresse = new BRIDATOObjetIndicateurAdresse
                {
                    IdAdresse = idAdresse,
                    Libelle = new List<string>()
                };
                // Direct indexing requires each dossier's inner dictionary to hold an entry for
                // all three month keys; a missing key makes the indexer throw
                // KeyNotFoundException.
                int nombreEcheancesDernierMoisNonFacturees = arrHonoraireParDossier[idAdresse][echeanceMoisDernier].nombreEcheancesNonFacturees;
                int nombreEcheancesDeuxDerniersMoisNonFacturees = arrHonoraireParDossier[idAdresse][echeanceDeuxDerniersMois].nombreEcheancesNonFacturees;
                int nombreEcheancesTroisDerniersMoisNonFacturees = arrHonoraireParDossier[idAdresse][echeanceTroisDerniersMois].nombreEcheancesNonFacturees;
                decimal prixEcheancesDernierMoisNonFacturees = arrHonoraireParDossier[idAdresse][echeanceMoisDernier].montantEcheancesNonFacturees;
                decimal prixEcheancesDeuxDerniersMoisNonFacturees = arrHonoraireParDossier[idAdresse][echeanceDeuxDerniersMois].montantEcheancesNonFacturees;
                decimal prixEcheancesTroisDerniersMoisNonFacturees = arrHonoraireParDossier[idAdresse][echeanceTroisDerniersMois].montantEcheancesNonFacturees;

                // The three amounts are summed whatever the counts, and only this total is
                // compared with the thresholds.
                decimal totalNonFacture = prixEcheancesDernierMoisNonFacturees + prixEcheancesDeuxDerniersMoisNonFacturees;
                totalNonFacture += prixEcheancesTroisDerniersMoisNonFacturees;

                // Lines are added oldest first (M-3, then M-2, then M-1), so the most overdue
                // month is listed on top.
                if (nombreEcheancesTroisDerniersMoisNonFacturees > 0)   //il y a des honoraires non facturés sur le mois de M-3
                {
                    // The same suffix pluralises both words: 5 gives "5 honoraires non facturés",
                    // 1 gives "1 honoraire non facturé".
                    string s = nombreEcheancesTroisDerniersMoisNonFacturees > 1 ? "s" : String.Empty;
                    string libelle = $"{nombreEcheancesTroisDerniersMoisNonFacturees} honoraire{s} non facturé{s} pour l'échéance {libelleEcheanceTroisDerniersMois} ({prixEcheancesTroisDerniersMoisNonFacturees} €)";   //exemple: 5 honoraires non facturés pour l'échéance 08/02 (5754€ HT)
                    objAdresse.Libelle.Add(libelle);
                }
                if (nombreEcheancesDeuxDerniersMoisNonFacturees > 0)   //il y a des honoraires non facturés sur le mois de M-2
                {
                    string s = nombreEcheancesDeuxDerniersMoisNonFacturees > 1 ? "s" : String.Empty;
                    string libelle = $"{nombreEcheancesDeuxDerniersMoisNonFacturees} honoraire{s} non facturé{s} pour l'échéance {libelleEcheanceDeuxDerniersMois} ({prixEcheancesDeuxDerniersMoisNonFacturees} €)";   //exemple: 5 honoraires non facturés pour l'échéance 08/02 (5754€ HT)
                    objAdresse.Libelle.Add(libelle);
                }
                if (nombreEcheancesDernierMoisNonFacturees > 0)   //il y a des honoraires non facturés sur le mois dernier
                {
                    string s = nombreEcheancesDernierMoisNonFacturees > 1 ? "s" : String.Empty;
                    string libelle = $"{nombreEcheancesDernierMoisNonFacturees} honoraire{s} non facturé{s} pour l'échéance {libelleEcheanceMoisDernier} ({prixEcheancesDernierMoisNonFacturees} €)";   //exemple: 5 honoraires non facturés pour l'échéance 08/02 (5754€ HT)
                    objAdresse.Libelle.Add(libelle);
                }
                if (objAdresse.Libelle.Count > 0)   //il y a du non facturé a afficher
                {
                    // Uses >= unlike the time indicator. With a warning of 1000 and a critical of
                    // 5000, fees of 900 at M-3 and 300 at M-1 total 1200 and give Avertissement,
                    // while exactly 5000 is already Critique. A total under 1000 drops the dossier
                    // even when some months are unbilled.
                    if (totalNonFacture >= objConfigurationSeuil.Avertissement)
                    {
                        // Adding before setting Etat works because the list holds the same object
                        // reference.
                        objIndicateur.IndicateursAdresses.Add(objAdresse);
                        objAdresse.Etat = totalNonFacture >= objConfigurationSeuil.Critique ? BRIDATOEnumIndicateurAlerte.Critique : BRIDATOEnumIndicateurAlerte.Avertissement;
                    }
                }
            }
            return objIndicateur;
        }
        public BRIDATOObjetIndicateur RecupererIndicateurAvancementFacturationGraphique()
        {
            // As for invoice sending, the percentage comes whole from the table class, here
            // through cnx.
            decimal pourcentageAvancement = new BRIDATOTableHono_echeance(cnx).RecupererPourcentageAvancementFacturationHonoraires(_Adresses.Keys.ToArray());
            BRIDATOObjetIndicateur objIndicateur = new BRIDATOObjetIndicateur(BRIDATOEnumIndicateur.HonorairesAvancementGraphique)
            {
                Representation = new BRIDATOObjetAvancement
                {
                    Libelle = "Avancement de la facturation",
                    Pourcentage = pourcentageAvancement
                }
            };
            return objIndicateur;
        }
        #endregion
        #region Bloc rentabilité
        /// <summary>
        /// Retourne l'indicateur de la répartition du CA par mission pour l'exercice en cours
        /// </summary>
        public BRIDATOObjetIndicateur RecupererIndicateurRepartitionCAParMissionN()
        {
            // A default start date means CalculerExercicesCabinet has not run yet. The dates must
            // be set before the per-mission dictionaries are fetched, since they are passed to
            // those queries.
            if (_dateDebutExerciceCabinetN == default(DateTime))
                CalculerExercicesCabinet();
            // Index 0 selects the current exercise in the per-mission value arrays.
            BRIDATOObjetIndicateur objIndicateur = new BRIDATOObjetIndicateur(BRIDATOEnumIndicateur.RentabiliteChiffreAffairesN)
            {
                Representation = RecupererRepresentationRepartitionCAParMission(0)
            };
            // The representation is null when the amounts sum to zero or less; otherwise it takes
            // the indicator's own label as its title.
            if (objIndicateur.Representation != null)
                objIndicateur.Representation.Libelle = objIndicateur.Libelle;
            return objIndicateur;
        }
        /// <summary>
        /// Retourne l'indicateur de la répartition du CA par mission pour l'exercice n-1
        /// </summary>
        public BRIDATOObjetIndicateur RecupererIndicateurRepartitionCAParMissionNMoins1()
        {
            // Same steps as the current-exercise version; index 1 below selects N-1.
            if (_dateDebutExerciceCabinetN == default(DateTime))
                CalculerExercicesCabinet();
            BRIDATOObjetIndicateur objIndicateur = new BRIDATOObjetIndicateur(BRIDATOEnumIndicateur.RentabiliteChiffreAffairesNMoins1)
            {
                Representation = RecupererRepresentationRepartitionCAParMission(1)
            };
            if (objIndicateur.Representation != null)
                objIndicateur.Representation.Libelle = objIndicateur.Libelle;
            return objIndicateur;
        }
        /// <summary>
        /// Retourne l'indicateur de la répartition du CA par mission pour l'exercice n-2
        /// </summary>
        public BRIDATOObjetIndicateur RecupererIndicateurRepartitionCAParMissionNMoins2()
        {
            // Same steps again; index 2 below selects N-2.
            if (_dateDebutExerciceCabinetN == default(DateTime))
                CalculerExercicesCabinet();
            BRIDATOObjetIndicateur objIndicateur = new BRIDATOObjetIndicateur(BRIDATOEnumIndicateur.RentabiliteChiffreAffairesNMoins2)
            {
                Representation = RecupererRepresentationRepartitionCAParMission(2)
            };
            if (objIndicateur.Representation != null)
                objIndicateur.Representation.Libelle = objIndicateur.Libelle;
            return objIndicateur;
        }
        /// <summary>
        ///A partir de l'objet dictionnaire contenant les CA par missions pour les exercices en cours, n-1 et n-2, 
        ///retourne la représentationdu CA par mission pour l'année souhaitée
        /// </summary>
        /// <param name="n">0 pour exercice en cours, 1 pour n-1, 2 pour n-2</param>
        private BRIDATOObjetIndicateurRepresentation RecupererRepresentationRepartitionCAParMission(int n)
        {
            BRIDATOTableFacture objTableFacture = new BRIDATOTableFacture(cnx);
            // Revenue for all three exercises is fetched in one query on the first call and stored
            // in _chiffreAffaireParMission. The margin computation also reads this field, so later
            // calls reuse it instead of querying again.
            if (_chiffreAffaireParMission == null)
                _chiffreAffaireParMission = objTableFacture.RecupererChiffreAffaireParMissionNNmoins1Nmoins2(_Adresses.Keys.ToArray(), _dateDebutExerciceCabinetN, _dateFinExerciceCabinetN, _dateDebutExerciceCabinetNMoins1, _dateFinExerciceCabinetNMoins1, _dateDebutExerciceCabinetNMoins2, _dateFinExerciceCabinetNMoins2);
            // Each value is an array indexed by exercise. Projecting T.Value[n] gives mission name
            // to amount for one year, e.g. n = 1 picks N-1 for every mission.
            return RecupererRepresentationRepartitionPrixParMission(_chiffreAffaireParMission.ToDictionary(T => T.Key, T => T.Value[n]));
        }

        /// <summary>
        /// Retourne l'indicateur de la répartition du Cout de revient par mission pour l'exercice en cours
        /// </summary>
        public BRIDATOObjetIndicateur RecupererIndicateurRepartitionCoutRevientParMissionN()
        {
            // Same lazy date computation as for revenue, needed before the cost query below runs.
            if (_dateDebutExerciceCabinetN == default(DateTime))
                CalculerExercicesCabinet();
            // Index 0 selects the current exercise in the cost arrays.
            BRIDATOObjetIndicateur objIndicateur = new BRIDATOObjetIndicateur(BRIDATOEnumIndicateur.RentabiliteCoutRevientN)
            {
                Representation = RecupererRepresentationRepartitionCoutRevientParMission(0)
            };
            if (objIndicateur.Representation != null)
                objIndicateur.Representation.Libelle = objIndicateur.Libelle;
            return objIndicateur;
        }
        /// <summary>
        /// Retourne l'indicateur de la répartition du Cout de revient par mission pour l'exercice n-1
        /// </summary>
        public BRIDATOObjetIndicateur RecupererIndicateurRepartitionCoutRevientParMissionNMoins1()
        {
            if (_dateDebutExerciceCabinetN == default(DateTime))
                CalculerExercicesCabinet();
            // Index 1 selects N-1.
            BRIDATOObjetIndicateur objIndicateur = new BRIDATOObjetIndicateur(BRIDATOEnumIndicateur.RentabiliteCoutRevientNMoins1)
            {
                Representation = RecupererRepresentationRepartitionCoutRevientParMission(1)
            };
            if (objIndicateur.Representation != null)
                objIndicateur.Representation.Libelle = objIndicateur.Libelle;
            return objIndicateur;
        }
        /// <summary>
        /// Retourne l'indicateur de la répartition du Cout de revient par mission pour l'exercice n-2
        /// </summary>
        public BRIDATOObjetIndicateur RecupererIndicateurRepartitionCoutRevientParMissionNMoins2()
        {
            if (_dateDebutExerciceCabinetN == default(DateTime))
                CalculerExercicesCabinet();
            // Index 2 selects N-2.
            BRIDATOObjetIndicateur objIndicateur = new BRIDATOObjetIndicateur(BRIDATOEnumIndicateur.RentabiliteCoutRevientNMoins2)
            {
                Representation = RecupererRepresentationRepartitionCoutRevientParMission(2)
            };
            if (objIndicateur.Representation != null)
                objIndicateur.Representation.Libelle = objIndicateur.Libelle;
            return objIndicateur;
        }

        /// <summary>
        /// A partir de l'objet dictionnaire contenant les Couts de revient par missions pour les exercices en cours, n-1 et n-2, 
        /// retourne la représentationdu cout de revient par mission pour l'année souhaitée
        /// </summary>
        /// <param name="n">0 pour exercice en cours, 1 pour n-1, 2 pour n-2</param>
        private BRIDATOObjetIndicateurRepresentation RecupererRepresentationRepartitionCoutRevientParMission(int n)
        {
            // Cost per mission comes from the time table. It is fetched once for the three
            // exercises and shared with the margin representation.
            if (_coutRevientParMission == null)
                _coutRevientParMission = new BRIDATOTableTemps(cnx).RecupererCoutDeRevientParMissionNNmoins1Nmoins2(_Adresses.Keys.ToArray(), _dateDebutExerciceCabinetN, _dateFinExerciceCabinetN, _dateDebutExerciceCabinetNMoins1, _dateFinExerciceCabinetNMoins1, _dateDebutExerciceCabinetNMoins2, _dateFinExerciceCabinetNMoins2);
            // Same projection as for revenue: mission name to cost for exercise n.
            return RecupererRepresentationRepartitionPrixParMission(_coutRevientParMission.ToDictionary(T => T.Key, T => T.Value[n]));
        }

        /// <summary>
        /// Retourne l'indicateur de la répartition de la marge brute par mission pour l'exercice en cours
        /// </summary>
        public BRIDATOObjetIndicateur RecupererIndicateurRepartitionMargeBruteParMissionN()
        {
            // The margin needs both revenue and cost, and both queries take the exercise dates, so
            // they are computed first if missing.
            if (_dateDebutExerciceCabinetN == default(DateTime))
                CalculerExercicesCabinet();
            // Index 0 selects the current exercise for both revenue and cost.
            BRIDATOObjetIndicateur objIndicateur = new BRIDATOObjetIndicateur(BRIDATOEnumIndicateur.RentabiliteMargeBruteN)
            {
                Representation = RecupererRepresentationRepartitionMargeBruteParMission(0)
            };
            if (objIndicateur.Representation != null)
                objIndicateur.Representation.Libelle = objIndicateur.Libelle;
            return objIndicateur;
        }
        /// <summary>
        /// Retourne l'indicateur de la répartition de la marge brute par mission pour l'exercice n-1
        /// </summary>
        public BRIDATOObjetIndicateur RecupererIndicateurRepartitionMargeBruteParMissionNMoins1()
        {
            if (_dateDebutExerciceCabinetN == default(DateTime))
                CalculerExercicesCabinet();
            // Index 1 selects N-1 for both revenue and cost.
            BRIDATOObjetIndicateur objIndicateur = new BRIDATOObjetIndicateur(BRIDATOEnumIndicateur.RentabiliteMargeBruteNMoins1)
            {
                Representation = RecupererRepresentationRepartitionMargeBruteParMission(1)
            };
            if (objIndicateur.Representation != null)
                objIndicateur.Representation.Libelle = objIndicateur.Libelle;
            return objIndicateur;
        }
        /// <summary>
        /// Retourne l'indicateur de la répartition de la marge brute par mission pour l'exercice n-2
        /// </summary>
        public BRIDATOObjetIndicateur RecupererIndicateurRepartitionMargeBruteParMissionNMoins2()
        {
            if (_dateDebutExerciceCabinetN == default(DateTime))
                CalculerExercicesCabinet();
            // Index 2 selects N-2 for both revenue and cost.
            BRIDATOObjetIndicateur objIndicateur = new BRIDATOObjetIndicateur(BRIDATOEnumIndicateur.RentabiliteMargeBruteNMoins2)
            {
                Representation = RecupererRepresentationRepartitionMargeBruteParMission(2)
            };
            if (objIndicateur.Representation != null)
                objIndicateur.Representation.Libelle = objIndicateur.Libelle;
            return objIndicateur;
        }
        /// <summary>
        /// Retourne la representation pour la marge brute
        /// </summary>
        /// <param name="n">0 pour exercice en cours, 1 pour n-1, 2 pour n-2</param>
        private BRIDATOObjetIndicateurRepresentation RecupererRepresentationRepartitionMargeBruteParMission(int n)
        {
            // Both stored dictionaries are filled here if missing, so the margin can be requested
            // before any revenue or cost indicator.
            if (_coutRevientParMission == null)
                _coutRevientParMission = new BRIDATOTableTemps(cnx).RecupererCoutDeRevientParMissionNNmoins1Nmoins2(_Adresses.Keys.ToArray(), _dateDebutExerciceCabinetN, _dateFinExerciceCabinetN, _dateDebutExerciceCabinetNMoins1, _dateFinExerciceCabinetNMoins1, _dateDebutExerciceCabinetNMoins2, _dateFinExerciceCabinetNMoins2);
            if (_chiffreAffaireParMission == null)
                _chiffreAffaireParMission = new BRIDATOTableFacture(cnx).RecupererChiffreAffaireParMissionNNmoins1Nmoins2(_Adresses.Keys.ToArray(), _dateDebutExerciceCabinetN, _dateFinExerciceCabinetN, _dateDebutExerciceCabinetNMoins1, _dateFinExerciceCabinetNMoins1, _dateDebutExerciceCabinetNMoins2, _dateFinExerciceCabinetNMoins2);
            // Margin per mission is revenue minus cost for exercise n, e.g. 1000 revenue and 600
            // cost give 400. A mission with revenue but no cost keeps its full revenue. A mission
            // with cost but no revenue is left out, because only revenue keys are walked.
            Dictionary<string, decimal> margeBruteParMission = _chiffreAffaireParMission.Select(T => (T.Key, T.Value[n] - (_coutRevientParMission.ContainsKey(T.Key) ? _coutRevientParMission[T.Key][n] : decimal.Zero) )).ToDictionary(T=>T.Item1,T=>T.Item2);
            return RecupererRepresentationRepartitionPrixParMission(margeBruteParMission);
        }

        /// <summary>
        /// Pour un dico donné On calcule pour chaque mission le poourcentage et on retourne une représentation du prix par mission
        /// </summary>
        /// <param name="prixParMission">montant par mission</param>
        private BRIDATOObjetIndicateurRepresentation RecupererRepresentationRepartitionPrixParMission(Dictionary<string, decimal> prixParMission)
        {
            
            // The total of the amounts, whether revenue, cost or margin, is the pie's denominator.
            decimal totalDesCoutsDeRevient = prixParMission.Sum(T => T.Value);
            // A total of zero or less returns null, so callers skip the chart. Individual negative
            // amounts, such as a loss-making mission's margin, still become slices when the total
            // is positive, with a negative percentage.
            if (totalDesCoutsDeRevient > decimal.Zero)
            {
                BRIDATOObjetCamembert objCamembert = new BRIDATOObjetCamembert
                {
                    Unite = BRIDATOEnumUnite.Monetaire,
                    Categories = new List<BRIDATOObjetCamembertCategorie>(),
                    Legende = true
                };
                // Every mission in the dictionary becomes one slice, including those with a zero
                // amount.
                foreach (string nomMission in prixParMission.Keys)
                {
                    // Example: amounts of 300 and 100 give a total of 400, so the slices get 75
                    // and 25 percent.
                    BRIDATOObjetCamembertCategorie categorie = new BRIDATOObjetCamembertCategorie
                    {
                        Libelle = nomMission,
                        Valeur = prixParMission[nomMission],
                        Pourcentage = prixParMission[nomMission] / totalDesCoutsDeRevient * 100
                    };
                    objCamembert.Categories.Add(categorie);
                }
                return objCamembert;
            }
            return null;
        }
        #endregion
        /// <summary>
        /// calcul les dates de début et de fin d'exercice du cabinet en cours et en calcul les exercices n-1 et n-2. 
        /// </summary>
        private void CalculerExercicesCabinet()
        {
            //recuperer les dates de debut et de fin d'exercice du cabinet
            string dateDebutExercice = cnxDia.collabEnCours.oSociete.dDateDebutexo;
            // Start and end of the current exercise are read as strings from the current
            // collaborator's company record.
            string dateFinExercice = cnxDia.collabEnCours.oSociete.dDateFinexo;
            // If either string is empty, both dates fall back to the current calendar year, from
            // the first of January to the thirty-first of December.
            if (dateDebutExercice == "" || dateFinExercice == "")  //si on ne les a pas on prend le debut et la fin de l'année en cours
            {
                _dateDebutExerciceCabinetN = new DateTime(DateTime.Now.Year, 1, 1);
                _dateFinExerciceCabinetN = new DateTime(DateTime.Now.Year, 12, 31);
            }
            else
            {
                // Otherwise both strings are parsed with the SQLDATE format.
                _dateDebutExerciceCabinetN = BRIDATODate.DateChaineVersDateTime(dateDebutExercice, BRIDATODate.Format.SQLDATE);
                _dateFinExerciceCabinetN = BRIDATODate.DateChaineVersDateTime(dateFinExercice, BRIDATODate.Format.SQLDATE);
            }
            // N-1 and N-2 derive from the N start only, twelve and twenty-four months back. So
            // they are twelve months long whatever the N end date. For an N starting on day 1 of a
            // month, N-1 starts on that day a year earlier and ends on the last day of the
            // previous month.
            _dateDebutExerciceCabinetNMoins1 = _dateDebutExerciceCabinetN.AddMonths(-12);
            _dateFinExerciceCabinetNMoins1 = _dateDebutExerciceCabinetN.AddDays(-1);
            //on fait de meme pour n-2
            _dateDebutExerciceCabinetNMoins2 = _dateDebutExerciceCabinetN.AddMonths(-24);
            // N-2 ends the day before N-1 starts, so the three exercises follow each other without
            // gap or overlap.
            _dateFinExerciceCabinetNMoins2 = _dateDebutExerciceCabinetN.AddMonths(-12).AddDays(-1);
        }
    }
}
