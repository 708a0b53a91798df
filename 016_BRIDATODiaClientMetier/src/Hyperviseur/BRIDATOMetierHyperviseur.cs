/*
 * Builds the hypervision dashboard for a portfolio of client files (dossiers). FiltrerPortefeuille
 * or FiltrerPortefeuilleSurListe fills the shared _Adresses dictionary, and the other members read
 * it: logos, current exercises and the per-file alert summary.
 * RecupererPortefeuilleIndicateursHyperviseur merges alert indicators from the GED, internal
 * management and accounting sources, then files each dossier into a critical, warning or valid
 * bucket. A filter call must therefore return a non-null list before logos, exercises or
 * indicators are requested. Alert thresholds are loaded lazily from a JSON parameter layered over
 * built-in defaults.
 */
using System.Collections.Generic;
using System.Linq;

using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Gestion.Array;
using BRIDATO.DiaClient.Gestion.Connexion.Enum;
using BRIDATO.DiaClient.Gestion.Parametres;
using BRIDATO.DiaClient.Gestion.Parametres.Consts;
using BRIDATO.DiaClient.Gestion.Parametres.Enum;
using BRIDATO.DiaClient.Gestion.Securite;
using BRIDATO.DiaClient.Metier.Objet;
using BRIDATO.DiaClient.Metier.Hyperviseur.Enum;
using BRIDATO.DiaClient.Metier.Hyperviseur.Objet;
using BRIDATO.DiaClient.Metier.Hyperviseur.Objet.Seuil;
using BRIDATO.IPaie.Gestion.AccordCollectif;
using BRIDATO.IPaie.Gestion.PaieGestion;
using BRIDATO.IPaie.Gestion.PaieObjet;
using BRIDATO.SQL;
using BRIDATO.Util;
using Newtonsoft.Json;
using BRIDATO.IPaie.Gestion;
using BRIDATO.IPaie.Gestion.PaieDonnee;
using System;
using System.Linq.Expressions;

namespace BRIDATO.DiaClient.Metier.Hyperviseur
{
	/// <summary>
	/// Couche métier de l'hyperviseur
	/// <para>Contient les méthodes pour la construction de l'hypervision</para>
	/// </summary>
	public partial class BRIDATOMetierHyperviseur : BRIDATOMetierDia
	{
		#region Champs privés

        /// <summary>
        /// Logo per dossier id, filled by RecupererPortefeuilleLogosDossiers; it stays null until
        /// that method runs after a successful filter.
        /// </summary>
        private Dictionary<long, string> _adrIdLogos = null;
        /// <summary>
        /// Current portfolio keyed by dossier id, replaced by each filter call that finds at least
        /// one dossier; the indicator method and AdrIdExercices dereference it without a null
        /// check.
        /// </summary>
        private Dictionary<long, BRIDATOEnrAdresse> _Adresses;
        /// <summary>
        /// Cache behind AdrIdExercices, mapping each dossier id to its current exercise.
        /// </summary>
        private Dictionary<long, BRIDATOEnrExercice> _adrIdExercices = null;
        private BRIDATOMetierDossier _metierDossier = null;
        /// <summary>
        /// Cache behind ConfigurationSeuils, built on first read.
        /// </summary>
        private BRIDATOObjetSeuils _configurationSeuils = null;

		private Dictionary <long, DateTime> DateMajDossiers;
        private DateTime _dateDebutExerciceCabinetN;
        private DateTime _dateFinExerciceCabinetN;
        private DateTime _dateDebutExerciceCabinetNMoins1;
        private DateTime _dateFinExerciceCabinetNMoins1;
        private DateTime _dateDebutExerciceCabinetNMoins2;
        private DateTime _dateFinExerciceCabinetNMoins2;
        private Dictionary<string, decimal[]> _chiffreAffaireParMission = null;
        private Dictionary<string, decimal[]> _coutRevientParMission = null;
        #endregion

        #region Getter/Setter

