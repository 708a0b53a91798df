/*
 * Builds the accounting part of the supervisor dashboard from the dossiers held in _Adresses.
 * RecupererIndicateursComptabilite picks the indicators whose attribute matches the requested
 * filter, and for the fiscal and deposit indicators also requires their threshold setting to be
 * active. The alert path then sorts each dossier into one severity bucket, while the graphic path
 * merges indicator representations into charts. The remaining public methods store or read
 * per-collaborator display order and the JSON threshold settings through cnxDia.parametresWeb.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Data;
using System.Net.Sockets;
using System.Net.Http;
using Ical.Net;
using Ical.Net.Serialization;
using Ionic.Zip;
using TALRAVEX;
using MySqlConnector;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using BRIDATO.Exception;
using BRIDATO.Util;
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Metier;
using BRIDATO.DiaClient.Metier.Objet;
using BRIDATO.DiaClient.Metier.Objet.Vision;
using BRIDATO.DiaClient.Gestion.Objet.ParamMessagerie;
using BRIDATO.DiaClient.Gestion.Objet.synchroServices;
using static BRIDATO.DiaClient.Gestion.BRIDATODeclarationTVARecapOrigine;
using BRIDATO.DiaClient.Metier.Hyperviseur.Objet.Community;
using BRIDATO.DiaClient.Metier.Hyperviseur.Enum;
using BRIDATO.DiaClient.Metier.Hyperviseur.Objet;
using BRIDATO.DiaClient.Metier.Hyperviseur.Objet.Filtre;
using BRIDATO.DiaClient.Metier.Hyperviseur.Objet.Seuil;
using BRIDATO.DiaClient.Metier.Hyperviseur.Objet.Seuil.Enum;
using BRIDATO.DiaClient.Metier.Hyperviseur.Attribut;
using BRIDATO.DiaClient.Metier.Hyperviseur.Superviseur.Attribut;
using BRIDATO.DiaClient.Metier.Hyperviseur.Objet.Representation.Avancement;
using BRIDATO.DiaClient.Metier.Hyperviseur.Objet.Representation.KeyIndicator;
using BRIDATO.DiaClient.Metier.Hyperviseur.Objet.Representation.Camembert;
using BRIDATO.DiaClient.Metier.Hyperviseur.Objet.Representation.BarreVerticale;
using BRIDATO.DiaClient.Metier.Hyperviseur.Superviseur.Enum;
using BRIDATO.DiaClient.Metier.Hyperviseur.Utilitaire.Extension;
using BRIDATO.PaieExpert.Gestion;
using BRIDATO.IPaie.Gestion;

#pragma warning disable 108

namespace BRIDATO.DiaClient.Metier.Hyperviseur
{
	public partial class BRIDATOMetierHyperviseur : BRIDATOMetierDia
	{
		#region METHODES PUBLIQUES

		/// <summary>
		/// Returns all three buckets (Critique, Avertissement, Valide), even when some are empty,
		/// and places each dossier of _Adresses in exactly one of them by its worst indicator
		/// state.
		/// </summary>
		private Dictionary<BRIDATOEnumIndicateurAlerte, List<BRIDATOObjetAdresseSuperviseur>> RecupererPortefeuilleIndicateursAlertesSuperviseur(List<BRIDATOObjetIndicateur> indicateurs)
		{
			// The three keys are created up front so that the Add calls below never hit a missing
			// key.
			var retour = new Dictionary<BRIDATOEnumIndicateurAlerte, List<BRIDATOObjetAdresseSuperviseur>>()
			{
				{ BRIDATOEnumIndicateurAlerte.Critique, new List<BRIDATOObjetAdresseSuperviseur>() },
				{ BRIDATOEnumIndicateurAlerte.Avertissement, new List<BRIDATOObjetAdresseSuperviseur>() },
				{ BRIDATOEnumIndicateurAlerte.Valide, new List<BRIDATOObjetAdresseSuperviseur>() }
			};

			// Every dossier is processed, including those reported as sorti, so the bucket totals
			// always add up to the number of entries in _Adresses.
			foreach (BRIDATOEnrAdresse enrDossier in _Adresses.Values)
			{
				// Collects one entry per indicator that reports on this dossier, and copies the
				// indicator's state, status, label and module.
				List<BRIDATOObjetAdresseSuperviseurIndicateur> dossiersIndicateurs = new List<BRIDATOObjetAdresseSuperviseurIndicateur>();

				foreach (var indicateur in indicateurs)
				{
					// Indicators that carry only a representation and no per-dossier list are
					// skipped here, so they never affect the classification.
					if (indicateur.IndicateursAdresses != null)
					{
						// Only the first matching entry is used, so a duplicate entry for the same
						// dossier in one indicator is ignored.
						var indicateurAdresse = indicateur.IndicateursAdresses?.FirstOrDefault(T => T.IdAdresse == enrDossier.idId);

						if (indicateurAdresse != null)
						{
							dossiersIndicateurs.Add(new BRIDATOObjetAdresseSuperviseurIndicateur()
							{
								Indicateur = indicateur.Identifiant,
								Etat = indicateurAdresse.Etat,
								Statut = indicateurAdresse.Statut,
								Libelle = indicateurAdresse.Libelle,
								Module = indicateur.Module,
							});
						}
					}
				}

				// If no indicator matches, Indicateurs stays an empty list rather than null, which
				// keeps the Any checks below safe.
				var dossier = new BRIDATOObjetAdresseSuperviseur
				{
					IdAdresse = enrDossier.idId,
					Code = enrDossier.sCode,
					Libelle = enrDossier.getLibelle(),
					Indicateurs = dossiersIndicateurs,
					Sorti = enrDossier.isSorti(),
				};

				// Exercice is set only when an exercise with a non-empty end date is known for the
				// dossier; otherwise the property keeps its default value.
				if (AdrIdExercices != null)
				{
					// A dossier with no entry in AdrIdExercices yields null here instead of
					// throwing.
					var exercice = AdrIdExercices.ContainsKey(enrDossier.idId) ? AdrIdExercices[enrDossier.idId] : null;

					if (exercice != null && !String.IsNullOrEmpty(exercice.dDateFin))
					{
						// The stored end date is parsed as YYYYMMDD, and the next line shows only
						// its month and four-digit year, separated by a slash.
						var dateExercice = BRIDATODate.DateChaineVersDateTime(exercice.dDateFin, BRIDATODate.Format.YYYYMMDD);
						dossier.Exercice = string.Format("{0:MM/yyyy}", dateExercice);
					}
				}

				// The order of the tests sets severity: one Critique indicator outweighs any
				// number of Avertissement ones. For example, states {Valide, Avertissement,
				// Critique} go to Critique, {Valide, Avertissement} go to Avertissement, and no
				// indicators at all go to Valide.
				if (dossier.Indicateurs.Any(T => T.Etat == BRIDATOEnumIndicateurAlerte.Critique))
				{
					retour[BRIDATOEnumIndicateurAlerte.Critique].Add(dossier);
				}
				else if (dossier.Indicateurs.Any(T => T.Etat == BRIDATOEnumIndicateurAlerte.Avertissement))
				{
					retour[BRIDATOEnumIndicateurAlerte.Avertissement].Add(dossier);
				}
				else
				{
					retour[BRIDATOEnumIndicateurAlerte.Valide].Add(dossier);
				}
			}

			// The dictionary holds the same dossier objects that were built above, so later
			// changes to them show in every consumer.
			return retour;
		}

		/// <summary>
		/// Turns indicators into charts. Indicators that share a positive GroupeVisuel are merged
		/// into one chart, and all others get a chart of their own.
		/// </summary>
		private List<BRIDATOObjetGraphiqueSuperviseur> RecupererPortefeuilleIndicateursGraphiquesSuperviseur(List<BRIDATOObjetIndicateur> indicateurs)
		{
			// Charts keep the order in which their first indicator is met, which is the enum order
			// set by RecupererIndicateursComptabilite.
			var glyphes = new List<BRIDATOObjetGraphiqueSuperviseur>();
			foreach (var indicateur in indicateurs)
			{
				// Indicators without a Representation produce no chart.
				if (indicateur.Representation != null)
				{
					// Worked example: A (group 2), B (group 0), C (group 2) give two charts. The
					// first is [A, C], titled with group 2's enum description. The second is [B],
					// titled with B's Libelle.
					if (indicateur.GroupeVisuel > 0)
					{
						// Found only when an earlier indicator of the same group already created a
						// chart. In that case this indicator adds its identifier and
						// representation and skips creation.
						var graphique = glyphes.FirstOrDefault(T => T.GroupeVisuel == indicateur.GroupeVisuel);
						if (graphique != null)
						{
							graphique.Identifiants.Add(indicateur.Identifiant);
							graphique.Representations.Add(indicateur.Representation);
							continue;
						}
					}

					// The first indicator of a group sets the chart's GroupeFonctionnel. Later
					// members of the group do not change it, even if their own value differs.
					var glyphe = new BRIDATOObjetGraphiqueSuperviseur()
					{
						Identifiants = new List<BRIDATOEnumIndicateur>() { indicateur.Identifiant },
						Titre = indicateur.GroupeVisuel > 0 ? BRIDATOChaine.getEnumDescription(indicateur.GroupeVisuel) : indicateur.Libelle,
						GroupeFonctionnel = indicateur.GroupeFonctionnel,
						GroupeVisuel = indicateur.GroupeVisuel,
						Representations = new List<BRIDATOObjetIndicateurRepresentation>() { indicateur.Representation }
					};
					glyphes.Add(glyphe);
				}
			}

			return glyphes;
		}

		/// <summary>
		/// Reads the value stored under section HYPERVISEUR with key SUPERVISEUR_ followed by the
		/// production name. This is the same key that SauvegarderOrdreAffichage writes.
		/// </summary>
		public string RecupererOrdreAffichage(string production)
		{
			return cnxDia.parametresWeb.getParamCollab("HYPERVISEUR", "SUPERVISEUR_" + production);
		}

		/// <summary>
		/// Stores the display order for one production under the current collaborator's code.
		/// </summary>
		public void SauvegarderOrdreAffichage(string production, string ordre)
		{
			// An empty or null production name makes the call do nothing, so no bare SUPERVISEUR_
			// key is ever written.
			if (!String.IsNullOrEmpty(production))
			{
				cnxDia.parametresWeb.setParamCollab("HYPERVISEUR", "SUPERVISEUR_" + production, cnxDia.collabEnCours.sCode, ordre);
			}
		}

		/// <summary>
		/// Saves the whole threshold object as one JSON memo under HYPERVISEUR/SEUILS and replaces
		/// the previous settings as a unit.
		/// </summary>
		public void SauvegarderParametrageSeuils(BRIDATOObjetSeuils seuils)
		{
			// Passing null produces the JSON text null, which is stored as is.
			string json = JsonConvert.SerializeObject(seuils);
			cnxDia.parametresWeb.setParamMemo("HYPERVISEUR", "SEUILS", json);
		}

		/// <summary>
		/// Alert entry point: only indicators flagged Alerte are computed, then grouped by dossier
		/// severity.
		/// </summary>
		public Dictionary<BRIDATOEnumIndicateurAlerte, List<BRIDATOObjetAdresseSuperviseur>> RecupererIndicateursAlertesSuperviseurComptabilite()
		{
			var indicateurs = RecupererIndicateursComptabilite(BRIDATOEnumTypeFiltrageIndicateurs.Alerte);

			return RecupererPortefeuilleIndicateursAlertesSuperviseur(indicateurs);
		}

		/// <summary>
		/// Graphic entry point: only indicators flagged Graphique are computed, then merged into
		/// charts.
		/// </summary>
		public List<BRIDATOObjetGraphiqueSuperviseur> RecupererIndicateursGraphiquesSuperviseurComptabilite()
		{
			var indicateurs = RecupererIndicateursComptabilite(BRIDATOEnumTypeFiltrageIndicateurs.Graphique);

			return RecupererPortefeuilleIndicateursGraphiquesSuperviseur(indicateurs);
		}

		/// <summary>
		/// Computes the indicators enabled for the given filter type. Alerte, Graphique and
		/// Notification each select on the matching flag of the indicator's attribute.
		/// </summary>
		private List<BRIDATOObjetIndicateur> RecupererIndicateursComptabilite(BRIDATOEnumTypeFiltrageIndicateurs typeFiltrageIndicateur)
		{
			// DateMajDossiers is shared state on this instance. It is refreshed on each call,
			// before any indicator is built, for the dossiers currently in _Adresses.
			var tableAvcproductionadr = new BRIDATOTableAvcproductionadr(cnx);
			DateMajDossiers = tableAvcproductionadr.RecupererDateDossierOuvert(_Adresses.Keys.ToArray());
			var retour = new List<BRIDATOObjetIndicateur>();

			// The enum is walked in its declared value order, so the result list, and from it the
			// chart order, follows the order of BRIDATOEnumIndicateur.
			foreach (BRIDATOEnumIndicateur indicateurEnum in (BRIDATOEnumIndicateur[])System.Enum.GetValues(typeof(BRIDATOEnumIndicateur)))
			{
				// The attribute is read per enum value, and its three flags decide whether the
				// value is computed for the requested filter.
				var attribut = BRIDATOAttributIndicateur.RecupererAttribut(indicateurEnum);
				// An indicator with several flags set is computed by each matching filter. A
				// filter type other than these three selects nothing, and the result is then an
				// empty list.
				if ((typeFiltrageIndicateur == BRIDATOEnumTypeFiltrageIndicateurs.Alerte && attribut.Alerte) ||
					(typeFiltrageIndicateur == BRIDATOEnumTypeFiltrageIndicateurs.Graphique && attribut.Graphique) ||
					(typeFiltrageIndicateur == BRIDATOEnumTypeFiltrageIndicateurs.Notification && attribut.Notification))
				{
					// Enum values with no case below are selected by the filter but add nothing.
					// The list can therefore be shorter than the number of flagged values.
					switch (indicateurEnum)
					{
						case BRIDATOEnumIndicateur.TVA:
							// The fiscal declaration indicators, from TVA to TGAP, are added only
							// when the threshold tied to their due-date delay is active. A
							// disabled threshold removes the indicator entirely instead of
							// reporting it as valid.
							if (ConfigurationSeuils.RecupererSeuilConfiguration(BRIDATOEnumSeuil.DeclarationsFiscalesTvaNombreJoursApresDateEcheance).Actif)
							{
								retour.Add(RecupererIndicateurTVA());
							}
							break;

						case BRIDATOEnumIndicateur.LiasseFiscale:
							if (ConfigurationSeuils.RecupererSeuilConfiguration(BRIDATOEnumSeuil.DeclarationsFiscalesLiasseNombreJoursApresDateEcheance).Actif)
							{
								retour.Add(RecupererIndicateurLiasseFiscale());
							}
							break;

						case BRIDATOEnumIndicateur.IS:
							if (ConfigurationSeuils.RecupererSeuilConfiguration(BRIDATOEnumSeuil.DeclarationsFiscalesISNombreJoursApresDateEcheance).Actif)
							{
								retour.Add(RecupererIndicateurIS());
							}
							break;

						case BRIDATOEnumIndicateur.CET:
							if (ConfigurationSeuils.RecupererSeuilConfiguration(BRIDATOEnumSeuil.DeclarationsFiscalesCETNombreJoursApresDateEcheance).Actif)
							{
								retour.Add(RecupererIndicateurCET());
							}
							break;

						case BRIDATOEnumIndicateur.DAS2:
							if (ConfigurationSeuils.RecupererSeuilConfiguration(BRIDATOEnumSeuil.DeclarationsFiscalesDAS2NombreJoursApresDateEcheance).Actif)
							{
								retour.Add(RecupererIndicateurDAS2());
							}
							break;

						case BRIDATOEnumIndicateur.Dividendes:
							if (ConfigurationSeuils.RecupererSeuilConfiguration(BRIDATOEnumSeuil.DeclarationsFiscalesDividendesNombreJoursApresDateEcheance).Actif)
							{
								retour.Add(RecupererIndicateurDividendes());
							}
							break;

						case BRIDATOEnumIndicateur.TS:
							if (ConfigurationSeuils.RecupererSeuilConfiguration(BRIDATOEnumSeuil.DeclarationsFiscalesTSNombreJoursApresDateEcheance).Actif)
							{
								retour.Add(RecupererIndicateurTS());
							}
							break;

						case BRIDATOEnumIndicateur.TGAP:
							if (ConfigurationSeuils.RecupererSeuilConfiguration(BRIDATOEnumSeuil.DeclarationsFiscalesTGAPNombreJoursApresDateEcheance).Actif)
							{
								retour.Add(RecupererIndicateurTGAP());
							}
							break;

						// Panieres and bank statements are controlled by the same kind of check,
						// using their deposit-date thresholds.
						case BRIDATOEnumIndicateur.Panieres:
							if (ConfigurationSeuils.RecupererSeuilConfiguration(BRIDATOEnumSeuil.PaniereAchatVenteNombreJoursApresDateDepot).Actif)
							{
								retour.Add(RecupererIndicateurPanieres());
							}
							break;
							case BRIDATOEnumIndicateur.RelevesBancairesEnAttente:
							if (ConfigurationSeuils.RecupererSeuilConfiguration(BRIDATOEnumSeuil.ReleveBancaireNombreJoursApresDateDepot).Actif)
							{
								retour.Add(RecupererIndicateurRelevesBancaires());
							}
							break;
						// From here down, indicators are added without any threshold check, as
						// soon as the filter selects them.
						case BRIDATOEnumIndicateur.ComptesAttentes:
							retour.Add(RecupererIndicateurComptesAttentes());
							break;
						case BRIDATOEnumIndicateur.PointsEnSuspens:
							retour.Add(RecupererIndicateurPointsEnSuspens());
							break;
						case BRIDATOEnumIndicateur.QuestionsGuidesDeRevision:
							retour.Add(RecupererIndicateurQuestionsGuidesDeRevision());
							break;
						case BRIDATOEnumIndicateur.Revision:
							retour.Add(RecupererIndicateurRevision());
							break;
						case BRIDATOEnumIndicateur.Supervision:
							retour.Add(RecupererIndicateurSupervision());
							break;
						case BRIDATOEnumIndicateur.ComptesRevisions:
							retour.Add(RecupererIndicateurComptesRevisions());
							break;
						case BRIDATOEnumIndicateur.CyclesRevisions:
							retour.Add(RecupererIndicateurCyclesRevisions());
							break;
						case BRIDATOEnumIndicateur.ComptesSupervisions:
							retour.Add(RecupererIndicateurComptesSupervisions());
							break;
						case BRIDATOEnumIndicateur.CyclesSupervisions:
							retour.Add(RecupererIndicateurCyclesSupervisions());
							break;
						case BRIDATOEnumIndicateur.PointsEnSuspensRep:
							retour.Add(RecupererIndicateurPointsEnSuspensRepartition());
							break;
						case BRIDATOEnumIndicateur.QuestionsGuidesDeRevisionRep:
							retour.Add(RecupererIndicateurQuestionsGuidesDeRevisionRepartition());
							break;
						case BRIDATOEnumIndicateur.RepartitionParMoisDeCloture:
							retour.Add(RecupererIndicateurRepartitionParMoisDeCloture());
							break;
						case BRIDATOEnumIndicateur.RepartitionParNbDossiersFillesMeres:
							retour.Add(RecupererIndicateurRepartitionParNbDossiersFillesMeres());
							break;
						case BRIDATOEnumIndicateur.RepartitionParRegimeFiscale:
							retour.Add(RecupererIndicateurRepartitionParRegimeFiscale());
							break;
						case BRIDATOEnumIndicateur.RepartitionParTypeImposition:
							retour.Add(RecupererIndicateurRepartitionParTypeDimposition());
							break;
						case BRIDATOEnumIndicateur.RepartitionParRegimeTva:
							retour.Add(RecupererIndicateurRepartitionParRegimeDeTva());
							break;
						case BRIDATOEnumIndicateur.RepartitionParDossierEnDepenseRecette:
							retour.Add(RecupererIndicateurRepartitionParDossierEnDepenseRecette());
							break;
						case BRIDATOEnumIndicateur.RepartitionParDossierEnTenue:
							retour.Add(RecupererIndicateurRepartitionParDossierEnTenue());
							break;
						case BRIDATOEnumIndicateur.RepartitionParTrancheDeCaIsTauxReduit:
							retour.Add(RecupererIndicateurRepartitionParTrancheCaIs());
							break;
						case BRIDATOEnumIndicateur.RepartitionParTrancheDeCaCVAE:
							retour.Add(RecupererIndicateurRepartitionParTrancheCaCvae());
							break;
						case BRIDATOEnumIndicateur.SaisiesJournaux:
							retour.Add(RecupererIndicateurRepartitionAcquisitionJournaux());
							break;
						case BRIDATOEnumIndicateur.SaisiesPaniere:
							retour.Add(RecupererIndicateurRepartitionAcquisitionPaniere());
							break;
						case BRIDATOEnumIndicateur.SaisiesISuite:
							retour.Add(RecupererIndicateurRepartitionAcquisitionISuite());
							break;
						case BRIDATOEnumIndicateur.SaisiesAVAC:
							retour.Add(RecupererIndicateurRepartitionAcquisitionAVAC());
							break;
						case BRIDATOEnumIndicateur.IntegrationsBancaires:
							retour.Add(RecupererIndicateurRepartitionAcquisitionIntegrationsBancaires());
							break;
						case BRIDATOEnumIndicateur.ImportsMEG:
							retour.Add(RecupererIndicateurRepartitionAcquisitionMEG());
							break;
						case BRIDATOEnumIndicateur.ImportsDiaClient:
							retour.Add(RecupererIndicateurRepartitionAcquisitionDiaClient());
							break;
						case BRIDATOEnumIndicateur.ImportsAutres:
							retour.Add(RecupererIndicateurRepartitionAcquisitionImportees());
							break;
						case BRIDATOEnumIndicateur.Robotisation:
							retour.Add(RecupererIndicateurAvancementDossierAvacActif());
							break;

						// Exercice and Resultat come last in the switch, but their position in the
						// result still follows the enum order, not the order of the cases.
						case BRIDATOEnumIndicateur.Exercice:
							retour.Add(RecupererIndicateurDateClotureDossiers());
							break;
						case BRIDATOEnumIndicateur.Resultat:
							retour.Add(RecupererIndicateurChiffreCleParDossierEnBeneficePerte());
							break;
					}
				}
			}

			// Each selected indicator that matched a case appears exactly once.
			return retour;
		}

		/// <summary>
		/// Builds a distribution indicator whose only content is a pie chart of the current
		/// dossiers split by the database field champ, limited to the given codes.
		/// </summary>
		private BRIDATOObjetIndicateur CreerIndicateurRepartition(BRIDATOEnumIndicateur Enum, string champ, string[] codes, string libelle)
		{
			var tableAdresse = new BRIDATOTableAdresse(cnx);
			// The request is limited to the dossiers in _Adresses, so the pie slices cover only
			// the current portfolio.
			var donnees = tableAdresse.RecupererRepartitionDossiers(_Adresses.Keys.ToArray(), champ, codes);
			return new BRIDATOObjetIndicateur(Enum) { Representation = CreerCamembertRepartition(donnees, true, libelle) };
		}

		/// <summary>
		/// Builds an acquisition indicator that lists the dossiers returned for the given code. No
		/// representation is set here.
		/// </summary>
		private BRIDATOObjetIndicateur CreerIndicateurRepartitionAcquisition(BRIDATOEnumIndicateur Enum, string code)
		{
			var tableAvcproductionadr = new BRIDATOTableAvcproductionadr(cnx);
			var adresseIndocateur = new List<BRIDATOObjetIndicateurAdresse>();

			// The per-dossier lists of progress rows are not read below. Only the dossier ids (the
			// dictionary keys) are used.
			Dictionary<long, List<BRIDATOTableauAvancement>> donnee = tableAvcproductionadr.RecupererNombreEcritureParJournaux(_Adresses.Keys.ToArray(), code);
			var indicateur = new BRIDATOObjetIndicateur(Enum);
			// One address entry per returned dossier, holding only IdAdresse. Dossiers with no
			// data for the code do not appear at all.
			foreach (var item in donnee)
			{
				var adresseIndicateurNouveau = new BRIDATOObjetIndicateurAdresse();
				adresseIndicateurNouveau.IdAdresse = item.Key;
				adresseIndocateur.Add(adresseIndicateurNouveau);
			}
			// Replaces any address list the constructor may have set with the one built above.
			indicateur.IndicateursAdresses = adresseIndocateur;
	

			return indicateur;
		}

		/// <summary>
		/// Builds a progress-bar indicator whose percentage is the share of dossiers that have at
		/// least one alert for the given code.
		/// </summary>
		private BRIDATOObjetIndicateur CreerIndicateurAlerteComptableRepartition(BRIDATOEnumIndicateur Enum, string code, string libelle)
		{
			var tableAvcproductionadr = new BRIDATOTableAvcproductionadr(cnx);
			// The result is keyed by dossier with an alert count as value, over the dossiers in
			// _Adresses.
			var donnees = tableAvcproductionadr.RecupererNombreAlerteParDossier(_Adresses.Keys.ToArray(), code);

			// Worked example: 8 entries with 2 positive counts give 2 / 8 * 100 = 25. The cast to
			// decimal comes before the division, so the result is not truncated to 0 by integer
			// division. An empty result short-circuits to 0, which avoids dividing by zero.
			return new BRIDATOObjetIndicateur(Enum)
			{
				Representation = new BRIDATOObjetAvancement()
				{
					Libelle = libelle,
					Pourcentage = !donnees.Any() ? 0 : (decimal)donnees.Where(x => x.Value > 0).Count() / donnees.Count() * 100,
				}
			};
		}
		#endregion METHODES PUBLIQUES
	}
}
#pragma warning restore 108
