/*
 * Builds the tile lists (BRIDATOTuile) for the client, collaborator, mobile and configuration
 * pages, and saves, edits, resets and deletes tile records. System tiles start from maps of
 * BRIDATOEnumTuile to BRIDATOEnumOptionWeb. Each map is filled according to the connection mode,
 * security functions, licence options and the current dossier. ConstruireTuileSysteme then pairs
 * each entry with its cached record and display order. Custom tiles come from records read through
 * tableWebTuiles and are filtered by page, security and licence. Public list methods join both
 * sources, may run FusionnerTuile to expand URL tags, drop tiles with no usable URL and sort by
 * ordre.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Gestion.Securite;
using BRIDATO.Log;
using BRIDATO.SQL;
using BRIDATO.Util;

namespace BRIDATO.DiaClient.Metier
{
    /// <summary>
    /// Relies on the base class for cnxDia, which every method reads for the connection mode, the
    /// security checks, the licence options, the web parameters and the current dossier.
    /// </summary>
    public class BRIDATOMetierTuiles : BRIDATOMetierDia
    {
        /// <summary>
        /// Built once in the constructor and shared by every method. Its in-memory collections
        /// tuilesEnBase and tuileOrdre supply the stored record and the display order of each tile.
        /// </summary>
        private readonly BRIDATOTableWeb_tuiles tableWebTuiles;

        /// <summary>
        /// Backing field for MetierFusion. It stays null until a URL is first merged.
        /// </summary>
        private BRIDATOMetierFusion _metierFusion;

        /// <summary>
        /// Lazily creates the merge helper on first use, so instances that never merge URLs never
        /// build it. The recipient is chosen once, from the connection mode at that moment, and is
        /// not updated if the mode changes later.
        /// </summary>
        private BRIDATOMetierFusion MetierFusion
        {
            get
            {
                if (_metierFusion == null)
                {
                    _metierFusion = new BRIDATOMetierFusion(cnxDia);

                    // Collaborator mode uses the current collaborator, Dossier mode the current
                    // address and ClientWeb mode the current web user. Any other mode leaves the
                    // helper with no recipient.
                    switch (cnxDia.Mode)
                    {
                        case BRIDATOEnumTypeConnexion.Collaborateur:
                            _metierFusion.setDestinataire(cnxDia.collabEnCours);
                            break;
                        case BRIDATOEnumTypeConnexion.Dossier:
                            _metierFusion.setDestinataire(cnxDia.adresseEnCours);
                            break;
                        case BRIDATOEnumTypeConnexion.ClientWeb:
                            _metierFusion.setDestinataire(cnxDia.webuserEnCours);
                            break;
                    }
                }

                return _metierFusion;
            }

            // Replaces the cached helper. Setting null makes the next read build a new one with
            // the current connection mode.
            set => _metierFusion = value;
        }

        /// <summary>
        /// Every list and build method depends on the table cache, so the cache is prepared here,
        /// before any of them can run.
        /// </summary>
        public BRIDATOMetierTuiles(BRIDATOBddDiaClientCnx cnx) : base(cnx)
        {
            tableWebTuiles = new BRIDATOTableWeb_tuiles(cnxDia);

            // Must run before ConstruireTuileSysteme or ConstruireTuilePerso read tuilesEnBase or
            // tuileOrdre.
            tableWebTuiles.PreparerTuilesEnCache();
        }

        /// <summary>
        /// Lazy map from each tile enum member to the web option declared in its
        /// BRIDATOAttributTuile. It is filled on first access to OptionParTuile.
        /// </summary>
        private Dictionary<BRIDATOEnumTuile, BRIDATOEnumOptionWeb> optionParTuile;

        /// <summary>
        /// Holds one entry for every BRIDATOEnumTuile member, so later TryGetValue calls on it
        /// always find the key. The client branch of RecupererTuilesSysteme also searches it in
        /// reverse, from option to tile.
        /// </summary>
        private Dictionary<BRIDATOEnumTuile, BRIDATOEnumOptionWeb> OptionParTuile
        {
            get
            {
                if (optionParTuile == null)
                {
                    optionParTuile = new Dictionary<BRIDATOEnumTuile, BRIDATOEnumOptionWeb>();

                    foreach (BRIDATOEnumTuile enumTuile in Enum.GetValues(typeof(BRIDATOEnumTuile)))
                    {
                        // Each enum member is expected to carry BRIDATOAttributTuile, because the
                        // result is dereferenced on the next line with no null check.
                        BRIDATOAttributTuile gAttr = enumTuile.GetType().GetField(enumTuile.ToString()).GetCustomAttribute<BRIDATOAttributTuile>();
                        BRIDATOEnumOptionWeb eOption = gAttr.OptionWeb;

                        // Enum.GetValues returns each member once, so Add cannot meet a duplicate
                        // key here.
                        optionParTuile.Add(enumTuile, eOption);
                    }
                }

                return optionParTuile;
            }
        }

        /// <summary>
        /// Récupère les tuiles sans GestionAcces
        /// </summary>
        /// <returns>Tableau de tuiles</returns>
        public BRIDATOTuile[] RecupererTuiles()
        {
            // Préparation de la liste
            List<BRIDATOTuile> listeTuiles = new List<BRIDATOTuile>();

            // Tuiles de la page "Configuration"
            listeTuiles.AddRange(RecupererTuilesSysteme(BRIDATOEnumTuileType.Configuration));

            // Tuiles personnalisées
            listeTuiles.AddRange(RecupererTuilesPersonnalisees(BRIDATOEnumTuileType.Configuration));

            // On trie les accès
            listeTuiles = listeTuiles.OrderBy(T => T.ordre).ToList();

            // On retourne le tout sous forme de tableau
            return listeTuiles.ToArray();
        }

        /// <summary>
        /// Récupère les tuiles de type "Web"
        /// </summary>
        /// <returns>Tableau de tuiles</returns>
        public BRIDATOTuile[] RecupererTuilesWeb()
        {
            // Préparation de la liste
            List<BRIDATOTuile> listeTuiles = new List<BRIDATOTuile>();

            // Tuiles de la page "Dossiers"
            listeTuiles.AddRange(RecupererTuilesSysteme(BRIDATOEnumTuileType.Client));

            // Tuiles personnalisées
            listeTuiles.AddRange(RecupererTuilesPersonnalisees(BRIDATOEnumTuileType.Client));

            // On ne retourne que les tuiles avec URL
            return listeTuiles.Count == 0
                ? new BRIDATOTuile[] { }
                : listeTuiles.Select(FusionnerTuile)
                    .Where(T => !string.IsNullOrEmpty(T.url))
                    .OrderBy(T => T.ordre)
                    .ToArray();
        }

        /// <summary>
        /// Mobile list. It holds the client-page tiles, plus the collaborator-page tiles when the
        /// user is a collaborator. Tiles are kept only when their mobile URL is non-empty after
        /// merging.
        /// </summary>
        public BRIDATOTuile[] RecupererTuilesMobile()
        {
            // Préparation de la liste
            List<BRIDATOTuile> listeTuiles = new List<BRIDATOTuile>();

            // Tuiles de la page "Dossiers"
            listeTuiles.AddRange(RecupererTuilesSysteme(BRIDATOEnumTuileType.Client));

            // Tuiles personnalisées
            listeTuiles.AddRange(RecupererTuilesPersonnalisees(BRIDATOEnumTuileType.Client));

            // Tuiles de la page 'Collaborateurs'
            if (cnxDia.estUnCollaborateur)
            {
                // Tuiles de la page "Collaborateurs"
                listeTuiles.AddRange(RecupererTuilesSysteme(BRIDATOEnumTuileType.Collaborateur));

                // Tuiles personnalisées
                listeTuiles.AddRange(RecupererTuilesPersonnalisees(BRIDATOEnumTuileType.Collaborateur));
            }

            // On supprime la tuile espace salarié pour les salariés
            if (cnxDia.estUnSalarie)
            {
                // Salaried users lose the employee-space tile, matched by its option number. This
                // happens before merging, so that tile never reaches FusionnerTuile.
                listeTuiles.RemoveAll(T => T.iOption == (long)BRIDATOEnumOptionWeb.EspaceSalarie);
            }

            

            // On ne retourne que les tuiles avec URL
            return listeTuiles.Count == 0
                ? new BRIDATOTuile[] { }
                : listeTuiles.Select(FusionnerTuile)
                    .Where(T => !string.IsNullOrEmpty(T.urlMobile))
                    .OrderBy(T => T.ordre)
                    .ToArray();
        }

        /// <summary>
        /// Récupère les tuiles de collaborateurs accessibles depuis iSuite mobile
        /// </summary>
        /// <returns>Tableau de tuiles</returns>
        public BRIDATOTuile[] RecupererTuilesCollaborateur()
        {
            // Préparation de la liste
            List<BRIDATOTuile> listeTuiles = new List<BRIDATOTuile>();

            // Tuiles de la page "Collaborateurs"
            listeTuiles.AddRange(RecupererTuilesSysteme(BRIDATOEnumTuileType.Collaborateur));

            // Tuiles personnalisées
            listeTuiles.AddRange(RecupererTuilesPersonnalisees(BRIDATOEnumTuileType.Collaborateur));

            // Unlike RecupererTuilesWeb, this filters on the raw url before merging. A tile whose
            // URL only becomes empty after merging is still returned.
            return listeTuiles.Where(T => !string.IsNullOrEmpty(T.url))
                .Select(FusionnerTuile)
                .OrderBy(T => T.ordre)
                .ToArray();
        }

        /// <summary>
        /// Only the custom collaborator tiles, with no system tiles. They are filtered on the raw
        /// url, then merged and sorted by ordre.
        /// </summary>
        public BRIDATOTuile[] RecupererTuilesPersonnaliseesCollaborateur()
        {
            return RecupererTuilesPersonnalisees(BRIDATOEnumTuileType.Collaborateur)
                .Where(T => !string.IsNullOrEmpty(T.url))
                .Select(FusionnerTuile)
                .OrderBy(T => T.ordre)
                .ToArray();
        }

        /// <summary>
        /// Custom tiles are added for the Configuration page, which skips every security check (see
        /// RecupererTuilesPersonnalisees). The system part throws for users who may not manage
        /// accesses.
        /// </summary>
        public BRIDATOTuile[] RecupererTuilesConfiguration()
        {
            // Préparation de la liste
            List<BRIDATOTuile> listeTuilesConfig = new List<BRIDATOTuile>();

            // Page configuration
            listeTuilesConfig.AddRange(RecupererTuilesSystemeConfiguration());

            // Tuiles personnalisées
            listeTuilesConfig.AddRange(RecupererTuilesPersonnalisees(BRIDATOEnumTuileType.Configuration));

            // On supprime les images temporaires
            SupprimerImagesTemporaire();

            // OrderBy on a bool puts false before true, so collaborator tiles (bDossier false)
            // come first. Each group is then sorted by ordre.
            return listeTuilesConfig.OrderBy(T => T.bDossier) // bDossier to bool => tuiles collab inférieur à 0 et tuiles client supérieur à 0
                .ThenBy(T => T.ordre)
                .ToArray();
        }

        /// <summary>
        /// Both arguments to Concat are evaluated at once, so the access check in
        /// RecupererTuilesSystemeGestionAcces throws here and not during enumeration. Only
        /// Client-page custom tiles are appended, without merging or sorting.
        /// </summary>
        public IEnumerable<BRIDATOTuile> RecupererTuilesGestionAcces(bool bypassDossierEnCours = false) => RecupererTuilesSystemeGestionAcces(bypassDossierEnCours).Concat(RecupererTuilesPersonnalisees(BRIDATOEnumTuileType.Client));

        /// <summary>
        /// Joins collaborator system and custom tiles with the configuration system tiles, unsorted
        /// and unmerged. A duplicate tile can appear once per source.
        /// </summary>
        public BRIDATOTuile[] RecupererTuilesAutoriseesDuCollaborateur()
        {
            List<BRIDATOTuile> autorisations = new List<BRIDATOTuile>();

            // Page "Collaborateur"
            autorisations.AddRange(RecupererTuilesSysteme(BRIDATOEnumTuileType.Collaborateur));

            // Page "Collaborateur"
            autorisations.AddRange(RecupererTuilesPersonnalisees(BRIDATOEnumTuileType.Collaborateur));

            // Page "Configuration"
            autorisations.AddRange(RecupererTuilesSystemeConfiguration());

            // This throws before returning if RecupererTuilesSystemeConfiguration refuses the
            // profile.
            return autorisations.ToArray();
        }

        /// <summary>
        /// Récupère les tuiles système groupées de la page d'accueil ERP
        /// </summary>
        /// <returns>Tableau de tuiles</returns>
        public BRIDATOTuile[] RecupererTuilesAccueilERP()
        {
            // Keeps system client tiles that belong to a group (Groupe has a value) and have a raw
            // url. Custom tiles are never included.
            return RecupererTuilesSysteme(BRIDATOEnumTuileType.Client)
                .Where(T => T.Groupe.HasValue && !string.IsNullOrEmpty(T.url))
                .OrderBy(T => T.ordre)
                .ToArray();
        }

        /// <summary>
        /// Génere les tuiles système (Simply ERP)
        /// </summary>
        /// <param name="bypassDossierEnCours"></param>
        /// <returns></returns>
        private BRIDATOTuile[] RecupererTuilesSystemeGestionAcces(bool bypassDossierEnCours = false)
        {
            // Gestion des accès
            if (cnxDia.Securite.isSecurise(BRIDATOEnumSecuriteFct.isuiteERP_GestionAccès) || !cnxDia.estUnCollaborateur)
            {
                // The refusal applies only when a connection mode is set. With mode Aucune the
                // method goes on even for secured or non-collaborator users.
                if (cnxDia.Mode != BRIDATOEnumTypeConnexion.Aucun)
                {
                    throw new BRIDATOException("Votre profil n'est pas autorisé à accéder à la gestion des accès.");
                }
            }

            // Unlike RecupererTuilesSysteme, these checks ignore per-tile security functions. They
            // only look at licences, dossier links and the bypass flag, so the access-management
            // screen can list tiles the current user could not open.
            Dictionary<BRIDATOEnumTuile, BRIDATOEnumOptionWeb> listeTuiles = new Dictionary<BRIDATOEnumTuile, BRIDATOEnumOptionWeb>
            {
                // Renseignement des codes client
                { BRIDATOEnumTuile.RenseignementProspect, BRIDATOEnumOptionWeb.SaisieProspect }
            };

            // Commercial
            if (cnxDia.isOptionDisponible(BRIDATOEnumOption.Mobilier))
            {
                listeTuiles.Add(BRIDATOEnumTuile.Commercial, BRIDATOEnumOptionWeb.Commercial);
            }

            // Tableaux de bord
            if (cnxDia.isOptionDisponible(BRIDATOEnumOption.Publication))
            {
                listeTuiles.Add(BRIDATOEnumTuile.Publication, BRIDATOEnumOptionWeb.TableauBord);
                listeTuiles.Add(BRIDATOEnumTuile.PublicationIntelligente, BRIDATOEnumOptionWeb.PublicationIntelligente);
            }

            // Comptabilité
            // L'accès à la comptabilité est bypassé en fonction du bypassDossierEnCours pour avoir l'accès depuis la tuile dans le bandeau pour wiki
            if (bypassDossierEnCours || !string.IsNullOrEmpty(cnxDia.adresseEnCours?.sDosscpta))
            {
                // The four accounting tiles are added together. They need either the bypass or a
                // non-empty accounting dossier code on the current address; a null address counts
                // as empty.
                listeTuiles.Add(BRIDATOEnumTuile.Comptabilité, BRIDATOEnumOptionWeb.Comptabilité);
                listeTuiles.Add(BRIDATOEnumTuile.Pilotage, BRIDATOEnumOptionWeb.Pilotage);
                listeTuiles.Add(BRIDATOEnumTuile.Classement, BRIDATOEnumOptionWeb.Classement);
                listeTuiles.Add(BRIDATOEnumTuile.GestionClientsEtFinalisations, BRIDATOEnumOptionWeb.GestionClientsEtFinalisations);
            }

            // Paie
            // L'accès à la paie est bypassé en fonction du bypassDossierEnCours pour avoir l'accès depuis la tuile dans le bandeau pour wiki
            if (bypassDossierEnCours || !string.IsNullOrEmpty(cnxDia.adresseEnCours?.sDosspaie))
            {
                // The iPaie tile needs only a payroll dossier code here, whereas the client page
                // also requires a stored iPaie link.
                listeTuiles.Add(BRIDATOEnumTuile.iPaie, BRIDATOEnumOptionWeb.iPaie);
            }

            // BRIDATO Paie
            if (cnxDia.isOptionDisponible(BRIDATOEnumOption.GestionTableauBordDynamique))
            {
                BRIDATOMetierPptBord metier = new BRIDATOMetierPptBord(cnxDia);
                // && binds tighter than ||, so the bypass alone is enough. Otherwise the current
                // address must exist and have a BRIDATOPaie link.
                if (bypassDossierEnCours || cnxDia.adresseEnCours != null && metier.RecupererLiaisonBRIDATOPaie(cnxDia.adresseEnCours.idId) != null)
                {
                    listeTuiles.Add(BRIDATOEnumTuile.BRIDATOPaie, BRIDATOEnumOptionWeb.BRIDATOPaie);
                }
            }

            // Espace salarié
            if (listeTuiles.ContainsKey(BRIDATOEnumTuile.BRIDATOPaie) || listeTuiles.ContainsKey(BRIDATOEnumTuile.iPaie))
            {
                // Depends on the two paie entries above, so it must stay after them. It is added
                // when either paie tile is present.
                listeTuiles.Add(BRIDATOEnumTuile.EspaceSalarie, BRIDATOEnumOptionWeb.EspaceSalarie);
            }

            // MEG
            if (bypassDossierEnCours || BRIDATOMetierMeg.isMegConfigure(cnxDia))
            {
                // With the bypass set, isMegConfigure is not called at all.
                listeTuiles.Add(BRIDATOEnumTuile.MEG, BRIDATOEnumOptionWeb.MEG);
            }

            // Retour
            listeTuiles.Add(BRIDATOEnumTuile.Retour, BRIDATOEnumOptionWeb.Aucune);

            // Gestion des accès
            listeTuiles.Add(BRIDATOEnumTuile.GestionDesAcces, BRIDATOEnumOptionWeb.GestionDesAcces);

            // These four entries are always added, with no licence or parameter check.
            listeTuiles.Add(BRIDATOEnumTuile.DetailsSageWaibi, BRIDATOEnumOptionWeb.DetailsSageWaibi);
            listeTuiles.Add(BRIDATOEnumTuile.Propositions, BRIDATOEnumOptionWeb.Propositions);
            listeTuiles.Add(BRIDATOEnumTuile.Parametrage, BRIDATOEnumOptionWeb.Parametrage);
            listeTuiles.Add(BRIDATOEnumTuile.Formulaires, BRIDATOEnumOptionWeb.Formulaires);

            // Tableau de bord
            if (cnxDia.parametresWeb.getParamBool("CHIFT", "PILOTAGE", false))
            {
                // Controlled only by a boolean web parameter that defaults to false. The client
                // page also checks the TableauDeBordKPI licence option.
                listeTuiles.Add(BRIDATOEnumTuile.TableauDeBordKPI, BRIDATOEnumOptionWeb.TableauDeBordKPI);
            }

            // Every tile is built with surcharge true, whatever the connection mode.
            return listeTuiles.Select(T => ConstruireTuileSysteme(T.Key, T.Value, true)).ToArray();
        }

        /// <summary>
        /// Génère les tuiles système (Simply ERP) pour la page configuration
        /// </summary>
        /// <returns></returns>
        private BRIDATOTuile[] RecupererTuilesSystemeConfiguration()
        {
            // Page non sécurisée
            if (cnxDia.Securite.isSecurise(BRIDATOEnumSecuriteFct.isuiteERP_GestionAccès) || !cnxDia.estUnCollaborateur)
            {
                // Unlike RecupererTuilesSystemeGestionAcces, this check has no mode exception. Any
                // non-collaborator, or a collaborator whose access-management function is secured,
                // is refused.
                throw new BRIDATOException("Votre profil n'est pas autorisé à accéder à la configuration des accès");
            }

            // Fixed set listed whatever the current dossier or links, so the configuration page
            // can set up tiles that no current dossier uses.
            Dictionary<BRIDATOEnumTuile, BRIDATOEnumOptionWeb> listeTuiles = new Dictionary<BRIDATOEnumTuile, BRIDATOEnumOptionWeb>
            {
                // 'Globale"
                { BRIDATOEnumTuile.RenseignementProspect, BRIDATOEnumOptionWeb.SaisieProspect },

                // 'Comptabilité'
                { BRIDATOEnumTuile.Comptabilité, BRIDATOEnumOptionWeb.Comptabilité },
                { BRIDATOEnumTuile.Classement, BRIDATOEnumOptionWeb.Classement },
                { BRIDATOEnumTuile.GestionClientsEtFinalisations, BRIDATOEnumOptionWeb.GestionClientsEtFinalisations },
                { BRIDATOEnumTuile.Pilotage, BRIDATOEnumOptionWeb.Pilotage },

                // 'Paie'
                { BRIDATOEnumTuile.iPaie, BRIDATOEnumOptionWeb.iPaie },
                { BRIDATOEnumTuile.EspaceSalarie, BRIDATOEnumOptionWeb.EspaceSalarie },

                // Retour
                { BRIDATOEnumTuile.Retour, BRIDATOEnumOptionWeb.Aucune },

                // Gestion des accès
                { BRIDATOEnumTuile.GestionDesAcces, BRIDATOEnumOptionWeb.GestionDesAcces },

                // 'Outil'
                { BRIDATOEnumTuile.MEG, BRIDATOEnumOptionWeb.MEG },

                { BRIDATOEnumTuile.DetailsSageWaibi, BRIDATOEnumOptionWeb.DetailsSageWaibi },

                // Propositions
                { BRIDATOEnumTuile.Propositions, BRIDATOEnumOptionWeb.Propositions },
                { BRIDATOEnumTuile.Parametrage, BRIDATOEnumOptionWeb.Parametrage },
                { BRIDATOEnumTuile.Formulaires, BRIDATOEnumOptionWeb.Formulaires },
            };

            // Commercial
            if (cnxDia.isOptionDisponible(BRIDATOEnumOption.Mobilier))
            {
                // The same licence gates as the access-management list, without any dossier
                // condition.
                listeTuiles.Add(BRIDATOEnumTuile.Commercial, BRIDATOEnumOptionWeb.Commercial);
            }

            // Tableaux de bord
            if (cnxDia.isOptionDisponible(BRIDATOEnumOption.Publication))
            {
                // Both dashboard tiles share the Publication licence.
                listeTuiles.Add(BRIDATOEnumTuile.Publication, BRIDATOEnumOptionWeb.TableauBord);
                listeTuiles.Add(BRIDATOEnumTuile.PublicationIntelligente, BRIDATOEnumOptionWeb.PublicationIntelligente);
            }

            // Option BRIDATO Paie
            if (cnxDia.isOptionDisponible(BRIDATOEnumOption.GestionTableauBordDynamique))
            {
                // Only the licence is checked; no BRIDATOPaie link to a dossier is needed on the
                // configuration page.
                listeTuiles.Add(BRIDATOEnumTuile.BRIDATOPaie, BRIDATOEnumOptionWeb.BRIDATOPaie);
            }

            // Option Tableau de Bord Dynamique
            if (cnxDia.parametresWeb.getParamBool("CHIFT", "PILOTAGE", false))
            {
                // Same boolean web parameter as in RecupererTuilesSystemeGestionAcces, defaulting
                // to false.
                listeTuiles.Add(BRIDATOEnumTuile.TableauDeBordKPI, BRIDATOEnumOptionWeb.TableauDeBordKPI);
            }

            // Every tile is built with surcharge true, as on the access-management list.
            BRIDATOTuile[] tuiles = listeTuiles.Select(T => ConstruireTuileSysteme(T.Key, T.Value, true)).ToArray();

            // Tuile spécifique des détails Sage Waibi
            BRIDATOTuile sageTuile = tuiles.FirstOrDefault(T => T.nom == BRIDATOEnumTuile.DetailsSageWaibi.ToString());
            // The details tile is found by comparing nom with the enum member name. Its url and
            // urlMobile are then overwritten with the dashboard URL returned by
            // BRIDATOMetierWaibi, replacing any stored value.
            if (sageTuile != null)
            {
                sageTuile.url = new BRIDATOMetierWaibi(cnxDia).RecupererURLWaibiDashboard();
                sageTuile.urlMobile = sageTuile.url;
            }

            return tuiles;
        }

        /// <summary>
        /// Récupère les tuiles système suivant le type de la page
        /// </summary>
        /// <param name="typeTuile"></param>
        /// <returns></returns>
        private BRIDATOTuile[] RecupererTuilesSysteme(BRIDATOEnumTuileType typeTuile)
        {
            // Associations de toutes les tuiles avec leur option web
            Dictionary<BRIDATOEnumTuile, BRIDATOEnumOptionWeb> listeTuiles = new Dictionary<BRIDATOEnumTuile, BRIDATOEnumOptionWeb>();

            // On traite les collaborateurs
            if (cnxDia.estUnCollaborateur)
            {
                // Page configuration : on ajoute toutes les tuiles système
                if (typeTuile == BRIDATOEnumTuileType.Configuration)
                {
                    // Collaborators on the Configuration page get every BRIDATOEnumTuile member,
                    // with no licence or security filter.
                    foreach (BRIDATOEnumTuile enumTuile in (BRIDATOEnumTuile[])Enum.GetValues(typeof(BRIDATOEnumTuile)))
                    {
                        // OptionParTuile has every enum member as a key, so the lookup always
                        // succeeds and eOption is the attribute's option.
                        OptionParTuile.TryGetValue(enumTuile, out BRIDATOEnumOptionWeb eOption);
                        listeTuiles.Add(enumTuile, eOption);
                    }
                }

                // Ajout des tuiles SageWaibi
                if (typeTuile == BRIDATOEnumTuileType.Collaborateur)
                {
                    // Needs the licence and also two unsecured checks, one button and one
                    // function. If either is secured, the tile is hidden.
                    if (cnxDia.isOptionDisponible(BRIDATOEnumOption.SageWaibi)
                        && !cnxDia.Securite.isSecurise(BRIDATOEnumSecuriteBtn.tuileSageWaibi_OpenBanking)
                        && !cnxDia.Securite.isSecurise(BRIDATOEnumSecuriteFct.iComptehomeOpenBankingAcces))
                    {
                        listeTuiles.Add(BRIDATOEnumTuile.TransactionsSageWaibi, BRIDATOEnumOptionWeb.TransactionSageWaibi);
                    }

                    // Ajout des tuiles DocuSign
                    if (cnxDia.isOptionDisponible(BRIDATOEnumOption.ESignature)
                        && !cnxDia.Securite.isSecurise(BRIDATOEnumSecuriteBtn.iIxviNex_esignature)
                        && !cnxDia.Securite.isSecurise(BRIDATOEnumSecuriteFct.iIxviNex_esignatureAPI))
                    {
                        // Both e-signature tiles are added or left out together, under the same
                        // licence and two security checks.
                        listeTuiles.Add(BRIDATOEnumTuile.DocuSignEnvelop, BRIDATOEnumOptionWeb.DocuSignEnvelop);
                        listeTuiles.Add(BRIDATOEnumTuile.DocuSignTemplateAtuser, BRIDATOEnumOptionWeb.DocuSignTemplateAtuser);
                    }
                }

                // Pour les comptables, on ajoute les tuiles suivant les accès autorisés
                if (typeTuile == BRIDATOEnumTuileType.Client)
                {
                    // Tuile "Renseignement prospect"
                    if (!cnxDia.Securite.isSecurise(BRIDATOEnumSecuriteFct.iDocument_renseignement_prospect))
                    {
                        // From here on, each client-page tile is added at most once, so
                        // Dictionary.Add never meets a duplicate key in this branch.
                        listeTuiles.Add(BRIDATOEnumTuile.RenseignementProspect, BRIDATOEnumOptionWeb.SaisieProspect);
                    }

                    // Commercial
                    if (cnxDia.isOptionDisponible(BRIDATOEnumOption.Mobilier) && !cnxDia.Securite.isSecurise(BRIDATOEnumSecuriteFct.iClasse_commercial))
                    {
                        listeTuiles.Add(BRIDATOEnumTuile.Commercial, BRIDATOEnumOptionWeb.Commercial);
                    }

                    // Tableaux de bord
                    if (cnxDia.isOptionDisponible(BRIDATOEnumOption.Publication) && !cnxDia.Securite.isSecurise(BRIDATOEnumSecuriteFct.iDocument_tableauxDeBord))
                    {
                        listeTuiles.Add(BRIDATOEnumTuile.Publication, BRIDATOEnumOptionWeb.TableauBord);

                        // Tableau de bord intelligent
                        if (!cnxDia.Securite.isSecurise(BRIDATOEnumSecuriteFct.iDocument_tableauDeBordIntelligent))
                        {
                            listeTuiles.Add(BRIDATOEnumTuile.PublicationIntelligente, BRIDATOEnumOptionWeb.PublicationIntelligente);
                        }
                    }

                    // Contenu des dossiers (dossier)
                    if (!string.IsNullOrEmpty(cnxDia.adresseEnCours?.sDosscpta))
                    {
                        // Comptabilité
                        if (!cnxDia.Securite.isSecurise(BRIDATOEnumSecuriteFct.iClasse_comptabilite))
                        {
                            // The four accounting tiles below require a non-empty accounting
                            // dossier code on the current address. Each one can also be hidden by
                            // its own security function.
                            listeTuiles.Add(BRIDATOEnumTuile.Comptabilité, BRIDATOEnumOptionWeb.Comptabilité);
                        }

                        // Pilotage
                        if (!cnxDia.Securite.isSecurise(BRIDATOEnumSecuriteFct.iClasse_pilotage))
                        {
                            listeTuiles.Add(BRIDATOEnumTuile.Pilotage, BRIDATOEnumOptionWeb.Pilotage);
                        }

                        // Classement
                        if (!cnxDia.Securite.isSecurise(BRIDATOEnumSecuriteFct.iClasse_classement))
                        {
                            listeTuiles.Add(BRIDATOEnumTuile.Classement, BRIDATOEnumOptionWeb.Classement);
                        }

                        // Gestion des Clients et Finalisations
                        if (!cnxDia.Securite.isSecurise(BRIDATOEnumSecuriteFct.iClasse_gestionClientsFinalisations))
                        {
                            listeTuiles.Add(BRIDATOEnumTuile.GestionClientsEtFinalisations, BRIDATOEnumOptionWeb.GestionClientsEtFinalisations);
                        }
                    }

                    // iPaie
                    // On affiche "Paie" uniquement si une liaison iPaie existe pour le dossier en cours
                    if (!cnxDia.Securite.isSecurise(BRIDATOEnumSecuriteFct.iClasse_paie)
                        && cnxDia.adresseEnCours != null
                        && new BRIDATOMetierPptBord(cnxDia).RecupererLiaisoniPaie(cnxDia.adresseEnCours) != null)
                    {
                        // Shown only when the function is not secured, an address is selected and
                        // RecupererLiaisoniPaie finds a link for it.
                        listeTuiles.Add(BRIDATOEnumTuile.iPaie, BRIDATOEnumOptionWeb.iPaie);
                    }

                    // BRIDATO Paie
                    // On affiche "BRIDATO Paie" uniquement si la licence BRIDATOPaie est disponible et s'il n'y a pas de sécurité
                    // Si la licence n'est pas disponible on affiche rien
                    if (cnxDia.isOptionDisponible(BRIDATOEnumOption.GestionTableauBordDynamique)
                        && !cnxDia.Securite.isSecurise(BRIDATOEnumSecuriteFct.iClasse_paieBRIDATO)
                        && cnxDia.adresseEnCours != null
                        && new BRIDATOMetierPptBord(cnxDia).RecupererLiaisonBRIDATOPaie(cnxDia.adresseEnCours.idId) != null)
                    {
                        listeTuiles.Add(BRIDATOEnumTuile.BRIDATOPaie, BRIDATOEnumOptionWeb.BRIDATOPaie);
                    }

                    // Espace salarie
                    if (!cnxDia.Securite.isSecurise(BRIDATOEnumSecuriteFct.iClasse_paieGestion)
                        && (listeTuiles.ContainsKey(BRIDATOEnumTuile.BRIDATOPaie) || listeTuiles.ContainsKey(BRIDATOEnumTuile.iPaie)))
                    {
                        // Must come after both paie checks, because it reads the dictionary for
                        // either paie tile.
                        listeTuiles.Add(BRIDATOEnumTuile.EspaceSalarie, BRIDATOEnumOptionWeb.EspaceSalarie);
                    }

                    // MEG
                    if (!cnxDia.Securite.isSecurise(BRIDATOEnumSecuriteFct.isuiteERP_AffMEG) && BRIDATOMetierMeg.isMegConfigure(cnxDia))
                    {
                        listeTuiles.Add(BRIDATOEnumTuile.MEG, BRIDATOEnumOptionWeb.MEG);
                    }

                    // Retour
                    if (!cnxDia.Securite.isSecurise(BRIDATOEnumSecuriteFct.isuiteERP_AffRetour))
                    {
                        listeTuiles.Add(BRIDATOEnumTuile.Retour, BRIDATOEnumOptionWeb.Aucune);
                    }

                    // Gestion des accès
                    if (!cnxDia.Securite.isSecurise(BRIDATOEnumSecuriteFct.isuiteERP_AffGestionAcces))
                    {
                        listeTuiles.Add(BRIDATOEnumTuile.GestionDesAcces, BRIDATOEnumOptionWeb.GestionDesAcces);
                    }

                    // Détails Sage Waibi
                    if (!cnxDia.Securite.isSecurise(BRIDATOEnumSecuriteFct.isuiteERP_Affinoterp))
                    {
                        // Si l'option alternative est disponible, elle est utilisée pour la tuile
                        if (cnxDia.isOptionDisponible(BRIDATOEnumOptionWeb.ImpotPassReseaux))
                        {
                            // When the alternative option is licensed, the tile keeps the
                            // DetailsSageWaibi key but carries that option. ConstruireTuileSysteme
                            // still reads its record and order under DetailsSageWaibi.
                            listeTuiles.Add(BRIDATOEnumTuile.DetailsSageWaibi, BRIDATOEnumOptionWeb.ImpotPassReseaux);
                        }
                        else
                        {
                            listeTuiles.Add(BRIDATOEnumTuile.DetailsSageWaibi, BRIDATOEnumOptionWeb.DetailsSageWaibi);
                        }
                    }

                    // Tableau de bord dynamique
                    if (cnxDia.parametresWeb.getParamBool("CHIFT", "PILOTAGE", false)
                        && cnxDia.isOptionDisponible(BRIDATOEnumOptionWeb.TableauDeBordKPI) && !cnxDia.Securite.isSecurise(BRIDATOEnumSecuriteFct.iClasse_KPI)
                        )
                    {
                        // Needs all three conditions: the boolean web parameter, the
                        // TableauDeBordKPI licence option and an unsecured KPI function.
                        listeTuiles.Add(BRIDATOEnumTuile.TableauDeBordKPI, BRIDATOEnumOptionWeb.TableauDeBordKPI);
                    }
                }
            }

            // On traite les clients suivant les options disponibles
            if (cnxDia.estUnClient)
            {
                // Clients without the iIxviNex licence get an exception instead of an empty list.
                // If the user is both collaborator and client, the collaborator entries built
                // above are lost.
                if (!cnxDia.isOptionDisponible(BRIDATOEnumOption.IIxviNex))
                {
                    throw new BRIDATOException("Vous ne disposez pas de la licence iIxviNex.");
                }

                // Valeurs chargées à la demande
                BRIDATOEnrPp_tbord liaisoniPaie = null;
                // These locals cache database lookups for the option loop, so each link is looked
                // up as few times as possible.
                BRIDATOEnrPp_tbord liaisonBRIDATOPaie = null;
                // A nullable bool, so a false answer is cached too, and getConnexionComptabilite
                // runs at most once per call.
                bool? _connexionComptabilite = null;

                // The result is cached only when non-null, so a missing link is queried again on
                // every call.
                BRIDATOEnrPp_tbord ObtenirLiaisoniPaie()
                {
                    if (liaisoniPaie == null)
                    {
                        liaisoniPaie = new BRIDATOMetierPptBord(cnxDia).RecupererLiaisoniPaie(cnxDia.adresseEnCours);
                    }

                    return liaisoniPaie;
                }

                // Returns null without querying when no address is selected. As above, only a
                // found link is cached.
                BRIDATOEnrPp_tbord ObtenirLiaisonBRIDATOPaie()
                {
                    if (liaisonBRIDATOPaie == null && cnxDia.adresseEnCours != null)
                    {
                        liaisonBRIDATOPaie = new BRIDATOMetierPptBord(cnxDia).RecupererLiaisonBRIDATOPaie(cnxDia.adresseEnCours.idId);
                    }

                    return liaisonBRIDATOPaie;
                }

                // The accounting tiles call this only after checking the address and its
                // accounting code.
                bool ConnexionComptabiliteDisponible()
                {
                    if (!_connexionComptabilite.HasValue)
                    {
                        _connexionComptabilite = cnxDia.getConnexionComptabilite(cnxDia.adresseEnCours) != null;
                    }

                    return _connexionComptabilite.Value;
                }

                // Ajoute la tuile, ou remplace son option si elle est déjà présente
                void AjouterTuile(BRIDATOEnumTuile tuile, BRIDATOEnumOptionWeb option)
                {
                    // A tile can be reached from several licensed options, for example Pilotage1
                    // to Pilotage6. The first one found adds the tile.
                    if (!listeTuiles.ContainsKey(tuile))
                    {
                        listeTuiles.Add(tuile, option);
                        return;
                    }

                    // Options are visited in Enum.GetValues order, which sorts by value. If
                    // Pilotage2 and Pilotage5 are both licensed, the tile ends with whichever
                    // comes later in that order, and the collision is logged with the dossier
                    // code.
                    listeTuiles[tuile] = option;
                    BRIDATOLog.Log(string.Format("METIER TUILE : La tuile {0} est associée à au moins deux options dont {1} dans la table licence_affectation sur le dossier {2}", tuile, option, cnxDia.adresseEnCours.sCode));
                }

                // Only options licensed on the connection are considered. Each one is routed to
                // the tile it feeds.
                foreach (BRIDATOEnumOptionWeb option in Enum.GetValues(typeof(BRIDATOEnumOptionWeb)))
                {
                    if (!cnxDia.isOptionDisponible(option))
                    {
                        continue;
                    }

                    // Every pilotage variant feeds the single Pilotage tile. It needs an address
                    // with an accounting dossier code and a working accounting connection.
                    if (option == BRIDATOEnumOptionWeb.Pilotage1
                        || option == BRIDATOEnumOptionWeb.Pilotage2
                        || option == BRIDATOEnumOptionWeb.Pilotage3
                        || option == BRIDATOEnumOptionWeb.Pilotage4
                        || option == BRIDATOEnumOptionWeb.Pilotage5
                        || option == BRIDATOEnumOptionWeb.Pilotage6
                        || option == BRIDATOEnumOptionWeb.Pilotage)
                    {
                        // Short-circuit order keeps ConnexionComptabiliteDisponible from running
                        // when no address or accounting code is present.
                        if (cnxDia.adresseEnCours != null && !string.IsNullOrEmpty(cnxDia.adresseEnCours.sDosscpta) && ConnexionComptabiliteDisponible())
                        {
                            AjouterTuile(BRIDATOEnumTuile.Pilotage, option);
                        }
                    }
                    else if (option == BRIDATOEnumOptionWeb.Comptabilité)
                    {
                        if (cnxDia.adresseEnCours != null && !string.IsNullOrEmpty(cnxDia.adresseEnCours.sDosscpta) && ConnexionComptabiliteDisponible())
                        {
                            AjouterTuile(BRIDATOEnumTuile.Comptabilité, option);
                        }
                    }
                    else if (option == BRIDATOEnumOptionWeb.Classement)
                    {
                        if (cnxDia.adresseEnCours != null && !string.IsNullOrEmpty(cnxDia.adresseEnCours.sDosscpta) && ConnexionComptabiliteDisponible())
                        {
                            AjouterTuile(BRIDATOEnumTuile.Classement, option);
                        }
                    }
                    else if (option == BRIDATOEnumOptionWeb.GestionClientsEtFinalisations
                        || option == BRIDATOEnumOptionWeb.GestionClientsEtFinalisations01
                        || option == BRIDATOEnumOptionWeb.GestionClientsEtFinalisations02
                        || option == BRIDATOEnumOptionWeb.GestionClientsEtFinalisations03
                        || option == BRIDATOEnumOptionWeb.GestionClientsEtFinalisations04
                        || option == BRIDATOEnumOptionWeb.GestionClientsEtFinalisations05
                        || option == BRIDATOEnumOptionWeb.GestionClientsEtFinalisations06
                        || option == BRIDATOEnumOptionWeb.GestionClientsEtFinalisations07
                        || option == BRIDATOEnumOptionWeb.GestionClientsEtFinalisations08
                        || option == BRIDATOEnumOptionWeb.GestionClientsEtFinalisations09
                        || option == BRIDATOEnumOptionWeb.GestionClientsEtFinalisations10
                        || option == BRIDATOEnumOptionWeb.GestionClientsEtFinalisations11
                        || option == BRIDATOEnumOptionWeb.GestionClientsEtFinalisations12
                        || option == BRIDATOEnumOptionWeb.GestionClientsEtFinalisations13
                        || option == BRIDATOEnumOptionWeb.GestionClientsEtFinalisations14
                        || option == BRIDATOEnumOptionWeb.GestionClientsEtFinalisations15
                        || option == BRIDATOEnumOptionWeb.GestionClientsEtFinalisations16
                        || option == BRIDATOEnumOptionWeb.GestionClientsEtFinalisations17
                        || option == BRIDATOEnumOptionWeb.GestionClientsEtFinalisations18
                        || option == BRIDATOEnumOptionWeb.GestionClientsEtFinalisations19
                        || option == BRIDATOEnumOptionWeb.GestionClientsEtFinalisations20
                        || option == BRIDATOEnumOptionWeb.GestionClientsEtFinalisations21
                        || option == BRIDATOEnumOptionWeb.GestionClientsEtFinalisations22)
                    {
                        // Unlike the three accounting tiles above, these variants need only the
                        // accounting dossier code, not an accounting connection.
                        if (cnxDia.adresseEnCours != null && !string.IsNullOrEmpty(cnxDia.adresseEnCours.sDosscpta))
                        {
                            AjouterTuile(BRIDATOEnumTuile.GestionClientsEtFinalisations, option);
                        }
                    }
                    else if (option == BRIDATOEnumOptionWeb.BRIDATOPaie1 || option == BRIDATOEnumOptionWeb.BRIDATOPaie || option == BRIDATOEnumOptionWeb.BRIDATOPaie2)
                    {
                        // The tile appears only when the current address has a BRIDATOPaie link,
                        // whichever variant is licensed.
                        liaisonBRIDATOPaie = ObtenirLiaisonBRIDATOPaie();
                        if (liaisonBRIDATOPaie != null)
                        {
                            AjouterTuile(BRIDATOEnumTuile.BRIDATOPaie, option);
                        }
                    }
                    else if (option == BRIDATOEnumOptionWeb.iPaie1 || option == BRIDATOEnumOptionWeb.iPaie2 || option == BRIDATOEnumOptionWeb.iPaie)
                    {
                        liaisoniPaie = ObtenirLiaisoniPaie();
                        if (liaisoniPaie != null)
                        {
                            AjouterTuile(BRIDATOEnumTuile.iPaie, option);
                        }
                    }
                    else if (option == BRIDATOEnumOptionWeb.EspaceSalarie)
                    {
                        // && binds tighter than ||, so an employee always qualifies. A salaried
                        // user qualifies only when a BRIDATOPaie link exists.
                        if (cnxDia.estUnEmploye || cnxDia.estUnSalarie && ObtenirLiaisonBRIDATOPaie() != null)
                        {
                            AjouterTuile(BRIDATOEnumTuile.EspaceSalarie, option);
                        }
                    }
                    else if (option == BRIDATOEnumOptionWeb.MEG)
                    {
                        if (BRIDATOMetierMeg.isMegConfigure(cnxDia))
                        {
                            AjouterTuile(BRIDATOEnumTuile.MEG, option);
                        }
                    }
                    else if (option == BRIDATOEnumOptionWeb.Formulaires1 || option == BRIDATOEnumOptionWeb.Formulaires)
                    {
                        // Both form options map to the same tile without further checks.
                        AjouterTuile(BRIDATOEnumTuile.Formulaires, option);
                    }
                    else if (option == BRIDATOEnumOptionWeb.DetailsSageWaibi || option == BRIDATOEnumOptionWeb.ImpotPassReseaux)
                    {
                        // Both options feed the details tile, so AjouterTuile keeps the one later
                        // in enum order and logs the clash.
                        AjouterTuile(BRIDATOEnumTuile.DetailsSageWaibi, option);
                    }
                    else if (option != BRIDATOEnumOptionWeb.TableauDeBordKPI && OptionParTuile.Any(T => T.Value == option))
                    {
                        // Any other licensed option is matched back to the first tile whose
                        // attribute declares it. TableauDeBordKPI is excluded, so clients never
                        // get the KPI tile by this route.
                        BRIDATOEnumTuile enumTuile = OptionParTuile.First(T => T.Value == option).Key;
                        AjouterTuile(enumTuile, option);
                    }
                }
            }
            
            // On construit les tuiles avec le surcharge activée pour les clients
            return listeTuiles.Select(T => ConstruireTuileSysteme(T.Key, T.Value, cnxDia.estUnClient)).ToArray();
        }

        /// <summary>
        /// Récupère toutes les tuiles personnalisées
        /// </summary>
        /// <param name="typeTuile"></param>
        /// <returns>Tableau de tuiles</returns>
        private BRIDATOTuile[] RecupererTuilesPersonnalisees(BRIDATOEnumTuileType typeTuile)
        {


            // All custom tile records are loaded on every call. Filtering by page, security and
            // licence happens below.
            BRIDATOEnrWeb_tuiles[] webTuiles = tableWebTuiles.RecupererTuilesPersos(); // ne prend pas en compte les GestionAcces

            // An empty table gives an empty array and skips the security lookup.
            if (webTuiles.Length == 0)
            {
                return new BRIDATOTuile[] { };
            }

            List<BRIDATOTuile> listeTuiles = new List<BRIDATOTuile>();

            // A user who is neither collaborator nor client gets an empty list, because neither
            // branch runs.
            if (cnxDia.estUnCollaborateur)
            {
                // Cache les tuiles en fonction des sécurités "fonction" si la page est celle des collaborateurs
                IReadOnlyDictionary<string, bool> tuilesSecurisees = null;
                // Sur la page configuration, on affiche tout =>  on passe outre la sécurité
                if (typeTuile != BRIDATOEnumTuileType.Configuration)
                {
                    // One batched security lookup covers only collaborator tiles (bDossier false),
                    // each keyed as ISUITE_BTN_ followed by its option number. Supprimer deletes
                    // rights stored under this same code.
                    tuilesSecurisees = cnxDia.Securite.SontSecurisees(webTuiles.Where(t => t.bDossier == false).Select(t => "ISUITE_BTN_" + t.iOption.ToString()));
                }

                foreach (BRIDATOEnrWeb_tuiles tuile in webTuiles)
                {
                    // Configuration - ajoute directement la tuile sans vérifier les sécu
                    if (typeTuile == BRIDATOEnumTuileType.Configuration)
                    {
                        listeTuiles.Add(ConstruireTuilePerso(tuile));
                    }
                    else
                    {
                        // Sinon, il faut vérifier les sécu et l'appartenance via l'attribut "bDossier"
                        bool bSecurise = false;
                        // Client-page tiles have no entry in the lookup, so TryGetValue returns
                        // false for them and they are never hidden by security here.
                        bool bExistSecuriteFonction = tuilesSecurisees != null && tuilesSecurisees.TryGetValue("ISUITE_BTN_" + tuile.iOption, out bSecurise);

                        // A tile is hidden only when its security entry exists and is true. A
                        // missing entry or false value shows it.
                        if (tuilesSecurisees == null || bExistSecuriteFonction == false || bSecurise == false)
                        {
                            // Collaborateurs
                            if (typeTuile == BRIDATOEnumTuileType.Collaborateur && tuile.bDossier == false
                                // Clients
                                || typeTuile == BRIDATOEnumTuileType.Client && tuile.bDossier == true)
                            {
                                // Also matches the tile's side to the page: tiles with bDossier
                                // false go to the Collaborateur page and tiles with bDossier true
                                // to the Client page. Any other page type adds nothing.
                                listeTuiles.Add(ConstruireTuilePerso(tuile));
                            }
                        }
                    }
                }
            }
            else if (cnxDia.estUnClient)
            {
                // Ajoute les tuiles en fonction des options avancées
                foreach (BRIDATOEnrWeb_tuiles tuile in webTuiles)
                {
                    // Ajoute la tuile si elle est en page client et que la licence est disponible
                    if (tuile.bDossier && cnxDia.isOptionDisponible(tuile.iOption))
                    {
                        // Clients see client-side tiles only, and only when the tile's own option
                        // number is a licensed option.
                        listeTuiles.Add(ConstruireTuilePerso(tuile));
                    }
                }
            }

            return listeTuiles.ToArray();
        }

        /// <summary>
        /// Actualise l'enregistrement de la tuile à la volée pendant la création ou création
        /// Écrase des valeurs
        /// </summary>
        private void ActualiserEnrTuilePendantModification(BRIDATOEnrWeb_tuiles enrWebTuile)
        {
            // Null records are ignored, so both callers can pass their record without checking it.
            if (enrWebTuile == null)
            {
                return;
            }

            // Is SageWaibi
            if (enrWebTuile.iOption == (long)BRIDATOEnumOptionWeb.DetailsSageWaibi && !string.IsNullOrEmpty(enrWebTuile.sUrl))
            {
                // For the details tile the mobile URL always follows the web URL when the web URL
                // is set. A mobile value entered separately is overwritten.
                enrWebTuile.sUrlmobile = enrWebTuile.sUrl;
            }
        }

        /// <summary>
        /// Ajoute une tuile
        /// </summary>
        /// <param name="tuile"></param>
        /// <returns></returns>
        public BRIDATOTuile Ajouter(BRIDATOTuile tuile)
        {
            // Validation runs before any write, so a blank title leaves the database and the
            // display order unchanged.
            if (string.IsNullOrWhiteSpace(tuile.titre))
            {
                throw new BRIDATOException("Le nom de l'accès ne doit pas être vide.");
            }
            
            // An option number of 0 means a new tile, so the table computes the next option
            // number. bPortail is forced false unless the tile belongs to the client side.
            BRIDATOEnrWeb_tuiles enr = new BRIDATOEnrWeb_tuiles
            {
                sNom = tuile.nom,
                iOption = tuile.iOption != 0 ? tuile.iOption : tableWebTuiles.CalculerProchaineOption(),
                sDesc = tuile.description,
                sCmd = tuile.Cmd,
                sICouleur = tuile.couleurHexa,
                sICouleurBandeau = tuile.couleurHexa,
                sUrl = tuile.url,
                sUrlmobile = tuile.urlMobile,
                bDossier = tuile.bDossier,
                bPortail = tuile.bDossier && tuile.bPortail, // Ne peut pas accepter l'entrée du portail si l'accès n'est pas associé avec un client classique
                iHauteurBandeau = tuile.bandeau_hauteur,
            };

            // Must run before saving, so the copied mobile URL is written with the record.
            ActualiserEnrTuilePendantModification(enr);

            // The saved record replaces the local one, so the image uploads below use what the
            // table returned.
            enr = tableWebTuiles.SauvegardeEnregistrement(enr);

            // Sauvegarder les images envoyées depuis parametres/accès
            DirectoryInfo tempDirectoryTmp = BRIDATOFile.RecupererRepertoireTemporaire(cnxDia);

            #region Images
            // Each image type is looked up in the temporary folder under the file name given by
            // its enum description.
            foreach (BRIDATOEnumTuileTypeImage typeImage in Enum.GetValues(typeof(BRIDATOEnumTuileTypeImage)))
            {
                // A file waiting in the temporary folder takes priority over the default image
                // shipped with the installation.
                FileInfo fInfo = new FileInfo(tempDirectoryTmp.FullName + "\\" + BRIDATOChaine.getEnumDescription(typeImage));

                if (fInfo.Exists)
                {
                    //Uploader
                    tableWebTuiles.ModifierBlob(enr, fInfo, BRIDATOChaine.getEnumDescription(typeImage), true);
                }
                else
                {
                    string url = string.Empty;

                    switch (typeImage)
                    {
                        case BRIDATOEnumTuileTypeImage.Tuile:
                            // For a non-custom tile the default image path is built from the
                            // option number. For option 12 it gives
                            // \Web\Content\Images\Tuiles\12_T.png.
                            if (!tuile.bperso) url = Path.Combine(@"\Web\Content\Images\Tuiles\", string.Format("{0}_T.png", enr.iOption));
                            break;
                        case BRIDATOEnumTuileTypeImage.Bandeau:
                            if (!tuile.bperso) url = Path.Combine(@"\Web\Content\Images\Entetes\", string.Format("{0}_BG.png", enr.iOption));
                            break;
                    }

                    // For custom tiles url stays empty, so this points at the installation folder
                    // itself. The bperso test below keeps it from being uploaded.
                    FileInfo fInfoWeb = new FileInfo(BRIDATOFile.RecupererRepertoireInstallationIIxviNex().FullName + url);

                    // The last argument is true for temporary uploads above and false for
                    // installation defaults.
                    if (fInfoWeb.Exists && !tuile.bperso)
                    {
                        tableWebTuiles.ModifierBlob(enr, fInfoWeb, BRIDATOChaine.getEnumDescription(typeImage), false);
                    }
                }
            }
            #endregion

            // Auto ajout du nouvel identifiant dans l'ordre d'affichage si les options existe
            enr = tableWebTuiles.RecupererTuile(enr.iOption);
            // Re-reading the record confirms it was stored before its option is appended to the
            // saved order.
            if (enr != null)
            {
                string ordreAffichage = RecupererOrdreAffichage();
                ordreAffichage = ordreAffichage + ";" + enr.iOption.ToString();
                // The new option is appended to the semicolon-separated order. "3;7" becomes
                // "3;7;12" for option 12, and an empty order becomes ";12".
                SauvegarderOrdreAffichage(ordreAffichage);
            }

            // Built with order 0, not the saved order position.
            return new BRIDATOTuile(cnxDia, enr, 0);
        }

        /// <summary>
        /// Modifie une tuile
        /// </summary>
        /// <param name="tuile"></param>
        /// <returns></returns>
        public BRIDATOTuile Modifier(BRIDATOTuile tuile)
        {
            // The same title check as Ajouter, done before the record is loaded or changed.
            if (string.IsNullOrWhiteSpace(tuile.titre))
            {
                throw new BRIDATOException("Le nom de l'accès ne doit pas être vide.");
            }

            // An option with no stored record gets a new one, so saving a tile that does not exist
            // yet creates it.
            BRIDATOEnrWeb_tuiles enr = tableWebTuiles.RecupererTuile(tuile.iOption) ?? new BRIDATOEnrWeb_tuiles();

            enr.sNom = tuile.nom;
            enr.iOption = tuile.iOption;
            enr.sDesc = tuile.description;
            enr.sCmd = tuile.Cmd;
            enr.sICouleur = tuile.couleurHexa;
            enr.sICouleurBandeau = tuile.couleurHexa;
            enr.sUrl = tuile.url;
            enr.sUrlmobile = tuile.urlMobile;
            enr.bDossier = tuile.bDossier;
            // The same client-side rule as Ajouter: bPortail is forced false unless the tile is on
            // the client side.
            enr.bPortail = tuile.bDossier && tuile.bPortail; // Ne peut pas accepter l'entrée du portail si l'accès n'est pas associé avec un client classique
            enr.iHauteurBandeau = tuile.bandeau_hauteur;

            // Must run before SauvegardeEnregistrement, so the copied mobile URL is saved.
            ActualiserEnrTuilePendantModification(enr);

            enr = tableWebTuiles.SauvegardeEnregistrement(enr);

            // Sauvegarder les images envoyées depuis parametres/accès
            DirectoryInfo tempDirectoryTmp = BRIDATOFile.RecupererRepertoireTemporaire(cnxDia);

            #region Images
            // A temporary upload wins. Otherwise the image URL sent by the caller decides whether
            // to restore the default, delete the stored image or leave it unchanged.
            foreach (BRIDATOEnumTuileTypeImage typeImage in Enum.GetValues(typeof(BRIDATOEnumTuileTypeImage)))
            {
                FileInfo fInfo = new FileInfo(tempDirectoryTmp.FullName + "\\" + BRIDATOChaine.getEnumDescription(typeImage));

                if (fInfo.Exists)
                {
                    //Uploader
                    tableWebTuiles.ModifierBlob(enr, fInfo, BRIDATOChaine.getEnumDescription(typeImage), true);
                }
                else
                {
                    string url = string.Empty;

                    switch (typeImage)
                    {
                        case BRIDATOEnumTuileTypeImage.Tuile:

                            // No image URL on a non-custom tile restores the shipped default. With
                            // an image URL set, nothing is changed and the stored image stays.
                            if (string.IsNullOrEmpty(tuile.urlImage) && !tuile.bperso)
                            {
                                url = Path.Combine(@"\Web\Content\Images\Tuiles\", string.Format("{0}_T.png", enr.iOption));
                            }
                            else if (string.IsNullOrEmpty(tuile.urlImage))
                            {
                                // A custom tile with no image URL has its stored tile image
                                // removed. It has no shipped default to fall back on.
                                SupprimerImage(tuile.iOption, BRIDATOChaine.getEnumDescription(typeImage));
                            }

                            break;
                        case BRIDATOEnumTuileTypeImage.Bandeau:
                            // Same three-way rule for the banner, driven by
                            // bandeau_urlImageGauche.
                            if (string.IsNullOrEmpty(tuile.bandeau_urlImageGauche) && !tuile.bperso)
                            {
                                url = Path.Combine(@"\Web\Content\Images\Entetes\", string.Format("{0}_BG.png", enr.iOption));
                            }
                            else if (string.IsNullOrEmpty(tuile.bandeau_urlImageGauche))
                            {
                                // Removes the stored banner image of a custom tile whose left
                                // banner image URL was cleared.
                                SupprimerImage(tuile.iOption, BRIDATOChaine.getEnumDescription(typeImage));
                            }
                            break;
                    }

                    // When url stayed empty this points at the installation folder itself.
                    // Uploading happens only for non-custom tiles.
                    FileInfo fInfoWeb = new FileInfo(BRIDATOFile.RecupererRepertoireInstallationIIxviNex().FullName + url);

                    if (fInfoWeb.Exists && !tuile.bperso)
                    {
                        tableWebTuiles.ModifierBlob(enr, fInfoWeb, BRIDATOChaine.getEnumDescription(typeImage), false);
                    }
                }
            }
            #endregion

            // Pour éviter d'écraser les infos existantes avec ce code de construction du serveur
            if (Enum.IsDefined(typeof(BRIDATOEnumTuile), enr.iOption) == false)
            {
                // Option numbers that are not a BRIDATOEnumTuile value are returned as custom
                // tiles, with order 0.
                return new BRIDATOTuile(cnxDia, enr, 0);
            }

            // On est sur une tuile de type détail
            // On doit chercher l'enumeration correspondant à l'option
            BRIDATOEnumTuile anEnum = (BRIDATOEnumTuile)enr.iOption;

            // The same number is cast to both BRIDATOEnumTuile and BRIDATOEnumOptionWeb, so this
            // path assumes the tile and option enums share that value.
            return new BRIDATOTuile(cnxDia, anEnum, (BRIDATOEnumOptionWeb)enr.iOption, enr, 0, true);
        }

        /// <summary>
        /// Reinitialise l'accés
        /// </summary>
        /// <param name="enumTuile"></param>
        /// <returns></returns>
        public BRIDATOTuile Reinitialiser(BRIDATOEnumTuile enumTuile)
        {
            // Reads the option declared on the enum member. That option number is the key of the
            // tile's stored record.
            BRIDATOAttributTuile oAttrTuile = enumTuile.GetType().GetField(enumTuile.ToString()).GetCustomAttribute<BRIDATOAttributTuile>();

            // Goes through Supprimer, so licence assignments, consumption rows, security rights
            // and temporary images for that option are cleared too.
            Supprimer((int)oAttrTuile.OptionWeb);

            // Built with a null record, order 0 and surcharge false.
            return new BRIDATOTuile(cnxDia, enumTuile, oAttrTuile.OptionWeb, null, 0, false);
        }

        /// <summary>
        /// Remplace les chaines de merge dans les URLs de la tuile
        /// </summary>
        /// <param name="tuile"></param>
        /// <returns></returns>
        private BRIDATOTuile FusionnerTuile(BRIDATOTuile tuile)
        {
            // Connection and session identifiers are read once and used in every @UUID@
            // replacement.
            string cnx = cnxDia.CNX;
            string uuid = cnxDia.getIdentifiantSessionWeb();

            // Null URLs become empty, so the IndexOf checks below cannot throw. The passed tile is
            // changed in place and returned.
            if (tuile.url == null)
            {
                tuile.url = String.Empty;
            }

            if (tuile.urlMobile == null)
            {
                tuile.urlMobile = String.Empty;
            }

            // Un des ulr contient le jeton d'athentification
            if (tuile.url.IndexOf("@UUID@") > -1 || tuile.urlMobile.IndexOf("@UUID@") > -1)
            {
                if (!string.IsNullOrEmpty(tuile.url))
                {
                    // @UUID@ is replaced with CNX=<connection>&UUID=<session id>. This happens
                    // before the @SSO@ check, so a URL may carry both tags.
                    tuile.url = tuile.url.Replace("@UUID@", "CNX=" + cnx + "&UUID=" + uuid);
                }

                if (!string.IsNullOrEmpty(tuile.urlMobile))
                {
                    tuile.urlMobile = tuile.urlMobile.Replace("@UUID@", "CNX=" + cnx + "&UUID=" + uuid);
                }
            }

            // Un des ulr contient la liaison vers le site distant
            if (tuile.url.IndexOf("@SSO@") > -1 || tuile.urlMobile.IndexOf("@SSO@") > -1)
            {
                // Construction de la SSO. Par défaut elle sera vide
                string sso = string.Empty;
                string identifiant = string.Empty;

                // The signing key is decrypted from the SECURITE/PRIVATEKEY web parameter.
                string keySignature = BRIDATOCryptographie.BRIDATODecrypte(cnxDia.parametresWeb.getParam("SECURITE", "PRIVATEKEY", false), false);
                // A key shorter than 20 characters leaves sso empty, so @SSO@ is still replaced,
                // with nothing.
                if (keySignature.Length >= 20)
                {
                    switch (cnxDia.Mode)
                    {
                        case BRIDATOEnumTypeConnexion.Collaborateur:
                            if (cnxDia.collabEnCours != null)
                            {
                                identifiant = cnxDia.collabEnCours.sCode.ToUpper();
                                // A collaborator with code abc gives identifiant=ABC&MODECOLLAB=1.
                                // The flag is added only in collaborator mode.
                                sso += "identifiant=" + identifiant + "&MODECOLLAB=1";
                            }
                            break;
                        case BRIDATOEnumTypeConnexion.Dossier:
                            if (cnxDia.adresseEnCours != null)
                            {
                                identifiant = cnxDia.adresseEnCours.sCode.ToUpper();
                                sso += "identifiant=" + identifiant;
                            }
                            break;
                        case BRIDATOEnumTypeConnexion.ClientWeb:
                            if (cnxDia.webuserEnCours != null)
                            {
                                // Web users are identified by their e-mail in lower case. The
                                // signature step below upper-cases it again before hashing.
                                identifiant = cnxDia.webuserEnCours.sEmail.ToLower();
                                sso += "identifiant=" + identifiant;
                            }
                            break;


                    }


                    // Only when an identifier was found are the timestamp and signature added.
                    if (!string.IsNullOrEmpty(sso))
                    {
                        string timestamp = BRIDATODate.DateTimeVersDateChaine(DateTime.Now, BRIDATODate.Format.IDSYSTEMINTERNAL);

                        sso += "&timestamp=" + timestamp;

                        // cle is the MD5 of the upper-cased identifier, the timestamp and the key,
                        // joined in that order. With ABC and timestamp T the hash input is "ABC" +
                        // T + key.
                        sso += "&cle=" + BRIDATOCryptographie.getMD5Hash(identifiant.ToUpper() + timestamp + keySignature);
                    }
                }


                if (!string.IsNullOrEmpty(tuile.url))
                {
                    // The general merge runs before @SSO@ is replaced, so it sees the URL with the
                    // tag still in place.
                    tuile.url = MetierFusion.fusionne(tuile.url);
                    tuile.url = tuile.url.Replace("@SSO@", sso);
                }

                if (!string.IsNullOrEmpty(tuile.urlMobile))
                {
                    tuile.urlMobile = MetierFusion.fusionne(tuile.urlMobile);
                    // The merged mobile URL with the SSO string goes into urlMobileSSO.
                    tuile.urlMobileSSO = tuile.urlMobile.Replace("@SSO@", sso);
                    // urlMobile becomes a fixed relative page, so SSO tiles always pass the
                    // non-empty urlMobile filter in RecupererTuilesMobile.
                    tuile.urlMobile = "/pages/sso.aspx";
                }
            }

            else
            {
                // Without @SSO@, both URLs go through the general merge. An empty URL is passed
                // too, since these calls have no emptiness check.
                tuile.url = MetierFusion.fusionne(tuile.url);
                tuile.urlMobile = MetierFusion.fusionne(tuile.urlMobile);
            }

            return tuile;
        }

        /// <summary>
        /// Construit la tuile système
        /// </summary>
        /// <param name="optionWeb"></param>
        /// <param name="enumTuile"></param>
        /// <param name="surcharge"></param>
        /// <returns></returns>
        private BRIDATOTuile ConstruireTuileSysteme(BRIDATOEnumTuile enumTuile, BRIDATOEnumOptionWeb optionWeb, bool surcharge)
        {
            // Filled by the TryGetValue in the switch. It stays null when no record is cached for
            // the option.
            BRIDATOEnrWeb_tuiles enr;

            // Récupérer l'enregistrement suivant si il exite l'option de référence
            int? idOptionWebEquivalent = null;

            // Par défaut utilisé la ref simple de l'enum
            switch (enumTuile)
            {
                // Tiles with several option variants are always looked up under their base option.
                // An iPaie tile carrying iPaie2 still uses the iPaie record and order.
                case BRIDATOEnumTuile.iPaie:
                    tableWebTuiles.tuilesEnBase.TryGetValue((int)BRIDATOEnumOptionWeb.iPaie, out enr);
                    idOptionWebEquivalent = (int)BRIDATOEnumOptionWeb.iPaie;
                    break;
                case BRIDATOEnumTuile.BRIDATOPaie:
                    tableWebTuiles.tuilesEnBase.TryGetValue((int)BRIDATOEnumOptionWeb.BRIDATOPaie, out enr);
                    idOptionWebEquivalent = (int)BRIDATOEnumOptionWeb.BRIDATOPaie;
                    break;
                case BRIDATOEnumTuile.Pilotage:
                    tableWebTuiles.tuilesEnBase.TryGetValue((int)BRIDATOEnumOptionWeb.Pilotage, out enr);
                    idOptionWebEquivalent = (int)BRIDATOEnumOptionWeb.Pilotage;
                    break;
                case BRIDATOEnumTuile.Formulaires:
                    tableWebTuiles.tuilesEnBase.TryGetValue((int)BRIDATOEnumOptionWeb.Formulaires, out enr);
                    idOptionWebEquivalent = (int)BRIDATOEnumOptionWeb.Formulaires;
                    break;
                case BRIDATOEnumTuile.DetailsSageWaibi:
                    tableWebTuiles.tuilesEnBase.TryGetValue((int)BRIDATOEnumOptionWeb.DetailsSageWaibi, out enr);
                    idOptionWebEquivalent = (int)BRIDATOEnumOptionWeb.DetailsSageWaibi;
                    break;
                case BRIDATOEnumTuile.GestionClientsEtFinalisations:
                    tableWebTuiles.tuilesEnBase.TryGetValue((int)BRIDATOEnumOptionWeb.GestionClientsEtFinalisations, out enr);
                    idOptionWebEquivalent = (int)BRIDATOEnumOptionWeb.GestionClientsEtFinalisations;
                    break;
                // Other tiles are looked up by the option they carry, and idOptionWebEquivalent
                // stays null.
                default:
                    tableWebTuiles.tuilesEnBase.TryGetValue((int)optionWeb, out enr);
                    break;
            }
            
            // 9999 is kept when there is no display order at all, which places such tiles last.
            int ordreAffichage = 9999;
                
            // When the order collection has entries, TryGetValue overwrites the 9999. Under the
            // standard dictionary contract a missing option then gets 0 and sorts first.
            if (tableWebTuiles.tuileOrdre?.Count > 0)
            {
                // The order key is the base option for variant tiles, and the carried option
                // otherwise.
                tableWebTuiles.tuileOrdre.TryGetValue((int)(idOptionWebEquivalent == null ? optionWeb : (BRIDATOEnumOptionWeb)idOptionWebEquivalent), out ordreAffichage);
            }

            // The carried option is passed on unchanged, even when the record and order came from
            // the base option.
            return new BRIDATOTuile(cnxDia, enumTuile, optionWeb, enr, ordreAffichage, surcharge);
        }

        /// <summary>
        /// Construit la tuile personnalisée
        /// </summary>
        /// <param name="enrTuile"></param>
        /// <returns></returns>
        private BRIDATOTuile ConstruireTuilePerso(BRIDATOEnrWeb_tuiles enrTuile)
        {
            // The same ordering rule as ConstruireTuileSysteme: 9999 with no order at all, and
            // whatever TryGetValue leaves when the order collection is non-empty.
            int ordreAffichage = 9999;
            if (tableWebTuiles.tuileOrdre?.Count > 0)
            {
                // Custom tiles are keyed by their own option number, with no base-option mapping.
                tableWebTuiles.tuileOrdre.TryGetValue(enrTuile.iOption, out ordreAffichage);
            }

            // Built straight from the stored record. Page and licence filtering has already been
            // done by the caller.
            return new BRIDATOTuile(cnxDia, enrTuile, ordreAffichage);
        }

        /// <summary>
        /// Deletes the tile record, plus its licence assignments, consumption rows and security
        /// rights when the option is below -2000. It also deletes the image files in the temporary
        /// folder. Reinitialiser calls this too.
        /// </summary>
        public void Supprimer(int optionWeb)
        {
            // On commence par lever les affectations de licences et toutes les consommations associées
            if (optionWeb < -2000) // cAccessLic
            {
                // A one-element array because both the licence and connection lookups take a list
                // of options.
                long[] accessLic = new long[] { optionWeb };
                BRIDATOTableLicence_affectation table = new BRIDATOTableLicence_affectation(cnx);
                BRIDATOEnrLicence_affectation[] enrLicAffectations = table.Recuperer(accessLic);

                if (enrLicAffectations.Length > 0)
                {
                    table.DeleteEnregistrements(enrLicAffectations);
                }

                // An end of DateTime.MaxValue and inclureCollabs true extend the search to all
                // connection rows for this option, collaborators included.
                BRIDATOFiltreWeb_connexion filtre = new BRIDATOFiltreWeb_connexion()
                {
                    fin = DateTime.MaxValue,
                    tuiles = accessLic,
                    inclureCollabs = true
                };

                BRIDATOTableWeb_connexion tableConsommationweb = new BRIDATOTableWeb_connexion(cnx);
                BRIDATOEnrWeb_connexion[] enrConnexion = tableConsommationweb.RecupererWebConnexion(filtre);
                if (enrConnexion.Length > 0)
                {
                    tableConsommationweb.DeleteEnregistrements(enrConnexion);
                }

                // Supprimer les droits de sécurité car ils ont des codes uniques
                BRIDATOTableProfilfct_droit table_profilfct_droit = new BRIDATOTableProfilfct_droit(cnx);
                // Removes the rights stored under the ISUITE_BTN_<option> code that
                // RecupererTuilesPersonnalisees uses to hide custom collaborator tiles. For option
                // -2001 the code is ISUITE_BTN_-2001.
                table_profilfct_droit.DeleteEnregistrements("DROITFCT_CODE = 'ISUITE_BTN_" + optionWeb + "'");
            }

            // Supprimer l'accès dans la bdd
            tableWebTuiles.SupprimerTuile(optionWeb);

            // Supprimer les images temporaires

            DirectoryInfo directoryInfo = BRIDATOFile.RecupererRepertoireTemporaire(cnx.GenererIdentifiantBase(), string.Empty);

            // Image files are named by option number here: <option>_T.png for the tile and
            // <option>_BG.png for the banner.
            foreach (BRIDATOEnumTuileTypeImage typeImage in Enum.GetValues(typeof(BRIDATOEnumTuileTypeImage)))
            {
                string path = directoryInfo.FullName;

                switch (typeImage)
                {
                    case BRIDATOEnumTuileTypeImage.Tuile:
                        // For option -2001 the file is <temp folder>\-2001_T.png.
                        path = path + "\\" + optionWeb + "_T.png";
                        break;
                    case BRIDATOEnumTuileTypeImage.Bandeau:
                        path = path + "\\" + optionWeb + "_BG.png";
                        break;
                }

                FileInfo fileInfo = new FileInfo(path);

                // A file that cannot be deleted is logged as a warning and does not stop the
                // deletion; the record is already removed.
                if (fileInfo.Exists)
                {
                    // Supprimer le fichier
                    try
                    {
                        fileInfo.Delete();
                    }
                    catch (Exception e)
                    {
                        // The exception is swallowed after logging, so the caller gets no sign of
                        // the failure.
                        BRIDATOLog.Log(BRIDATOEnumLogMetier.WARNING, "Erreur lors de la suppression du fichier: " + fileInfo.FullName + " (" + e.Message + ")");
                    }
                }
            }
        }

        /// <summary>
        /// Supprimer ou remplace l'image par celle présent par défaut (maj)
        /// </summary>
        /// <param name="option"></param>
        /// <param name="type"></param>
        public void SupprimerImage(int option, string type)
        {
            // Does nothing when no record exists for the option. Otherwise only the blob of the
            // given image type is removed.
            BRIDATOEnrWeb_tuiles atuile = tableWebTuiles.RecupererTuile(option);

            if (atuile != null)
            {
                tableWebTuiles.SupprimerBlob(atuile, type);
            }
        }

        public void SupprimerImagesTemporaire()
        {
            // Clears the per-base temporary folder of the files that Ajouter and Modifier would
            // upload. RecupererTuilesConfiguration calls this each time, which discards uploads
            // that were not saved.
            DirectoryInfo directoryInfo = BRIDATOFile.RecupererRepertoireTemporaire(cnxDia.GenererIdentifiantBase(), string.Empty);

            foreach (BRIDATOEnumTuileTypeImage typeImage in Enum.GetValues(typeof(BRIDATOEnumTuileTypeImage)))
            {
                // Files are named by the image type's enum description, matching the names Ajouter
                // and Modifier look for.
                FileInfo fileInfo = new FileInfo(directoryInfo.FullName + "\\" + BRIDATOChaine.getEnumDescription(typeImage));

                if (fileInfo.Exists)
                {
                    // Supprimer le fichier
                    try
                    {
                        fileInfo.Delete();
                    }
                    catch (Exception e)
                    {
                        BRIDATOLog.Log(BRIDATOEnumLogMetier.WARNING, "Erreur lors de la suppression du fichier: " + fileInfo.FullName + " " + e.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Récupère l'ordre d'affichage (option)
        /// </summary>
        /// <returns></returns>
        public string RecupererOrdreAffichage()
        {
            // Returns the stored order string, a semicolon-separated list of option numbers as
            // extended by Ajouter.
            return cnxDia.parametresWeb.getParam("TUILES", "ORDRE", false);
        }

        /// <summary>
        /// Sauvegarde l'ordre d'affichage
        /// </summary>
        /// <returns></returns>
        public void SauvegarderOrdreAffichage(string ordreAffichage)
        {
            // Overwrites the whole order string; nothing is merged with the previous value.
            cnxDia.parametresWeb.setParam("TUILES", "ORDRE", ordreAffichage);
        }

        /// <summary>
        /// Récupère les tags d'affichage de la fonction merge du code url
        /// </summary>
        /// <returns></returns>
        public List<BRIDATOModeleTag> RecupererTags()
        {
            // Tags offered in the URL editor. FusionnerTuile replaces @SSO@ and @UUID@ itself and
            // hands every URL to MetierFusion.fusionne.
            return new List<BRIDATOModeleTag>
            {
                new BRIDATOModeleTag("@LOGIN@", "Identifiant de connexion"),
                new BRIDATOModeleTag("@SSO@", "Liaison SSO"),
                new BRIDATOModeleTag("@UUID@", "Jeton d'authentification"),
                new BRIDATOModeleTag("@ADRESSE.ADR_CODE@", "Code du dossier"),
                new BRIDATOModeleTag("@ADRESSE.ADR_NOM@", "Nom du dossier") ,
                new BRIDATOModeleTag("@EXERCICE_ENCOURS.EXO_CODE@", "Code de l'exercice en cours du dossier"),
            };
        }
    }
}