        /// <summary>
        /// Loaded once, on first read, from the keys of _Adresses at that moment; it is not rebuilt
        /// when a later filter replaces _Adresses, and a dossier without an exercise simply has no
        /// key.
        /// </summary>
        private Dictionary<long, BRIDATOEnrExercice> AdrIdExercices
        {
            get
            {
                if(_adrIdExercices == null)
                {
                    _adrIdExercices = MetierDossier.RecupererExercicesCourantParDossier(_Adresses.Keys.ToArray());
                }
                return _adrIdExercices;
            }
        }
        /// <summary>
        /// Created on first use on the same connection and then reused by the logo and exercise
        /// lookups.
        /// </summary>
        private BRIDATOMetierDossier MetierDossier
        {
            get
            {
                if (_metierDossier == null)
                {
                    _metierDossier = new BRIDATOMetierDossier(this.cnxDia);
                }
                return _metierDossier;
            }
        }

        #endregion

        #region Constructeur

        public BRIDATOMetierHyperviseur(BRIDATOBddDiaClientCnx cnx) : base(cnx)
		{
        }

		#endregion

		#region Méthodes

        /// <summary>
        /// Renvoi la liste des listes associées à l'utilisateur courant.
        /// </summary>
        public BRIDATOEnrListe[] RecupererMesListes()
        {
            BRIDATOTableListe tabListe;

            // Only portfolio-type lists are requested.
            BRIDATOEnumListesComposant[] tabTypListes = { BRIDATOEnumListesComposant.Portefeuille };

            tabListe = new BRIDATOTableListe(this.cnxDia);
            // When no collaborator is connected, the null-conditional passes a null code to the
            // list lookup.
            return tabListe.RecupererListes(this.cnxDia.collabEnCours?.sCode, tabTypListes);
        }
        public List<BRIDATOEnrAdresse> FiltrerPortefeuille(BRIDATODossierFiltre filtre)
        {
            var metierDossier = new BRIDATOMetierDossier(cnxDia);
            // Dossiers come from the filter criteria; the empty case below returns null rather
            // than an empty list, so callers must test for null.
            List<BRIDATOEnrAdresse> enrAdresses = metierDossier.getDossiers(filtre).ToList();

            // arrêt du traitement si aucun dossier trouvé
            if (!enrAdresses.Any())
                return null;

            // ToDictionary throws ArgumentException if two dossiers share the same idId, which
            // leaves the previous _Adresses in place.
            _Adresses = enrAdresses.ToDictionary(T => T.idId, T => T);
            return enrAdresses;
        }

        public List<BRIDATOEnrAdresse> FiltrerPortefeuilleSurListe(long idListe)
        {
            var metierDossier = new BRIDATOMetierDossier(cnxDia);
            // Same flow as FiltrerPortefeuille, but the dossiers come from a saved list; both a
            // null and an empty result return null and keep the previous _Adresses.
            BRIDATOEnrAdresse[] enrAdresses = metierDossier.RecupererDossiersDepuisListe(idListe);

            // arrêt du traitement si aucun dossier trouvé
            if (enrAdresses == null || !enrAdresses.Any())
                return null;

            _Adresses = enrAdresses.ToDictionary(T => T.idId, T => T);

            return enrAdresses.ToList();
        }

		public void RecupererPortefeuilleLogosDossiers()
		{
            // Does nothing before a successful filter, so _adrIdLogos keeps its earlier value and
            // the indicator method then shows dossiers without a logo.
            if (_Adresses != null)
            {  
			    _adrIdLogos = MetierDossier.RecupererLogos(_Adresses?.Values?.ToList());
		    }
        }

