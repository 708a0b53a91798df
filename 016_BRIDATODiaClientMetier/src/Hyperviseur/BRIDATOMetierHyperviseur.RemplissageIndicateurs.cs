/*
 * Builds dashboard indicators for the set of dossiers whose ids are the keys of _Adresses, reading
 * data through table helpers opened on cnx. Each indicator runs one query with those ids and then
 * shapes the result in one of several ways. Per-dossier counts become a per-address list with a
 * warning or valid state plus a total counter. Category counts become a pie chart of whole-number
 * percentages. Boolean flags become a progress percentage, and text values are attached per
 * address. DateMajDossiers is read to tell apart dossiers that have no data.
 */
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Metier.Hyperviseur.Enum;
using BRIDATO.DiaClient.Metier.Hyperviseur.Objet;
using BRIDATO.DiaClient.Metier.Hyperviseur.Objet.Representation.Avancement;
using BRIDATO.DiaClient.Metier.Hyperviseur.Objet.Representation.Camembert;
using BRIDATO.DiaClient.Metier.Hyperviseur.Superviseur.Enum;
using BRIDATO.Util;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BRIDATO.DiaClient.Metier.Hyperviseur
{
    public partial class BRIDATOMetierHyperviseur:BRIDATOMetierDia
    {
        #region Méthodes Privées de Remplissage des Indicateurs
        /// <summary>
        /// Builds a counter indicator from per-dossier counts for the given code. The label is a
        /// format string whose {0} receives a plural suffix. For example, counts {10: 2, 11: 1}
        /// give Valeur 3 and the suffix "s".
        /// </summary>
        private BRIDATOObjetIndicateur CreerIndicateurAlerteComptable(BRIDATOEnumIndicateur Enum, string libelleIndicateurAdresse, string code, string icone)
        {
            // Only dossiers returned by the query are keys here; the per-address builder treats a
            // missing key as a dossier without a count rather than as zero.
            Dictionary<long, int> dossiers = new BRIDATOTableAvcproductionadr(cnx).RecupererNombreAlerteParDossier(_Adresses.Keys.ToArray(), code);
            return new BRIDATOObjetIndicateur(Enum)
            {
                IndicateursAdresses = CreerIndicateurAdresseAlerteComptable(dossiers, libelleIndicateurAdresse),
                Representation = new BRIDATOObjetCompteur()
                {
                    Type = BRIDATOEnumIndicateurRepresentation.Compteur,
                    Libelle = string.Format(libelleIndicateurAdresse, (dossiers.Sum(x => x.Value) > 1 ? "s" : string.Empty)),
                    Valeur = dossiers.Sum(x => x.Value),
                    Icone = icone
                }
            };
        }

        /// <summary>
        /// Walks every address in _Adresses and emits at most one entry each. A dossier with a
        /// count above seuilAlerte becomes a warning carrying its count. A dossier with a count at
        /// or below the threshold is skipped entirely. A dossier absent from the counts is marked
        /// valid, with a status depending on DateMajDossiers.
        /// </summary>
        private List<BRIDATOObjetIndicateurAdresse> CreerIndicateurAdresseAlerteComptable(Dictionary<long, int> dossiers, string libelleIndicateurAdresse, int seuilAlerte=0)
        {
            List<BRIDATOObjetIndicateurAdresse> res = new List<BRIDATOObjetIndicateurAdresse>();
            foreach (var adresse in _Adresses)
            {
                if (dossiers.ContainsKey(adresse.Key))
                {
                    // With the default threshold of 0, a dossier returned with a count of 0 yields
                    // no entry at all, so it does not appear as valid either.
                    if (dossiers[adresse.Key] > seuilAlerte)
                    {
                        BRIDATOObjetIndicateurAdresse indicateurAdresse = new BRIDATOObjetIndicateurAdresse();
                        indicateurAdresse.IdAdresse = adresse.Key;
                        indicateurAdresse.Etat = BRIDATOEnumIndicateurAlerte.Avertissement;
                        indicateurAdresse.Valeur = dossiers[adresse.Key];
                        // The label is the count, a space, then the format filled with the plural
                        // suffix. For Valeur 3 that is "3 " followed by the format with "s"; for
                        // Valeur 1 the format gets an empty string.
                        indicateurAdresse.Libelle = new List<string>() { $"{indicateurAdresse.Valeur} " + string.Format(libelleIndicateurAdresse, (indicateurAdresse.Valeur > 1 ? "s" : string.Empty)) };
                        res.Add(indicateurAdresse);
                    }
                }
                else
                {
                    BRIDATOObjetIndicateurAdresse indicateurAdresse = new BRIDATOObjetIndicateurAdresse();
                    indicateurAdresse.IdAdresse = adresse.Key;
                    indicateurAdresse.Etat = BRIDATOEnumIndicateurAlerte.Valide;
                    // A dossier present in DateMajDossiers but without a count is reported as not
                    // applicable, and one missing from both is reported as not computable. The
                    // label appends the lower-cased description of that status.
                    if (DateMajDossiers.ContainsKey(adresse.Key))
                    {
                        indicateurAdresse.Statut = BRIDATOEnumIndicateurStatut.NonApplicable;
                        indicateurAdresse.Libelle = new List<string>() { string.Format(libelleIndicateurAdresse, string.Empty) + " " + BRIDATOChaine.getEnumDescription(BRIDATOEnumIndicateurStatut.NonApplicable).ToLower() };
                    }
                    else
                    {
                        indicateurAdresse.Statut = BRIDATOEnumIndicateurStatut.NonCalculable;
                        indicateurAdresse.Libelle = new List<string>() { string.Format(libelleIndicateurAdresse, string.Empty) + " " + BRIDATOChaine.getEnumDescription(BRIDATOEnumIndicateurStatut.NonCalculable).ToLower() };
                    }
                    res.Add(indicateurAdresse);
                }
            }
            return res;
        }

        /// <summary>
        /// Same scheme as the single-count builder, but each dossier maps to a list whose first two
        /// values are read. Index 0 and index 1 are summed for both the threshold test and Valeur,
        /// and each gets its own label line. For example, [2, 0] gives Valeur 2 with labels "2 "
        /// plus the first format with "s" and "0 " plus the second format with no suffix.
        /// </summary>
        private List<BRIDATOObjetIndicateurAdresse> CreerIndicateurAdresseAlerteComptableRevisionSupervision(Dictionary<long, List<int>> dossiers, string libelleIndicateur1, string libelleIndicateur2, int seuilAlerte = 0)
        {
            List<BRIDATOObjetIndicateurAdresse> res = new List<BRIDATOObjetIndicateurAdresse>();
            foreach (var adresse in _Adresses)
            {
                if (dossiers.ContainsKey(adresse.Key))
                {
                    // Each list must hold at least two elements, otherwise the indexer throws
                    // ArgumentOutOfRangeException.
                    if (dossiers[adresse.Key][0]+ dossiers[adresse.Key][1] > seuilAlerte)
                    {
                        BRIDATOObjetIndicateurAdresse indicateurAdresse = new BRIDATOObjetIndicateurAdresse();
                        indicateurAdresse.IdAdresse = adresse.Key;
                        indicateurAdresse.Etat = BRIDATOEnumIndicateurAlerte.Avertissement;
                        indicateurAdresse.Valeur = dossiers[adresse.Key][0] + dossiers[adresse.Key][1];
                        indicateurAdresse.Libelle = new List<string>() { $"{dossiers[adresse.Key][0]} " + string.Format(libelleIndicateur1, (dossiers[adresse.Key][0] > 1 ? "s" : string.Empty)),
                                                                         $"{dossiers[adresse.Key][1]} " + string.Format(libelleIndicateur2, (dossiers[adresse.Key][1] > 1 ? "s" : string.Empty)) };
                        res.Add(indicateurAdresse);
                    }
                }
                else
                {
                    BRIDATOObjetIndicateurAdresse indicateurAdresse = new BRIDATOObjetIndicateurAdresse();
                    indicateurAdresse.IdAdresse = adresse.Key;
                    indicateurAdresse.Etat = BRIDATOEnumIndicateurAlerte.Valide;
                    if (DateMajDossiers.ContainsKey(adresse.Key))
                    {
                        indicateurAdresse.Statut = BRIDATOEnumIndicateurStatut.NonApplicable;
                        // Dossiers without counts get a single label line, built only from the
                        // first format.
                        indicateurAdresse.Libelle = new List<string>() { string.Format(libelleIndicateur1, string.Empty) + " " + BRIDATOChaine.getEnumDescription(BRIDATOEnumIndicateurStatut.NonApplicable).ToLower() };
                    }
                    else
                    {
                        indicateurAdresse.Statut = BRIDATOEnumIndicateurStatut.NonCalculable;
                        indicateurAdresse.Libelle = new List<string>() { string.Format(libelleIndicateur1, string.Empty) + " " + BRIDATOChaine.getEnumDescription(BRIDATOEnumIndicateurStatut.NonCalculable).ToLower() };
                    }
                    res.Add(indicateurAdresse);
                }
            }
            return res;
        }

        /// <summary>
        /// Turns category counts into whole-number percentages of their sum. Integer division
        /// truncates, so the slices need not add up to 100: counts 1, 1, 1 give 33 each, 99 in
        /// total. An empty dictionary yields an empty category list. If the counts are non-empty
        /// but sum to zero, the division throws DivideByZeroException.
        /// </summary>
        private BRIDATOObjetCamembert CreerCamembertRepartition(Dictionary<string, int> dossiers, bool afficherLegende, string libelle)
        {
            List<BRIDATOObjetCamembertCategorie> listeCategories = new List<BRIDATOObjetCamembertCategorie>();
            int total = dossiers.Sum(x => x.Value);
            foreach (var dico in dossiers)
            {
                BRIDATOObjetCamembertCategorie categorie = new BRIDATOObjetCamembertCategorie();
                categorie.Libelle = dico.Key;
                // Multiplying before dividing keeps the result meaningful: 100 * 2 / 3 gives 66,
                // whereas 2 / 3 * 100 would give 0.
                categorie.Valeur = (100 * dico.Value / total);
                listeCategories.Add(categorie);
            }
            return new BRIDATOObjetCamembert() { Unite = Enum.BRIDATOEnumUnite.Pourcentage, Categories = listeCategories, Libelle = libelle, Legende = afficherLegende};
        }

        #endregion

        #region Indicateurs de Alerte Comptable, Révision et Supervision - c'est à dire en Répartition 


        /// <summary>
        /// Passes the indicator kind, the count code and the display label unchanged to the shared
        /// repartition builder.
        /// </summary>
        private BRIDATOObjetIndicateur RecupererIndicateurQuestionsGuidesDeRevisionRepartition()
		{
            return CreerIndicateurAlerteComptableRepartition(BRIDATOEnumIndicateur.QuestionsGuidesDeRevisionRep, "NB_GRQS_TRAIT", "avancement - questions du guides de révision");
        }

        private BRIDATOObjetIndicateur RecupererIndicateurPointsEnSuspensRepartition()
        {
            return CreerIndicateurAlerteComptableRepartition(BRIDATOEnumIndicateur.PointsEnSuspensRep, "NB_COMPTE_SUSP", "avancement - points en suspens");
        }


        /// <summary>
        /// The query returns counts keyed by group label, which are drawn as a pie chart with its
        /// legend shown.
        /// </summary>
        private BRIDATOObjetIndicateur RecupererIndicateurRepartitionParNbDossiersFillesMeres()
        {
            Dictionary<string, int> dossiers = new BRIDATOTableAdresse(cnx).RecupererRepartitionDossiersParMereFille(_Adresses.Keys.ToArray());
            return new BRIDATOObjetIndicateur(BRIDATOEnumIndicateur.RepartitionParNbDossiersFillesMeres)
            {
                Representation = CreerCamembertRepartition(dossiers, true, "par groupe")
            };
        }


        #endregion

        #region Indicateurs de Configuration du Dossier

        private BRIDATOObjetIndicateur RecupererIndicateurRepartitionParRegimeFiscale()
		{
			// The category array and the SQL expression built from the two regime columns are
			// handed to the shared repartition builder together with the label.
			string[] listeCategories = { "AGR RS", "AGR RN", "ASS RS", "AES RN", "AES RS", "BIC RN", "BIC RS", "BNA", "BC", "CE RS", "CE RN", "SCI", "SCM RS", "SCM RN", "NOT" };
			return CreerIndicateurRepartition(BRIDATOEnumIndicateur.RepartitionParRegimeFiscale, "CONCAT(ADR_TYP_REG, ' ', ADR_REG_FISCAL)", listeCategories, "par régime fiscal");

		}

		private BRIDATOObjetIndicateur RecupererIndicateurRepartitionParTypeDimposition()
        {
            string[] listeCategories = { "IS", "IR" };
            return CreerIndicateurRepartition(BRIDATOEnumIndicateur.RepartitionParTypeImposition, "ADR_IMPOSITION", listeCategories, "par régime d'imposition");
        }


        private BRIDATOObjetIndicateur RecupererIndicateurRepartitionParRegimeDeTva()
        {
            string[] listeCategories = { "EM", "ET", "RM", "RT", "EO", "ES", "RS", "AM", "ST", "AST", "AET", "NI" };
            return CreerIndicateurRepartition(BRIDATOEnumIndicateur.RepartitionParRegimeTva, "ADR_TVA_REG", listeCategories, "par régime de TVA");
        }


        /// <summary>
        /// The query splits dossiers on the ADR_TENUE column, and the two strings name the
        /// resulting pie categories.
        /// </summary>
        private BRIDATOObjetIndicateur RecupererIndicateurRepartitionParDossierEnTenue()
		{
            Dictionary<string, int> dossiers = new BRIDATOTableAdresse(cnx).RecupererRepartitionDossiersParBooleen(_Adresses.Keys.ToArray(), "ADR_TENUE", "Dossier en Tenue","Dossier en Révision");
            return new BRIDATOObjetIndicateur(BRIDATOEnumIndicateur.RepartitionParDossierEnTenue)
            {
                Representation = CreerCamembertRepartition(dossiers,true, "Tenue / Révision")
            };
        }

		private BRIDATOObjetIndicateur RecupererIndicateurRepartitionParDossierEnDepenseRecette()
		{
			Dictionary<string, int> dossiers = new BRIDATOTableAdresse(cnx).RecupererRepartitionDossiersParBooleen(_Adresses.Keys.ToArray(), "ADR_TRESORERIE", "Comptabilité de Trésorerie", "Comptabilité d'Engagement");
			return new BRIDATOObjetIndicateur(BRIDATOEnumIndicateur.RepartitionParDossierEnDepenseRecette)
			{
				Representation = CreerCamembertRepartition(dossiers, true, "Trésorerie / Engagement")
			};
		}

	
        /// <summary>
        /// Closing dates come back as string keys with counts; the legend is hidden for this chart.
        /// </summary>
        private BRIDATOObjetIndicateur RecupererIndicateurRepartitionParMoisDeCloture()
        {
            Dictionary<string, int> dossiers = new BRIDATOTableAvcproductionadr(cnx).RecupererDateClotureParDossier(_Adresses.Keys.ToArray());
            return new BRIDATOObjetIndicateur(BRIDATOEnumIndicateur.RepartitionParMoisDeCloture)
            {
                Representation = CreerCamembertRepartition(dossiers, false, "par mois de clôture")
            };
        }


        /// <summary>
        /// Reuses the per-dossier count query with the code "CLE_CA", so each dossier maps to an
        /// int. That int is compared against 10,000,000 to build two buckets.
        /// </summary>
        private BRIDATOObjetIndicateur RecupererIndicateurRepartitionParTrancheCaIs()
        {
			Dictionary<long, int> dossiers = new BRIDATOTableAvcproductionadr(cnx).RecupererNombreAlerteParDossier(_Adresses.Keys.ToArray(), "CLE_CA");
			int inf10M = 0;
			int sup10M = 0;
			foreach (KeyValuePair<long, int> dic in dossiers)
			{
				// The else-if test always holds when reached, so every dossier falls into exactly
				// one of the two buckets.
				if (dic.Value < 10000000)
				{
					inf10M++;
				}
				else if (dic.Value >= 10000000)
				{
					sup10M++;
				}

			}
			List<BRIDATOObjetCamembertCategorie> listeCategories = new List<BRIDATOObjetCamembertCategorie>();
			BRIDATOObjetCamembertCategorie categorie1 = new BRIDATOObjetCamembertCategorie();
			int valeur1 = 0;
			if (inf10M != 0)
			{
				// The percentage is taken over the number of dossiers returned. Because the
				// division runs only for a non-zero bucket, an empty result leaves both values at
				// 0 without dividing by zero. For example, 3 below and 1 above give 75 and 25.
				valeur1 = inf10M * 100 / dossiers.Count();
			}
			categorie1.Libelle = "- 10 000 000";
			categorie1.Valeur = valeur1;
			listeCategories.Add(categorie1);
			BRIDATOObjetCamembertCategorie categorie2 = new BRIDATOObjetCamembertCategorie();
			int valeur2 = 0;
			if (sup10M != 0)
			{
				valeur2 = sup10M * 100 / dossiers.Count();
			}
			categorie2.Libelle = "+ 10 000 000";
			categorie2.Valeur = valeur2;
			listeCategories.Add(categorie2);

			return new BRIDATOObjetIndicateur(BRIDATOEnumIndicateur.RepartitionParTrancheDeCaIsTauxReduit)
            {
                Representation = new BRIDATOObjetCamembert() { Unite = Enum.BRIDATOEnumUnite.Pourcentage, Categories = listeCategories, Libelle = "par tranche de chiffre d'affaires : IS", Legende = true }
            };


        }


        /// <summary>
        /// Sorts dossier values into three buckets: at most 152,500, strictly between 152,500 and
        /// 500,000, and 500,000 or more. The percentages are computed as in the two-bucket version.
        /// </summary>
        private BRIDATOObjetIndicateur RecupererIndicateurRepartitionParTrancheCaCvae()
        {
			Dictionary<long, int> dossiers = new BRIDATOTableAvcproductionadr(cnx).RecupererNombreAlerteParDossier(_Adresses.Keys.ToArray(), "CLE_CA");
			int inf153 = 0;
			int entre153et500 = 0;
			int sup500 = 0;
			foreach (KeyValuePair<long, int> dic in dossiers)
			{
				// The boundaries are chosen so that every value matches exactly one branch, with
				// the final else catching 500,000 and above.
				if (dic.Value <= 152500)
				{
					inf153++;
				}
				else if (dic.Value > 152500 && dic.Value < 500000)
				{
					entre153et500++;
				}
				else
				{
					sup500++;
				}

			}
			List<BRIDATOObjetCamembertCategorie> listeCategories = new List<BRIDATOObjetCamembertCategorie>();
			BRIDATOObjetCamembertCategorie categorie1 = new BRIDATOObjetCamembertCategorie();
			int valeur1 = 0;
			if (inf153 != 0)
			{
				// Truncating integer division applies here as well: one dossier in each bucket
				// gives 33, 33 and 33.
				valeur1 = inf153 * 100 / dossiers.Count();
			}
			categorie1.Libelle = "- 152 000";
			categorie1.Valeur = valeur1;
			listeCategories.Add(categorie1);
			BRIDATOObjetCamembertCategorie categorie2 = new BRIDATOObjetCamembertCategorie();
			int valeur2 = 0;
			if (entre153et500 != 0)
			{
				valeur2 = entre153et500 * 100 / dossiers.Count();
			}
			categorie2.Libelle = "entre 152 500 et 500 000";
			categorie2.Valeur = valeur2;
			listeCategories.Add(categorie2);
			BRIDATOObjetCamembertCategorie categorie3 = new BRIDATOObjetCamembertCategorie();
			int valeur3 = 0;
			if (sup500 != 0)
			{
				valeur3 = sup500 * 100 / dossiers.Count();
			}
			categorie3.Libelle = "+ 500 000";
			categorie3.Valeur = valeur3;
			listeCategories.Add(categorie3);

			return new BRIDATOObjetIndicateur(BRIDATOEnumIndicateur.RepartitionParTrancheDeCaCVAE)
            {
                Representation = new BRIDATOObjetCamembert() { Unite = Enum.BRIDATOEnumUnite.Pourcentage, Categories = listeCategories, Libelle = "par tranche de chiffre d'affaires : CVAE", Legende = true }
            };
        }

        #endregion

        #region Indicateurs de Données Acquises

        /// <summary>
        /// Each acquisition indicator differs only in its kind and in the count code passed to the
        /// shared acquisition builder.
        /// </summary>
        private BRIDATOObjetIndicateur RecupererIndicateurRepartitionAcquisitionJournaux()
		{
			return CreerIndicateurRepartitionAcquisition(BRIDATOEnumIndicateur.SaisiesJournaux, "NBECRJNX");
		}

		private BRIDATOObjetIndicateur RecupererIndicateurRepartitionAcquisitionAVAC()
		{
			return CreerIndicateurRepartitionAcquisition(BRIDATOEnumIndicateur.SaisiesAVAC, "NBECRROBOT");
		}

		private BRIDATOObjetIndicateur RecupererIndicateurRepartitionAcquisitionIntegrationsBancaires()
		{
			return CreerIndicateurRepartitionAcquisition(BRIDATOEnumIndicateur.IntegrationsBancaires, "NBECRBQE");
		}


		private BRIDATOObjetIndicateur RecupererIndicateurRepartitionAcquisitionISuite()
		{
			return CreerIndicateurRepartitionAcquisition(BRIDATOEnumIndicateur.SaisiesISuite, "NBECRISUITE");
		}


		private BRIDATOObjetIndicateur RecupererIndicateurRepartitionAcquisitionPaniere()
		{
			return CreerIndicateurRepartitionAcquisition(BRIDATOEnumIndicateur.SaisiesPaniere, "NBECRACDFACT");
		}

		private BRIDATOObjetIndicateur RecupererIndicateurRepartitionAcquisitionMEG()
		{
			return CreerIndicateurRepartitionAcquisition(BRIDATOEnumIndicateur.ImportsMEG, "NBECRMEG");
		}

		private BRIDATOObjetIndicateur RecupererIndicateurRepartitionAcquisitionDiaClient()
		{
			return CreerIndicateurRepartitionAcquisition(BRIDATOEnumIndicateur.ImportsDiaClient, "NBECRDIA");
		}

		private BRIDATOObjetIndicateur RecupererIndicateurRepartitionAcquisitionImportees()
		{
			return CreerIndicateurRepartitionAcquisition(BRIDATOEnumIndicateur.ImportsAutres, "NBECRIMP");
		}

        #endregion

        #region Indicateurs de Avancement du Dossier

        /// <summary>
        /// Builds a progress indicator from a per-dossier boolean flag. Each dossier gets Valeur 1
        /// when the flag is set and 0 otherwise, and the overall percentage is the share of flagged
        /// dossiers.
        /// </summary>
        private BRIDATOObjetIndicateur RecupererIndicateurAvancementDossierAvacActif()
        {
			Dictionary<long, bool> modeAVAC = new BRIDATOTableAdresse(cnx).RecupererDossierAvac(_Adresses.Keys.ToArray());
			BRIDATOObjetIndicateur indicateur = new BRIDATOObjetIndicateur(BRIDATOEnumIndicateur.Robotisation);
			// The count is held as a decimal, so the later division is not integer division: 1
			// flagged out of 3 gives about 33.33 rather than 0.
			decimal compteurAVAC = modeAVAC.Where(x => x.Value == true).Count();
			List<BRIDATOObjetIndicateurAdresse> listeIndicateurAdresse = new List<BRIDATOObjetIndicateurAdresse>();
			// Only dossiers returned by the query get an entry, so addresses missing from modeAVAC
			// are absent from the list.
			foreach (KeyValuePair<long, bool> dicAvac in modeAVAC)
			{
				BRIDATOObjetIndicateurAdresse indicateurAdresse = new BRIDATOObjetIndicateurAdresse();
				indicateurAdresse.IdAdresse = dicAvac.Key;
				indicateurAdresse.Valeur = dicAvac.Value != false ? 1 : 0;
				listeIndicateurAdresse.Add(indicateurAdresse);
			}

			indicateur.IndicateursAdresses = listeIndicateurAdresse;


			indicateur.Representation = new BRIDATOObjetAvancement()
			{
				Libelle = "des dossiers activés",
				Pourcentage = modeAVAC.Count() == 0 ? 0 : (decimal)compteurAVAC / modeAVAC.Count() * 100
			};

			return indicateur;
        }

        #endregion

        /// <summary>
        /// Attaches one text value per dossier returned by the query, stored in ValeurTexte. Unlike
        /// the other indicators, no Representation is set, and addresses missing from the result
        /// get no entry.
        /// </summary>
        private BRIDATOObjetIndicateur RecupererIndicateurDateClotureDossiers()
        {
			Dictionary<long, string> dossiers = new BRIDATOTableAvcproductionadr(cnx).RecupererDateNClotureDossiers(_Adresses.Keys.ToArray());
			BRIDATOObjetIndicateur indicateur = new BRIDATOObjetIndicateur(BRIDATOEnumIndicateur.Exercice);
			List<BRIDATOObjetIndicateurAdresse> listeIndicateurAdresse = new List<BRIDATOObjetIndicateurAdresse>();
			foreach (KeyValuePair<long, string> dic in dossiers)
			{
				BRIDATOObjetIndicateurAdresse indicateurAdresse = new BRIDATOObjetIndicateurAdresse();
				indicateurAdresse.IdAdresse = dic.Key;
				indicateurAdresse.ValeurTexte = dic.Value;
				listeIndicateurAdresse.Add(indicateurAdresse);
			}

			indicateur.IndicateursAdresses = listeIndicateurAdresse;

			return indicateur;
        }
	}
}
