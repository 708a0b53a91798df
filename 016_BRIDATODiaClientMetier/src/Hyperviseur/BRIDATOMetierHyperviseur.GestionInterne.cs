/*
 * Builds the internal-management indicators of the hypervisor. The indicator enum is walked in
 * declaration order. An indicator is kept only when it matches the requested filtering type, the
 * connection offers the needed option and, where it applies, the related threshold is active. It
 * is then built by a dedicated method. Each builder takes its dossier ids from the keys of the
 * shared _Adresses dictionary and reads its limits from ConfigurationSeuils. It returns a
 * BRIDATOObjetIndicateur that carries per-dossier alert entries, a percentage representation or a
 * counter. Builders never depend on one another, so they can also be called on their own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Metier.Hyperviseur.Enum;
using BRIDATO.DiaClient.Metier.Hyperviseur.Objet;
using BRIDATO.DiaClient.Metier.Hyperviseur.Objet.Seuil;

namespace BRIDATO.DiaClient.Metier.Hyperviseur
{
    public partial class BRIDATOMetierHyperviseur : BRIDATOMetierDia
    {
        #region "Méthodes"

        /// <summary>
        /// Récupération des indicateurs pour la gestion interne.
        /// </summary>
        /// <returns>Liste d'indicateurs remplis pour la gestion interne.</returns>
        private List<BRIDATOObjetIndicateur> RecupererIndicateursGestionInterne(BRIDATOEnumTypeFiltrageIndicateurs typeFiltrageIndicateur)
        {
            // The list is filled only by the switch below, so an indicator that has no case or
            // fails its conditions is simply absent. The result may be empty but is never null.
            List<BRIDATOObjetIndicateur> oReturn = new List<BRIDATOObjetIndicateur>();

            // Indicators come out in enum declaration order, so the order of the returned list
            // follows BRIDATOEnumIndicateur.
            foreach (Superviseur.Enum.BRIDATOEnumIndicateur eIndicateur in System.Enum.GetValues(typeof(Superviseur.Enum.BRIDATOEnumIndicateur)))
            {
                // The attribute read for each enum value supplies the Alerte, Graphique and
                // Notification flags that decide whether the indicator belongs to the requested
                // filtering type.
                Attribut.BRIDATOAttributIndicateur attributIndicateur = Attribut.BRIDATOAttributIndicateur.RecupererAttribut(eIndicateur);
                // An indicator passes only when the flag matching the requested type is set. For
                // example, with Graphique requested, an indicator flagged only Alerte is skipped.
                // A filtering type other than these three matches nothing and yields an empty
                // list.
                if ((typeFiltrageIndicateur == BRIDATOEnumTypeFiltrageIndicateurs.Alerte && attributIndicateur.Alerte) || (typeFiltrageIndicateur == BRIDATOEnumTypeFiltrageIndicateurs.Graphique && attributIndicateur.Graphique) || (typeFiltrageIndicateur == BRIDATOEnumTypeFiltrageIndicateurs.Notification && attributIndicateur.Notification))
                {
                    // Enum values without a case here are passed over. Charges and obligations
                    // need the Lcharge option. Times, invoices, fees and profitability need the
                    // Temps option.
                    switch (eIndicateur)
                    {
                        case Superviseur.Enum.BRIDATOEnumIndicateur.ChargesAvancement:
                            // The builder reads this same threshold again for its limits. The
                            // Actif test here keeps an inactive threshold from ever reaching that
                            // builder.
                            if (cnxDia.isOptionDisponible(Gestion.Connexion.Enum.BRIDATOEnumOption.Lcharge) && ConfigurationSeuils.RecupererSeuilConfiguration(Objet.Seuil.Enum.BRIDATOEnumSeuil.ChargesNombreJoursAvantDateEcheance).Actif)
                            {
                                oReturn.Add(RecupererIndicateurAvancementCharges());
                            }
                            break;
                        case Superviseur.Enum.BRIDATOEnumIndicateur.ChargesEnCoursCollaborateur:
                            if (cnxDia.isOptionDisponible(Gestion.Connexion.Enum.BRIDATOEnumOption.Lcharge))
                            {
                                oReturn.Add(RecupererIndicateurChargesCollabEnCours());
                            }
                            break;
                        case Superviseur.Enum.BRIDATOEnumIndicateur.ChargesEnRetardCollaborateur:
                            if (cnxDia.isOptionDisponible(Gestion.Connexion.Enum.BRIDATOEnumOption.Lcharge))
                            {
                                oReturn.Add(RecupererIndicateurChargesCollabRetard());
                            }
                            break;
                        case Superviseur.Enum.BRIDATOEnumIndicateur.ObligationsAvancement:
                            // Same gating as the charges progress, using the threshold on
                            // obligation due dates.
                            if (cnxDia.isOptionDisponible(Gestion.Connexion.Enum.BRIDATOEnumOption.Lcharge) && ConfigurationSeuils.RecupererSeuilConfiguration(Objet.Seuil.Enum.BRIDATOEnumSeuil.ObligationsNombreJoursAvantDateEcheance).Actif)
                            {
                                oReturn.Add(RecupererIndicateurAvancementObligations());
                            }
                            break;
                        case Superviseur.Enum.BRIDATOEnumIndicateur.ObligationsEnCoursCollaborateur:
                            if (cnxDia.isOptionDisponible(Gestion.Connexion.Enum.BRIDATOEnumOption.Lcharge))
                            {
                                oReturn.Add(RecupererIndicateurObligationsCollabEnCours());
                            }
                            break;
                        case Superviseur.Enum.BRIDATOEnumIndicateur.ObligationsEnRetardCollaborateur:
                            if (cnxDia.isOptionDisponible(Gestion.Connexion.Enum.BRIDATOEnumOption.Lcharge))
                            {
                                oReturn.Add(RecupererIndicateurObligationsCollabEnRetard());
                            }
                            break;
                        case Superviseur.Enum.BRIDATOEnumIndicateur.TempsNonFactures:
                            // Requires the Temps option and an active TempsNonFactures threshold.
                            // The builder compares each dossier's unbilled amount against that
                            // same threshold.
                            if (cnxDia.isOptionDisponible(Gestion.Connexion.Enum.BRIDATOEnumOption.Temps) && ConfigurationSeuils.RecupererSeuilConfiguration(Objet.Seuil.Enum.BRIDATOEnumSeuil.TempsNonFactures).Actif)
                            {
                                oReturn.Add(RecupererIndicateurAvancementTempsNonFactures());
                            }
                            break;
                        case Superviseur.Enum.BRIDATOEnumIndicateur.TempsBudget:
                            if (cnxDia.isOptionDisponible(Gestion.Connexion.Enum.BRIDATOEnumOption.Temps) && ConfigurationSeuils.RecupererSeuilConfiguration(Objet.Seuil.Enum.BRIDATOEnumSeuil.TempsBudget).Actif)
                            {
                                oReturn.Add(RecupererIndicateurAvancementTempsBudget());
                            }
                            break;
                        case Superviseur.Enum.BRIDATOEnumIndicateur.FacturesAvancementEnvoi:
                            if (cnxDia.isOptionDisponible(Gestion.Connexion.Enum.BRIDATOEnumOption.Temps))
                            {
                                oReturn.Add(RecupererIndicateurEnvoiFactures());

                            }
                            break;
                        case Superviseur.Enum.BRIDATOEnumIndicateur.FacturesDematerialisation:
                            if (cnxDia.isOptionDisponible(Gestion.Connexion.Enum.BRIDATOEnumOption.Temps))
                            {
                                oReturn.Add(RecupererIndicateurDematerialisation());
                            }
                            break;
                        // Transfers to accounting are built only while the threshold on days after
                        // invoice edition is active.
                        case Superviseur.Enum.BRIDATOEnumIndicateur.FacturesTransfertCompta:
                            if (cnxDia.isOptionDisponible(Gestion.Connexion.Enum.BRIDATOEnumOption.Temps) && ConfigurationSeuils.RecupererSeuilConfiguration(Objet.Seuil.Enum.BRIDATOEnumSeuil.TransfertFactureNombreJoursApresEdition).Actif)
                            {
                                oReturn.Add(RecupererIndicateurTransfertFactures());
                            }
                            break;
                        // Fees progress exists as two enum values. Only this alert variant needs
                        // an active threshold.
                        case Superviseur.Enum.BRIDATOEnumIndicateur.HonorairesAvancementAlerte:
                            if (cnxDia.isOptionDisponible(Gestion.Connexion.Enum.BRIDATOEnumOption.Temps) && ConfigurationSeuils.RecupererSeuilConfiguration(Objet.Seuil.Enum.BRIDATOEnumSeuil.HonorairesHorsTaxeRestantAFacturer).Actif)
                            {
                                oReturn.Add(RecupererIndicateurAvancementFacturationAlerte());
                            }
                            break;
                        // The graphic variant of fees progress is produced whenever Temps is
                        // available, whatever the threshold state.
                        case Superviseur.Enum.BRIDATOEnumIndicateur.HonorairesAvancementGraphique:
                            if (cnxDia.isOptionDisponible(Gestion.Connexion.Enum.BRIDATOEnumOption.Temps))
                            {
                                oReturn.Add(RecupererIndicateurAvancementFacturationGraphique());
                            }
                            break;
                        // The nine profitability cases cover turnover, cost price and gross
                        // margin, each for N, N-1 and N-2. They need only the Temps option.
                        case Superviseur.Enum.BRIDATOEnumIndicateur.RentabiliteChiffreAffairesN:
                            if (cnxDia.isOptionDisponible(Gestion.Connexion.Enum.BRIDATOEnumOption.Temps))
                            {
                                oReturn.Add(RecupererIndicateurRepartitionCAParMissionN());
                            }
                            break;
                        case Superviseur.Enum.BRIDATOEnumIndicateur.RentabiliteChiffreAffairesNMoins1:
                            if (cnxDia.isOptionDisponible(Gestion.Connexion.Enum.BRIDATOEnumOption.Temps))
                            {
                                oReturn.Add(RecupererIndicateurRepartitionCAParMissionNMoins1());
                            }
                            break;
                        case Superviseur.Enum.BRIDATOEnumIndicateur.RentabiliteChiffreAffairesNMoins2:
                            if (cnxDia.isOptionDisponible(Gestion.Connexion.Enum.BRIDATOEnumOption.Temps))
                            {
                                oReturn.Add(RecupererIndicateurRepartitionCAParMissionNMoins2());
                            }
                            break;
                        case Superviseur.Enum.BRIDATOEnumIndicateur.RentabiliteCoutRevientN:
                            if (cnxDia.isOptionDisponible(Gestion.Connexion.Enum.BRIDATOEnumOption.Temps))
                            {
                                oReturn.Add(RecupererIndicateurRepartitionCoutRevientParMissionN());
                            }
                            break;
                        case Superviseur.Enum.BRIDATOEnumIndicateur.RentabiliteCoutRevientNMoins1:
                            if (cnxDia.isOptionDisponible(Gestion.Connexion.Enum.BRIDATOEnumOption.Temps))
                            {
                                oReturn.Add(RecupererIndicateurRepartitionCoutRevientParMissionNMoins1());
                            }
                            break;
                        case Superviseur.Enum.BRIDATOEnumIndicateur.RentabiliteCoutRevientNMoins2:
                            if (cnxDia.isOptionDisponible(Gestion.Connexion.Enum.BRIDATOEnumOption.Temps))
                            {
                                oReturn.Add(RecupererIndicateurRepartitionCoutRevientParMissionNMoins2());
                            }
                            break;
                        case Superviseur.Enum.BRIDATOEnumIndicateur.RentabiliteMargeBruteN:
                            if (cnxDia.isOptionDisponible(Gestion.Connexion.Enum.BRIDATOEnumOption.Temps))
                            {
                                oReturn.Add(RecupererIndicateurRepartitionMargeBruteParMissionN());
                            }
                            break;
                        case Superviseur.Enum.BRIDATOEnumIndicateur.RentabiliteMargeBruteNMoins1:
                            if (cnxDia.isOptionDisponible(Gestion.Connexion.Enum.BRIDATOEnumOption.Temps))
                            {
                                oReturn.Add(RecupererIndicateurRepartitionMargeBruteParMissionNMoins1());
                            }
                            break;
                        case Superviseur.Enum.BRIDATOEnumIndicateur.RentabiliteMargeBruteNMoins2:
                            if (cnxDia.isOptionDisponible(Gestion.Connexion.Enum.BRIDATOEnumOption.Temps))
                            {
                                oReturn.Add(RecupererIndicateurRepartitionMargeBruteParMissionNMoins2());
                            }
                            break;
                    }
                }
            }

            // The order of the returned indicators follows the enum order, not the order of the
            // switch cases.
            return oReturn;
        }

        /// <summary>
        /// Méthode servant à récuperer l'indicateur d'avancement des charges.
        /// </summary>
        /// <returns>Objet correspondant à l'indicateur.</returns>
        public BRIDATOObjetIndicateur RecupererIndicateurAvancementCharges()
        {
            // The threshold's Avertissement and Critique are passed to the table as limits. Both
            // must have values, because Nullable.Value throws InvalidOperationException otherwise.
            BRIDATOObjetSeuilDetails oSeuil = ConfigurationSeuils.RecupererSeuilConfiguration(Objet.Seuil.Enum.BRIDATOEnumSeuil.ChargesNombreJoursAvantDateEcheance);

            //Filtre
            BRIDATOFiltreLCharge filhlcharg = new BRIDATOFiltreLCharge()
            {
                Dossiers = _Adresses.Keys.ToArray(),
                Debut = DateTime.Now.AddYears(-1),
                Fin = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.DaysInMonth(DateTime.Now.Year, DateTime.Now.Month))
            };

            // The filter covers every dossier of _Adresses from one year before now to the last
            // day of the current month at midnight. In a 31-day month, Fin is day 31 at 00:00. The
            // table is opened on cnx, not cnxDia.
            BRIDATOTableLcharge tabCacs = new BRIDATOTableLcharge(cnx);
            // Each dossier id maps to counts per BRIDATOEnumChargeObligation. The table does the
            // classification into EnCoursAvertissement and EnCoursCritique with the limits given,
            // so this method only reads the counts.
            Dictionary<long, Dictionary<Gestion.BRIDATOEnumChargeObligation, int>> dicoChargesParDossier = tabCacs.RecupererChargesParDossier(filhlcharg, oSeuil.Avertissement.Value, oSeuil.Critique.Value);

            //Extraction des infos.
            BRIDATOObjetIndicateur oIndicateur = new BRIDATOObjetIndicateur(Superviseur.Enum.BRIDATOEnumIndicateur.ChargesAvancement)
            {
                IndicateursAdresses = new List<BRIDATOObjetIndicateurAdresse>()
            };

            //Pour pourcentage
            int totalDossierChargesTerminee = 0;
            // Completed and total counts are summed over all dossiers, so the percentage is a
            // global ratio rather than an average of per-dossier ratios. For example, 1 of 1 and 0
            // of 9 give 1 of 10, which is 10 and not 50.
            int totalDossierCharges = 0;

            // Every returned dossier feeds the totals, while only dossiers with warning or
            // critical counts become alert entries.
            foreach (long iDossier in dicoChargesParDossier.Keys)
            {
                //Alertes
                BRIDATOObjetIndicateurAdresse oIndicateurAdresse = new BRIDATOObjetIndicateurAdresse()
                {
                    IdAdresse = iDossier,
                    Libelle = new List<string>()
                };

                // The inner dictionary is indexed directly, so RecupererChargesParDossier must
                // return every BRIDATOEnumChargeObligation key used here for each dossier, or a
                // KeyNotFoundException is thrown.
                int nbChargeAttention = dicoChargesParDossier[iDossier][Gestion.BRIDATOEnumChargeObligation.EnCoursAvertissement];
                // The state is set to Avertissement first so that a critical count can overwrite
                // it just below. A dossier with both counts keeps both labels but ends up
                // Critique.
                if (nbChargeAttention > 0)
                {
                    oIndicateurAdresse.Etat = Enum.BRIDATOEnumIndicateurAlerte.Avertissement;

                    // The suffix "s" makes both words plural when the count exceeds 1. A count of
                    // 3 gives " 3 charges proches de l'échéance", and a count of 1 gives " 1
                    // charge proche de l'échéance".
                    string libelleDossier = nbChargeAttention > 1 ? "s" : string.Empty;
                    oIndicateurAdresse.Libelle.Add($" {nbChargeAttention} charge{libelleDossier} proche{libelleDossier} de l'échéance");
                }

                int nbChargeCritique = dicoChargesParDossier[iDossier][Gestion.BRIDATOEnumChargeObligation.EnCoursCritique];
                if (nbChargeCritique > 0)
                {
                    // Assigned after the warning branch, so Critique always wins when both counts
                    // are positive.
                    oIndicateurAdresse.Etat = Enum.BRIDATOEnumIndicateurAlerte.Critique;

                    string libelleDossier = nbChargeCritique > 1 ? "s" : string.Empty;
                    oIndicateurAdresse.Libelle.Add($" {nbChargeCritique} charge{libelleDossier} en retard");
                }

                // Only dossiers whose Etat is no longer Aucun are added to the alert list.
                if (oIndicateurAdresse.Etat != Enum.BRIDATOEnumIndicateurAlerte.Aucun)
                {
                    oIndicateur.IndicateursAdresses.Add(oIndicateurAdresse);
                }

                //Alimentation du pourcentage
                totalDossierChargesTerminee += dicoChargesParDossier[iDossier][Gestion.BRIDATOEnumChargeObligation.Terminee];
                // Terminee and Total are read for every dossier, including those without alerts,
                // so quiet dossiers still weigh in the percentage.
                totalDossierCharges += dicoChargesParDossier[iDossier][Gestion.BRIDATOEnumChargeObligation.Total];
            }

            // Guards the division. With no charges in the window, Representation stays unset and
            // the indicator carries only its alert list. Otherwise, 45 completed out of 60 gives
            // 45 / 60 × 100 = 75. The decimal casts keep integer division from truncating 45 / 60
            // to 0.
            if (totalDossierCharges > 0)
            {
                //Représentation
                oIndicateur.Representation = new Objet.Representation.Avancement.BRIDATOObjetAvancement()
                {
                    Libelle = "Nombre de charge terminées sur le total des charges jusqu'au dernier jour du mois.",
                    Pourcentage = ((decimal)totalDossierChargesTerminee / (decimal)totalDossierCharges) * 100m
                };
            }

            // The alert list is always created, so callers get an empty list rather than null when
            // no dossier is in alert.
            return oIndicateur;
        }

        /// <summary>
        /// Méthode servant à récuperer l'indicateur des charges collaborateurs non terminées.
        /// </summary>
        /// <returns>Objet correspondant à l'indicateur.</returns>
        public BRIDATOObjetIndicateur RecupererIndicateurChargesCollabEnCours()
        {
            // A new business object is created on cnxDia at each call.
            BRIDATOMetierCharge acddCharge = new BRIDATOMetierCharge(cnxDia);

            // The count covers the dossiers of _Adresses at the current time. Passing false is
            // what separates this from the late-charges variant, which passes true.
            int nbCharges = acddCharge.RecupererNombreChargesCollab(_Adresses.Keys.ToArray(), DateTime.Now, false);

            // The counter is created empty and its value is set through a cast just after. This
            // indicator has no per-dossier alerts.
            BRIDATOObjetIndicateur oIndicateur = new BRIDATOObjetIndicateur(Superviseur.Enum.BRIDATOEnumIndicateur.ChargesEnCoursCollaborateur)
            {
                Representation = new Hyperviseur.Objet.BRIDATOObjetCompteur()
            };
            ((Hyperviseur.Objet.BRIDATOObjetCompteur)oIndicateur.Representation).Valeur = nbCharges;

            return oIndicateur;
        }

        /// <summary>
        /// Méthode servant à récuperer l'indicateur des charges collaborateurs en retard.
        /// </summary>
        /// <returns>Objet correspondant à l'indicateur.</returns>

        public BRIDATOObjetIndicateur RecupererIndicateurChargesCollabRetard()
        {
            // Built like the in-progress variant, on cnxDia.
            BRIDATOMetierCharge acddCharge = new BRIDATOMetierCharge(cnxDia);

            // The only difference from the in-progress variant is the true flag passed here.
            int nbCharges = acddCharge.RecupererNombreChargesCollab(_Adresses.Keys.ToArray(), DateTime.Now, true);

            BRIDATOObjetIndicateur oIndicateur = new BRIDATOObjetIndicateur(Superviseur.Enum.BRIDATOEnumIndicateur.ChargesEnRetardCollaborateur)
            {
                Representation = new Hyperviseur.Objet.BRIDATOObjetCompteur()
            };
            ((Hyperviseur.Objet.BRIDATOObjetCompteur)oIndicateur.Representation).Valeur = nbCharges;

            return oIndicateur;
        }

        /// <summary>
        /// Méthode servant à récuperer l'indicateur d'avancement des obligations.
        /// </summary>
        /// <returns>Objet correspondant à l'indicateur.</returns>
        public BRIDATOObjetIndicateur RecupererIndicateurAvancementObligations()
        {
            // Avertissement and Critique of the obligations threshold must have values, because
            // .Value is read below.
            BRIDATOObjetSeuilDetails oSeuil = ConfigurationSeuils.RecupererSeuilConfiguration(Objet.Seuil.Enum.BRIDATOEnumSeuil.ObligationsNombreJoursAvantDateEcheance);

            //Filtre
            BRIDATOFiltreObligation fil = new BRIDATOFiltreObligation()
            {
                Dossiers = _Adresses.Keys.ToArray(),
                Debut = DateTime.Now.AddYears(-1),
                Fin = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.DaysInMonth(DateTime.Now.Year, DateTime.Now.Month))
            };

            // The table is opened on cnx, the same connection used by the charges table. The
            // filter spans one year back up to the last day of the current month at midnight.
            BRIDATOTableObligation tabObligation = new Gestion.BRIDATOTableObligation(cnx);
            // The same per-dossier count structure as for charges is returned, with the warning
            // and critical limits applied by the table.
            Dictionary<long, Dictionary<Gestion.BRIDATOEnumChargeObligation, int>> dicoObligationsParDossier = tabObligation.RecupererObligationsParDossier(fil, oSeuil.Avertissement.Value, oSeuil.Critique.Value);

            //Extraction des infos.
            BRIDATOObjetIndicateur oIndicateur = new BRIDATOObjetIndicateur(Superviseur.Enum.BRIDATOEnumIndicateur.ObligationsAvancement)
            {
                IndicateursAdresses = new List<BRIDATOObjetIndicateurAdresse>()
            };

            //Pour pourcentage
            int totalDossierObligationTerminee = 0;
            // The totals are summed over all dossiers to give one global completion ratio.
            int totalDossierObligation = 0;

            foreach (long iDossier in dicoObligationsParDossier.Keys)
            {
                //Alertes
                BRIDATOObjetIndicateurAdresse oIndicateurAdresse = new BRIDATOObjetIndicateurAdresse()
                {
                    IdAdresse = iDossier,
                    Libelle = new List<string>()
                };

                // The obligations dictionary is read with direct indexing, so every key used here
                // must be present for each dossier.
                int nbChargeAttention = dicoObligationsParDossier[iDossier][Gestion.BRIDATOEnumChargeObligation.EnCoursAvertissement];
                // Warning first so that a critical count can overwrite the state below.
                if (nbChargeAttention > 0)
                {
                    oIndicateurAdresse.Etat = Enum.BRIDATOEnumIndicateurAlerte.Avertissement;

                    string libelleDossier = nbChargeAttention > 1 ? "s" : string.Empty;
                    // Pluralised like the charges label: 2 gives " 2 obligations proches de
                    // l'échéance".
                    oIndicateurAdresse.Libelle.Add($" {nbChargeAttention} obligation{libelleDossier} proche{libelleDossier} de l'échéance");
                }

                int nbChargeCritique = dicoObligationsParDossier[iDossier][Gestion.BRIDATOEnumChargeObligation.EnCoursCritique];
                if (nbChargeCritique > 0)
                {
                    // Overrides Avertissement when both counts are positive. Both labels stay in
                    // the list.
                    oIndicateurAdresse.Etat = Enum.BRIDATOEnumIndicateurAlerte.Critique;

                    string libelleDossier = nbChargeCritique > 1 ? "s" : string.Empty;
                    oIndicateurAdresse.Libelle.Add($" {nbChargeCritique} obligation{libelleDossier} en retard");
                }

                // A dossier is kept when at least one of the two counts is positive. The test uses
                // the counts themselves rather than Etat.
                if (nbChargeAttention > 0 || nbChargeCritique > 0)
                {
                    oIndicateur.IndicateursAdresses.Add(oIndicateurAdresse);
                }

                //Alimentation du pourcentage
                totalDossierObligationTerminee += dicoObligationsParDossier[iDossier][Gestion.BRIDATOEnumChargeObligation.Terminee];
                // Dossiers without alerts still add to the totals.
                totalDossierObligation += dicoObligationsParDossier[iDossier][Gestion.BRIDATOEnumChargeObligation.Total];
            }

            // Prevents division by zero. For example, 30 completed out of 40 gives 75, and with no
            // obligations Representation is left unset.
            if (totalDossierObligation > 0)
            {
                //Représentation
                oIndicateur.Representation = new Objet.Representation.Avancement.BRIDATOObjetAvancement()
                {
                    Libelle = "Nombre d'obligations terminées sur le total des obligations jusqu'au dernier jour du mois.",
                    Pourcentage = ((decimal)totalDossierObligationTerminee / (decimal)totalDossierObligation) * 100m
                };
            }

            return oIndicateur;
        }

        /// <summary>
        /// Méthode servant à récuperer l'indicateur des obligations collaborateurs non terminées.
        /// </summary>
        /// <returns>Objet correspondant à l'indicateur.</returns>
        public BRIDATOObjetIndicateur RecupererIndicateurObligationsCollabEnCours()
        {
            // A new obligations business object is created on cnxDia at each call.
            BRIDATOMetierObligation acddObligation = new BRIDATOMetierObligation(cnxDia);

            // False selects the in-progress count, and the late variant passes true.
            int nbObligations = acddObligation.RecupererNombreObligationsCollab(_Adresses.Keys.ToArray(), DateTime.Now, false);

            // The counter is filled through a cast after construction. There are no per-dossier
            // alerts.
            BRIDATOObjetIndicateur oIndicateur = new BRIDATOObjetIndicateur(Superviseur.Enum.BRIDATOEnumIndicateur.ObligationsEnCoursCollaborateur)
            {
                Representation = new Hyperviseur.Objet.BRIDATOObjetCompteur()
            };
            ((Hyperviseur.Objet.BRIDATOObjetCompteur)oIndicateur.Representation).Valeur = nbObligations;

            return oIndicateur;
        }

        /// <summary>
        /// Méthode servant à récuperer l'indicateur des obligations collaborateurs en retard.
        /// </summary>
        /// <returns>Objet correspondant à l'indicateur.</returns>

        public BRIDATOObjetIndicateur RecupererIndicateurObligationsCollabEnRetard()
        {
            BRIDATOMetierObligation acddObligation = new BRIDATOMetierObligation(cnxDia);

            // Identical to the in-progress variant except for the true flag.
            int nbObligations = acddObligation.RecupererNombreObligationsCollab(_Adresses.Keys.ToArray(), DateTime.Now, true);

            BRIDATOObjetIndicateur oIndicateur = new BRIDATOObjetIndicateur(Superviseur.Enum.BRIDATOEnumIndicateur.ObligationsEnRetardCollaborateur)
            {
                Representation = new Hyperviseur.Objet.BRIDATOObjetCompteur()
            };
            ((Hyperviseur.Objet.BRIDATOObjetCompteur)oIndicateur.Representation).Valeur = nbObligations;

            return oIndicateur;
        }

        /// <summary>
        /// Méthode servant à récuperer l'indicateur des temps non facturés.
        /// </summary>
        /// <returns>Objet correspondant à l'indicateur.</returns>
        public BRIDATOObjetIndicateur RecupererIndicateurAvancementTempsNonFactures()
        {
            // Avertissement is the amount from which a dossier is reported, and Critique the
            // amount from which it turns critical.
            BRIDATOObjetSeuilDetails oSeuil = ConfigurationSeuils.RecupererSeuilConfiguration(Objet.Seuil.Enum.BRIDATOEnumSeuil.TempsNonFactures);

            //2 mois
            DateTime dtLimite = DateTime.Now.AddMonths(-2);

            //Extraction
            BRIDATOTableTemps tabTemps = new BRIDATOTableTemps(cnxDia);
            // Each entry gives a dossier's TotalCoutTemps and TotalPrixVenteNonFacture. The limit
            // passed is two months before now.
            Dictionary<long, (decimal TotalCoutTemps, decimal TotalPrixVenteNonFacture)> dicoTotalPrixTempsNonFactureParDossier = tabTemps.RecupererTotalPrixVenteTempsParDossierSurExerciceCourant(_Adresses.Keys.ToArray(), dtLimite);

            //Extraction des infos.
            BRIDATOObjetIndicateur oIndicateur = new BRIDATOObjetIndicateur(Superviseur.Enum.BRIDATOEnumIndicateur.TempsNonFactures)
            {
                IndicateursAdresses = new List<BRIDATOObjetIndicateurAdresse>()
            };

            // Only dossiers present in the returned dictionary can raise an alert.
            foreach (long iDossier in dicoTotalPrixTempsNonFactureParDossier.Keys)
            {
                //Extraction.
                decimal dTempsNonFacture = dicoTotalPrixTempsNonFactureParDossier[iDossier].TotalPrixVenteNonFacture;

                // A dossier is reported when its amount is not below Avertissement. When
                // Avertissement has no value, the lifted comparison is false and every dossier
                // passes. With Avertissement 1000 and Critique 5000, an amount of 800 is skipped,
                // 1200 gives Avertissement, and 5000 gives Critique. The label shows the raw
                // decimal followed by €.
                if (!(dTempsNonFacture < (decimal?)oSeuil.Avertissement))
                {
                    BRIDATOObjetIndicateurAdresse obDossier = new BRIDATOObjetIndicateurAdresse()
                    {
                        IdAdresse = iDossier,
                        Etat = dTempsNonFacture < Convert.ToDecimal(oSeuil.Critique) ? Enum.BRIDATOEnumIndicateurAlerte.Avertissement : Enum.BRIDATOEnumIndicateurAlerte.Critique,
                        Libelle = new List<string>()
                        {
                            $"{dicoTotalPrixTempsNonFactureParDossier[iDossier].TotalPrixVenteNonFacture}€ de temps non facturés"
                        }
                    };

                    //Ajout de l'indicateur.
                    oIndicateur.IndicateursAdresses.Add(obDossier);
                }
            }

            // The denominator is the summed TotalCoutTemps of all dossiers, and the numerator is
            // the summed TotalPrixVenteNonFacture. The result is unbilled sale value as a share of
            // time cost: 500 over 2000 gives 25. The value can exceed 100 when unbilled sale value
            // is larger than cost.
            decimal totalGeneralTempsNonFacture = dicoTotalPrixTempsNonFactureParDossier.Select(T => T.Value.TotalCoutTemps).Sum();
            // A total of zero or less leaves Representation unset, which avoids a division by
            // zero.
            if (totalGeneralTempsNonFacture > 0)
            {
                //Représentation
                oIndicateur.Representation = new Objet.Representation.Avancement.BRIDATOObjetAvancement()
                {
                    Libelle = "Temps saisis non facturés sur N",
                    Pourcentage = (dicoTotalPrixTempsNonFactureParDossier.Select(T => T.Value.TotalPrixVenteNonFacture).Sum() / totalGeneralTempsNonFacture) * 100m
                };
            }

            // The alert list exists even when no dossier reaches the warning amount.
            return oIndicateur;
        }
        #endregion
    }
}