        /// <summary>
        /// Returns the dossiers of _Adresses split into Critique, Avertissement and Valide buckets,
        /// each dossier carrying one alert block per production area with a badge count; a filter
        /// call must have set _Adresses first.
        /// </summary>
        public Dictionary<BRIDATOEnumIndicateurAlerte, List<BRIDATOObjetAdresseHyperviseur>> RecupererPortefeuilleIndicateursHyperviseur()
        {
            List<BRIDATOObjetIndicateur> indicateurs = new List<BRIDATOObjetIndicateur>();
            // Only alert-type indicators are gathered, from the three sources in turn; their order
            // here has no effect on the buckets.
            indicateurs.AddRange(RecupererIndicateursGed(BRIDATOEnumTypeFiltrageIndicateurs.Alerte));
            indicateurs.AddRange(RecupererIndicateursGestionInterne(BRIDATOEnumTypeFiltrageIndicateurs.Alerte));
            indicateurs.AddRange(RecupererIndicateursComptabilite(BRIDATOEnumTypeFiltrageIndicateurs.Alerte));

            // All three buckets exist up front, so the indexing below and the caller's reads never
            // miss a key, even when a bucket stays empty.
            Dictionary<BRIDATOEnumIndicateurAlerte, List<BRIDATOObjetAdresseHyperviseur>> resultats = new Dictionary<BRIDATOEnumIndicateurAlerte, List<BRIDATOObjetAdresseHyperviseur>>()
            {
                { BRIDATOEnumIndicateurAlerte.Critique, new List<BRIDATOObjetAdresseHyperviseur>() },
                { BRIDATOEnumIndicateurAlerte.Avertissement, new List<BRIDATOObjetAdresseHyperviseur>() },
                { BRIDATOEnumIndicateurAlerte.Valide, new List<BRIDATOObjetAdresseHyperviseur>() }
            };

            foreach (var enrDossier in _Adresses.Values)
            {
                List<BRIDATOObjetAdresseHyperviseurIndicateur> indicateursDossier = new List<BRIDATOObjetAdresseHyperviseurIndicateur>();
                // Every indicator is scanned once per dossier, so the work grows as dossiers times
                // indicators.
                foreach (var indicateur in indicateurs)
                {
                    if (indicateur.IndicateursAdresses != null)
                    {
                        // Only the first row for this dossier counts per indicator; any further
                        // row for the same dossier is ignored.
                        var indicateurAdresse = indicateur.IndicateursAdresses?.FirstOrDefault(T => T.IdAdresse == enrDossier.idId);

                        if (indicateurAdresse != null)
                        {
                            indicateursDossier.Add(new BRIDATOObjetAdresseHyperviseurIndicateur
                            {
                                Production = indicateur.TypeProduction,
                                Etat = indicateurAdresse.Etat,
                                Statut = indicateurAdresse.Statut,
                                Libelle = indicateurAdresse.Libelle,
                                Module = indicateur.Module,
                                Identifiant = indicateur.Identifiant,
                                Parametres = indicateurAdresse.Parametres
                            });
                        }
                    }
                }
                // The GED/GRC alert is always present and always first; the other blocks follow in
                // the order accounting, payroll, internal management.
                var dossierHyperviseur = new BRIDATOObjetAdresseHyperviseur()
                {
                    IdAdresse = enrDossier.idId,
                    Code = enrDossier.sCode,
                    Libelle = enrDossier.getLibelle(),
                    Logo = _adrIdLogos?.Count() > 0 && _adrIdLogos.ContainsKey(enrDossier.idId) ? _adrIdLogos[enrDossier.idId] : null,
                    Sorti = enrDossier.isSorti(),
                    Alertes = new List<BRIDATOObjetAdresseHyperviseurAlerte>() { new BRIDATOObjetAdresseHyperviseurAlerte()
                        { Type = BRIDATOEnumIndicateurProduction.GedGrc, Indicateurs = indicateursDossier.Where(T => T.Production == BRIDATOEnumIndicateurProduction.GedGrc).ToList() }
                    }
                };

                if (!string.IsNullOrEmpty(enrDossier.sDosscpta))
                {
                    dossierHyperviseur.Alertes.Add(new BRIDATOObjetAdresseHyperviseurAlerte()
                    { Type = BRIDATOEnumIndicateurProduction.Comptabilite, Indicateurs = indicateursDossier.Where(T => T.Production == BRIDATOEnumIndicateurProduction.Comptabilite).ToList() });
                    // The RCA launcher is considered only for accounting dossiers whose company
                    // has iProdcpta equal to 101, and shows when the RCASUITE collaborator
                    // parameter is true and the RA web access function is not secured.
                    if (enrDossier.oSociete.iProdcpta == 101)
                    {
                        bool raSuite = this.cnxDia.parametres.getParamCollabBool("DIVERS", "RCASUITE", "", false);
                        dossierHyperviseur.AfficherLanceurRCA = raSuite && !cnxDia.Securite.isSecurise(BRIDATOEnumSecuriteFct.AccesApplicationRAWeb);
                    }
                }

                if (!string.IsNullOrEmpty(enrDossier.sDosspaie))
                {
                    // The payroll block has no indicator list, so it receives no badge from this
                    // method and cannot change the dossier's bucket.
                    dossierHyperviseur.Alertes.Add(new BRIDATOObjetAdresseHyperviseurAlerte()
                    { Type = BRIDATOEnumIndicateurProduction.Paie });
                }

                dossierHyperviseur.Alertes.Add(new BRIDATOObjetAdresseHyperviseurAlerte()
                { Type = BRIDATOEnumIndicateurProduction.GestionInterne, Indicateurs = indicateursDossier.Where(T => T.Production == BRIDATOEnumIndicateurProduction.GestionInterne).ToList() });

                if (AdrIdExercices != null)
                {
                    // The exercise label is set only when one is found; dates are stored as
                    // SSAAMMJJ strings and shown as a dd/MM/yyyy range.
                    BRIDATOEnrExercice exercice = AdrIdExercices.ContainsKey(enrDossier.idId) ? AdrIdExercices[enrDossier.idId] : null;
                    if (exercice != null)
                    {
                        DateTime dtdb = BRIDATODate.DateChaineVersDateTime(exercice.dDateDeb, BRIDATODate.Format.SSAAMMJJ);
                        DateTime dtfin = BRIDATODate.DateChaineVersDateTime(exercice.dDateFin, BRIDATODate.Format.SSAAMMJJ);
                        dossierHyperviseur.Exercice = $"{dtdb:dd/MM/yyyy} - {dtfin:dd/MM/yyyy}";
                    }

                }

                // Badge counts the critical and warning indicators of a block, and Etat takes the
                // worst state. Example: two critical and one warning give Badge 3 and Etat
                // Critique, and that single block sends the whole dossier to the Critique bucket
                // whatever the other blocks hold.
                bool critique = false;
                bool avertissement = false;
                foreach (var alerte in dossierHyperviseur.Alertes)
                {
                    if (alerte.Indicateurs != null)
                    {
                        alerte.Badge = alerte.Indicateurs.Where(T => T.Etat == BRIDATOEnumIndicateurAlerte.Critique || T.Etat == BRIDATOEnumIndicateurAlerte.Avertissement).Count();
                    }
                    if (alerte.Badge > 0)
                    {
                        if (alerte.Indicateurs.Any(T => T.Etat == BRIDATOEnumIndicateurAlerte.Critique))
                        {
                            critique = true;
                            alerte.Etat = BRIDATOEnumIndicateurAlerte.Critique;
                        }
                        else if (alerte.Indicateurs.Any(T => T.Etat == BRIDATOEnumIndicateurAlerte.Avertissement))
                        {
                            avertissement = true;
                            alerte.Etat = BRIDATOEnumIndicateurAlerte.Avertissement;
                        }
                    }
                }
                // Critique outranks Avertissement; a dossier with no badge on any block lands in
                // Valide.
                if (critique)
                {
                    resultats[BRIDATOEnumIndicateurAlerte.Critique].Add(dossierHyperviseur);
                }
                else if (avertissement)
                {
                    resultats[BRIDATOEnumIndicateurAlerte.Avertissement].Add(dossierHyperviseur);
                }
                else
                {
                    resultats[BRIDATOEnumIndicateurAlerte.Valide].Add(dossierHyperviseur);
                }
            }

            //Tri critique
            resultats[BRIDATOEnumIndicateurAlerte.Critique] = resultats[BRIDATOEnumIndicateurAlerte.Critique].OrderByDescending(T => T.Alertes.Where(A => A.Etat == BRIDATOEnumIndicateurAlerte.Critique)?.Sum(p => p.Badge)).ToList();
            // As with the critical bucket above, warning dossiers are ordered by the summed badges
            // of their warning-state blocks, highest first. Example: one dossier with blocks of 1
            // and 2 (key 3) comes after another with a single block of 4.
            resultats[BRIDATOEnumIndicateurAlerte.Avertissement] = resultats[BRIDATOEnumIndicateurAlerte.Avertissement].OrderByDescending(T => T.Alertes.Where(A => A.Etat == BRIDATOEnumIndicateurAlerte.Avertissement)?.Sum(p => p.Badge)).ToList();
            return resultats;
        }

        /// <summary>
        /// Lists the production tiles to show for one dossier, in a fixed order that is also the
        /// display order of the returned objects.
        /// </summary>
        public List<BRIDATOObjetTuileProduction> RecupererTuilesProduction(BRIDATOEnrAdresse enrAdresse)
        {
            List<BRIDATOEnumTuileProduction> tuilesVisibles = new List<BRIDATOEnumTuileProduction>();
            if (!String.IsNullOrEmpty(enrAdresse.sDosscpta))
            {
                tuilesVisibles.Add(BRIDATOEnumTuileProduction.Comptabilite);

                // Same three-part test that sets AfficherLanceurRCA in the hypervision, so the
                // revision tile and the launcher appear together.
                if (enrAdresse.oSociete.iProdcpta == 101
                    && this.cnxDia.parametres.getParamCollabBool("DIVERS", "RCASUITE", "", false)
                    && !cnxDia.Securite.isSecurise(BRIDATOEnumSecuriteFct.AccesApplicationRAWeb))
                {
                    tuilesVisibles.Add(BRIDATOEnumTuileProduction.RevisionComptable);
                }
            }

            var mErp = new BRIDATOMetierPptBord(this.cnxDia);
            // Any ERP link record for the dossier adds the ERP tile; a null result means there is
            // no link.
            var modeErp = mErp.RecupererLiaisonBRIDATOPaie(enrAdresse.idId);

            if (modeErp != null)
            {
                tuilesVisibles.Add(BRIDATOEnumTuileProduction.GestionErp);
            }

            if (!String.IsNullOrEmpty(enrAdresse.sDosspaie))
            {
                tuilesVisibles.Add(BRIDATOEnumTuileProduction.Paie);
            }

            if (this.cnxDia.isOptionDisponible(BRIDATOEnumOption.BRIDATOTimeline))
            {
                tuilesVisibles.Add(BRIDATOEnumTuileProduction.Holistique);
            }

            if (this.cnxDia.isOptionDisponible(BRIDATOEnumOption.Ged))
            {
                tuilesVisibles.Add(BRIDATOEnumTuileProduction.GestionDocumentaire);
            }

            // Internal management is always added, so the returned list is never empty.
            tuilesVisibles.Add(BRIDATOEnumTuileProduction.GestionInterne);


            var retour = new List<BRIDATOObjetTuileProduction>();
            foreach (BRIDATOEnumTuileProduction tuilePoduction in tuilesVisibles)
            {
                // Each tile object is built from its type and the connection.
                retour.Add(new BRIDATOObjetTuileProduction(tuilePoduction, this.cnxDia));
            }
            return retour;
        }

        /// <summary>
        /// Recuperer la configuration des seuils avec les valeurs par défault
        /// </summary>
        public BRIDATOObjetSeuils ConfigurationSeuils
        {
            // Built once per instance. The defaults are set first, then any value stored as JSON
            // in the HYPERVISEUR/SEUILS memo parameter is applied on top through
            // AffecterSeuilsSurcharges.
            get
            {
                if (_configurationSeuils == null)
                {
                    BRIDATOObjetSeuils seuils = new BRIDATOObjetSeuils();
                    seuils.InitialiserSeuilsParDefaut();

                    //On récupere les paramètres JSON dans la table paramètre
                    string resultat = ((BRIDATOParametres)this.cnxDia.parametresWeb).tableParametre.RecupererParametreMemo(
                        "HYPERVISEUR",
                        "SEUILS",
                        "",
                        "");

                    // An empty or missing parameter keeps the defaults; malformed JSON makes
                    // JsonConvert throw before the cache is set, so the next read tries again.
                    if (!string.IsNullOrEmpty(resultat))
                    {
                        BRIDATOObjetSeuils seuilsSurcharges = JsonConvert.DeserializeObject<BRIDATOObjetSeuils>(resultat);
                        seuils.AffecterSeuilsSurcharges(seuilsSurcharges);
                    }
                    _configurationSeuils = seuils;
                }
                return _configurationSeuils;
            }   
        }

		#endregion
	}
}
