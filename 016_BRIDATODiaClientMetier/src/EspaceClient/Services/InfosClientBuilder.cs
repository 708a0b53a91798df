/*
 * Builds a client information record from the connected database and its parameters, then fills it
 * with a list of named rubrics (name/value pairs) describing versions, licence options, counts and
 * usage. Construire is the single entry point: it creates the record, then calls a series of
 * private helpers that each append rubrics to one shared list. Nearly every addition goes through
 * AjouterRubriqueSiAbsente, so an entry already present in the caller's list wins and its value
 * delegate is never run. Only the calling-program date and NB_DOSSIER_MIGRE_SQL overwrite existing
 * values. Each value delegate runs immediately when its rubric is missing, so a helper's order of
 * steps decides what each delegate sees.
 */
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Gestion.Connexion;
using BRIDATO.DiaClient.Gestion.Connexion.Enum;
using BRIDATO.DiaClient.Gestion.Parametres;
using BRIDATO.DiaClient.Gestion.ParametresWeb;
using BRIDATO.DiaClient.Gestion.ParametresWeb.Services;
using BRIDATO.DiaClient.Gestion.ParametresWeb.Services.PlateformeAgreee;
using BRIDATO.DiaClient.Gestion.IA.Modele;
using BRIDATO.DiaClient.Metier.Collab;
using BRIDATO.DiaClient.Metier.EspaceClient.Services.Contracts;
using BRIDATO.DiaClient.Metier.IA;
using BRIDATO.DiaClient.Metier.PlateformeAgreee;
using BRIDATO.Log;
using BRIDATO.Util;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Metier.EspaceClient.Services
{
    internal sealed class InfosClientBuilder
    {
        /// <summary>
        /// Connection shared by every lookup in this builder: variables, parameters, licence,
        /// environments and the tables read by the helpers all go through it.
        /// </summary>
        private readonly BRIDATOBddDiaClientCnx _cnxDia;

        internal InfosClientBuilder(BRIDATOBddDiaClientCnx cnxDia)
        {
            _cnxDia = cnxDia;
        }

        /// <summary>
        /// Returns the record with its rubric list attached. Optional arguments: typeBase defaults
        /// to Dossier, and a null listeRubriques is replaced by an empty list. A non-null list is
        /// filled in place, so the caller's list is the same object as the record's. Entries the
        /// caller supplies take precedence for every rubric except the calling-program date and
        /// NB_DOSSIER_MIGRE_SQL.
        /// </summary>
        internal BRIDATOInformationClient Construire(BRIDATO.Util.BRIDATOInformationClient.BRIDATOEnumProgramme programmeAppelant, BRIDATOInformationClient.TypeBase typeBase = BRIDATOInformationClient.TypeBase.Dossier, List<BRIDATOInformationClient.DataRubriqueValeur> listeRubriques = null)
        {
            if (listeRubriques == null)
            {
                listeRubriques = new List<BRIDATOInformationClient.DataRubriqueValeur>();
            }

            // The "hostname" server variable is preferred, lowercased; when it is null or empty,
            // the connection's Serveur value is used unchanged.
            string hostname = !string.IsNullOrEmpty(_cnxDia.getVariable("hostname")) ? _cnxDia.getVariable("hostname").ToLower() : _cnxDia.Serveur;
            BRIDATO.Util.BRIDATOInformationClient infos = new BRIDATO.Util.BRIDATOInformationClient(_cnxDia.IdentifiantBase, _cnxDia.Base,
                hostname, _cnxDia.parametres.getParam("INSTALL", "NUMERO_CLIENT", false), _cnxDia.parametres.getParam("INSTALL", "NUMERO_CONTRAT", false), false, typeBase);

            // Database server versions go first, so the database rubrics come before the
            // parameter-based rubrics below.
            AjouterRubriquesVersionsBDD(listeRubriques);
            // Each delegate reads one parameter only if its rubric is missing; the third argument
            // false is passed through unchanged to every getParam call in this class.
            AjouterRubriqueSiAbsente(listeRubriques, "VERSION_DC", () => { return _cnxDia.parametres.getParam("VERSION", "VERSION_EXE", false); });
            AjouterRubriqueSiAbsente(listeRubriques, "VERSION_DC_BDD", () => { return _cnxDia.parametres.getParam("VERSION", "VERSION_BASE", false); });
            AjouterRubriqueSiAbsente(listeRubriques, "DC_NOM_LICENCE", () => { return _cnxDia.parametres.getParam("LICENCE", "NOM_LICENCE", false); });
            AjouterRubriqueSiAbsente(listeRubriques, "DC_VILLE_LICENCE", () => { return _cnxDia.parametres.getParam("LICENCE", "VILLE_LICENCE", false); });
            AjouterRubriqueSiAbsente(listeRubriques, "DC_LICENCE", () => { return _cnxDia.parametres.getParam("LICENCE", "LICENCE", false); });
            AjouterRubriqueSiAbsente(listeRubriques, "VERSION_ISUITE", () => { return _cnxDia.parametresWeb.getParam("VERSIONS", "IIXVINEX", false); });
            AjouterRubriqueSiAbsente(listeRubriques, "VERSION_COMPTA_EXPERT", () => { return _cnxDia.parametres.getParam("VERSION", "COMPTA_EXPERT", false); });
            AjouterRubriqueSiAbsente(listeRubriques, "VERSION_SALAIRE_EXPERT", () => { return _cnxDia.parametres.getParam("VERSION", "SALAIRE_EXPERT", false); });
            AjouterRubriqueSiAbsente(listeRubriques, "VERSION_DIA_PAIE", () => { return _cnxDia.parametres.getParam("VERSION", "DIA_PAIE", false); });
            AjouterRubriqueSiAbsente(listeRubriques, "MYSQL_MOTEUR_STOCKAGE", () => { return _cnxDia.getEngine("structbase"); });
            AjouterRubriqueSiAbsente(listeRubriques, "VERSION_ACDSERVICEGED", () => { return new BRIDATOMetierAbbyy(_cnxDia).RecupererVersionServiceGED(); });
            AjouterRubriqueSiAbsente(listeRubriques, "ABBYY_PAGE_TOTAL", () => { return _cnxDia.parametres.getParam("LICENCE", "ABBYY_PAGE_TOTAL", false); });
            AjouterRubriqueSiAbsente(listeRubriques, "VERSION_ACDJSE", () => { return _cnxDia.parametres.getParam("VERSION", "ACDJSESERVICE", false); });
            AjouterRubriqueSiAbsente(listeRubriques, "VERSION_SERVICE_ACDPAIE", () => { return _cnxDia.parametres.getParam("VERSION", "ACDSERVICEACDPAIE", false); });
            AjouterRubriqueSiAbsente(listeRubriques, "VERSION_SERVICE_COMPTA", () => { return _cnxDia.parametres.getParam("VERSION", "ACDSERVICECOMPTA", false); });
            // Any exception raised while reading Url is swallowed, and a null Url also becomes an
            // empty string, so this rubric is never null.
            AjouterRubriqueSiAbsente(listeRubriques, "URL_ISUITE", () =>
            {
                string isuite = string.Empty;
                try
                {
                    isuite = _cnxDia.Url ?? string.Empty;
                }
                catch { }
                return isuite;
            });
            AjouterRubriqueSiAbsente(listeRubriques, "LICENCE_EXPERT", () => { return _cnxDia.parametres.getParam("LICENCE", "LICENCE_EXPERT", false); });
            AjouterRubriqueSiAbsente(listeRubriques, "VERSION_SERVICE_AVAC", () => { return _cnxDia.parametres.getParam("VERSION", "ACDAVAC", false); });

            // Both dates come from separate DateTime.Now reads; AddMonths(-1) clamps to the last
            // valid day, e.g. 31 March gives 28 or 29 February, so the previous month is still
            // correct.
            DateTime dateActuelle = DateTime.Now;
            DateTime dateMoisPrecedent = DateTime.Now.AddMonths(-1);
            BRIDATOMetierConsommationFacture metierConsommationFacture = new BRIDATOMetierConsommationFacture(_cnxDia);
            // The rubric name carries the period in the aaaaMM format, e.g. "NB_FACTURES_202403"
            // for the current month and "NB_FACTURES_202402" for the previous one, so two months
            // produce two distinct rubrics.
            AjouterRubriqueSiAbsente(listeRubriques, "NB_FACTURES_" + BRIDATODate.DateTimeVersDateChaine(dateActuelle, BRIDATODate.Format.aaaaMM), () => { return metierConsommationFacture.RecupererConsommationTotalePeriode(dateActuelle.Year, dateActuelle.Month).ToString(); });
            AjouterRubriqueSiAbsente(listeRubriques, "NB_FACTURES_" + BRIDATODate.DateTimeVersDateChaine(dateMoisPrecedent, BRIDATODate.Format.aaaaMM), () => { return metierConsommationFacture.RecupererConsommationTotalePeriode(dateMoisPrecedent.Year, dateMoisPrecedent.Month).ToString(); });

            // Placed here, after the invoice rubrics; it overwrites any caller value for the
            // program's date rubric.
            AjouterRubriqueProgrammeAppelant(listeRubriques, programmeAppelant);

            // One filter object serves both counts. This works only because the first delegate
            // runs inside AjouterRubriqueSiAbsente before StatutPresence is changed below; if
            // evaluation were deferred, both counts would use the second status.
            BRIDATOMetierCollab metierCollab = new BRIDATOMetierCollab(_cnxDia);
            BRIDATOFiltreCollaborateur filtreCollaborateur = new BRIDATOFiltreCollaborateur()
            {
                StatutPresence = BRIDATOEnumPresenceCollaborateur.Actif
            };
            AjouterRubriqueSiAbsente(listeRubriques, "DC_NB_COLLAB", () => { return $"{metierCollab.RecupererNombreCollaborateurs(filtreCollaborateur)}"; });
            filtreCollaborateur.StatutPresence = BRIDATOEnumPresenceCollaborateur.PartisRetraites;
            AjouterRubriqueSiAbsente(listeRubriques, "DC_NB_COLLAB_SORTIS", () => { return $"{metierCollab.RecupererNombreCollaborateurs(filtreCollaborateur)}"; });

            // DC_NB_POSTES is added only when a licence object exists; otherwise the rubric is
            // simply absent unless the caller supplied it.
            if (_cnxDia.Licence != null)
            {
                AjouterRubriqueSiAbsente(listeRubriques, "DC_NB_POSTES", () => { return _cnxDia.Licence.getNbConnection().ToString(); });
            }

            // These three helpers add licence-option counts, approved-platform mandate and
            // membership counts, and the accounting-SQL flag, in that order.
            AjouterRubriquesOptions(listeRubriques);
            AjouterRubriquesPlateformeAgreee(listeRubriques);
            AjouterRubriquesComptaSQL(listeRubriques);

            // Utilisation JSE
            BRIDATOLiaisonExterneFiltre filtreLiaison = new BRIDATOLiaisonExterneFiltre()
            {
                typeLiaison = BRIDATOEnumLiaisonExtType.ACDJSE,
                typeTable = BRIDATOEnumLiaisonExtTable.Dossier
            };
            // Unlike most rubrics, this lookup runs eagerly, outside the delegate, so the query is
            // executed even when the caller already supplied ACDJSE. The result is "1" when at
            // least one external link of this type exists for a dossier, otherwise "0".
            string utiliseJSE = new BRIDATOTableLiaison_externe(_cnxDia).recupLiaisons(filtreLiaison).Any() ? "1" : "0";
            AjouterRubriqueSiAbsente(listeRubriques, "ACDJSE", () => { return utiliseJSE; });

            AjouterRubriqueSiAbsente(listeRubriques, "GED_AVANCEE", () =>
                {
                    // The comparison is exact and case-sensitive: only the value "OUI" gives "1";
                    // anything else, including null or "oui", gives "0".
                    return _cnxDia.parametres.getParam("GED", "AVANCEE", false) == "OUI" ? "1" : "0";
                });

            // A null, empty or whitespace-only tenant parameter means "0"; any other value means
            // "1".
            if (string.IsNullOrWhiteSpace(_cnxDia.parametresWeb.getParam("OAUTH", "MICROSOFT_TENANT_SITE", false)))
            {
                AjouterRubriqueSiAbsente(listeRubriques, "GED_PARTICIPATIVE", () => { return "0"; });
            }
            else
            {
                AjouterRubriqueSiAbsente(listeRubriques, "GED_PARTICIPATIVE", () => { return "1"; });
            }

            // Jetons IA
            AjouterRubriquesIA(listeRubriques);

            // The null-conditional operator makes the value null when there is no licence object,
            // instead of throwing.
            AjouterRubriqueSiAbsente(listeRubriques, $"NB_TOTAL_JETONS", () => { return _cnxDia.Licence?.NombreJetonsWeb.ToString(); });
            
            // The list, whether passed in or created above, becomes the record's rubric data.
            infos.Data.lstRubriqueValeur = listeRubriques;
            return infos;
        }

        /// <summary>
        /// Adds the version of the database server behind this connection and, for each group of
        /// environment servers, one version rubric found by probing those servers. Versions read
        /// from servers are cached in versionMySqlParServeur for this call only, so a server shared
        /// by several groups is contacted at most once.
        /// </summary>
        private void AjouterRubriquesVersionsBDD(List<BRIDATOInformationClient.DataRubriqueValeur> listeRubriques)
        {
            // Kept as the reference version: a server reporting this same version is treated as
            // uninformative, and probing moves on to the next server.
            string versionMySqlDiaClient = _cnxDia.getVariable("version");
            AjouterRubriqueSiAbsente(listeRubriques, "VERSION_MYSQL", () => { return versionMySqlDiaClient; });

            // Récupérer la version mysql des BDD.
            Dictionary<string, string> versionMySqlParServeur = new Dictionary<string, string>();
            // Any exception while reading environments or building the queries stops the remaining
            // server rubrics without notice; rubrics already added before the failure stay in the
            // list.
            try
            {
                BRIDATOEnrEnvironnement[] environnements = _cnxDia.Environnements.RecupererEnvironnements(false);

                // BRIDATO Commun Avenir
                var serveurs = environnements.Where(e => !string.IsNullOrEmpty(e.sSrvcommun) && !string.IsNullOrEmpty(e.sJsnSup)).Select(e => e.sSrvcommun);
                // The delegate captures the variable serveurs, which is reassigned just below.
                // Each query still applies here only because the delegate runs immediately inside
                // AjouterRubriqueSiAbsente.
                AjouterRubriqueSiAbsente(listeRubriques, "VERSION_MARIADB_COMMUN_COMPTA", () => { return RecupererVersionMySQLSurServeur(serveurs); });

                // BRIDATO data Avenir
                serveurs = environnements.Where(e => !string.IsNullOrEmpty(e.sSrvdata) && !string.IsNullOrEmpty(e.sJsnSup)).Select(e => e.sSrvdata);
                AjouterRubriqueSiAbsente(listeRubriques, "VERSION_MARIADB_DOSSIER_COMPTA", () => { return RecupererVersionMySQLSurServeur(serveurs); });

                // BRIDATO Commun Paie
                serveurs = environnements.Where(e => !string.IsNullOrEmpty(e.sSrvcommunAcdpaie)).Select(e => e.sSrvcommunAcdpaie);
                AjouterRubriqueSiAbsente(listeRubriques, "VERSION_MARIADB_COMMUN_ACDPAIE", () => { return RecupererVersionMySQLSurServeur(serveurs); });

                // BRIDATO data Paie
                serveurs = environnements.Where(e => !string.IsNullOrEmpty(e.sSrvdataAcdpaie)).Select(e => e.sSrvdataAcdpaie);
                AjouterRubriqueSiAbsente(listeRubriques, "VERSION_MARIADB_DOSSIER_ACDPAIE", () => { return RecupererVersionMySQLSurServeur(serveurs); });
            }
            catch { }

            // Walks the servers in order and stops at the first one whose version differs from the
            // reference. It returns the value from the last server checked. Example with reference
            // "10.6": A unreachable, then B reports "10.11", gives "10.11". A unreachable, then B
            // reports "10.6", with no further servers, gives "10.6". All unreachable gives
            // "NON_ACCESSIBLE". An empty sequence gives an empty string.
            string RecupererVersionMySQLSurServeur(IEnumerable<string> serveurs)
            {
                string versionMySql = string.Empty;
                foreach (string serveur in serveurs)
                {
                    // A server already probed, by an earlier group or because it appears twice,
                    // reuses its cached result instead of connecting again.
                    if (versionMySqlParServeur.ContainsKey(serveur)) // On a déjà la version du serveur. On la réutilise.
                    {
                        versionMySql = versionMySqlParServeur[serveur];
                        // Si version MySQL = "NON_ACCESSIBLE" ou = MySQL DiaClient => On interroge un autre serveur
                        if ((versionMySql.Equals("NON_ACCESSIBLE") || (versionMySql.Equals(versionMySqlDiaClient))))
                        {
                            continue;
                        }
                        break;
                    }

                    // The placeholder is added before connecting, so the key exists even if
                    // connecting fails. It is then replaced by either the version read or
                    // "NON_ACCESSIBLE".
                    versionMySqlParServeur.Add(serveur, string.Empty);
                    using (BRIDATOBddMySQLCnx cnxMySQL = new BRIDATOBddMySQLCnx())
                    {
                        bool connexionReussie = true;
                        try
                        {
                            // The connection uses the system credentials of the main connection. A
                            // false return or any exception counts as unreachable.
                            connexionReussie = cnxMySQL.Connect(_cnxDia.UserSystem, _cnxDia.PassSystem, serveur, null);
                        }
                        catch { connexionReussie = false; }
                        if (connexionReussie)
                        {
                            versionMySql = cnxMySQL.getVariable("version");
                            versionMySqlParServeur[serveur] = versionMySql;
                            // Si version MySQL différente de MySQL DiaClient => On garde cette version
                            if (!versionMySql.Equals(versionMySqlDiaClient))
                            {
                                break;
                            }
                        }
                        else
                        {
                            versionMySql = "NON_ACCESSIBLE";
                            versionMySqlParServeur[serveur] = versionMySql;
                        }
                    }
                }
                return versionMySql;
            }
        }

        /// <summary>
        /// Counts licence assignments per option code and emits one count rubric per recognised
        /// code. Two flag rubrics follow for specific licence options.
        /// </summary>
        private void AjouterRubriquesOptions(List<BRIDATOInformationClient.DataRubriqueValeur> listeRubriques)
        {
            BRIDATOTableLicence_affectation la = new BRIDATOTableLicence_affectation(_cnxDia);
            la.recupAll();
            // Grouping by iOption gives one group per code present. An option with no assignment
            // produces no rubric at all, not a "0".
            var groupes = la.enregistrements.ToList().GroupBy(T => T.iOption).ToArray();

            var rubrique = string.Empty;
            foreach (var grpOption in groupes)
            {
                // Reset on every group, so a code missing from the switch does not reuse the name
                // set for the previous group.
                rubrique = string.Empty;
                // Codes not listed here fall through with an empty name and are skipped. Example:
                // three assignments with code 2 give IS_NB_IGED = "3".
                switch (grpOption.Key)
                {
                    case 1: rubrique = "IS_NB_IDEPOT"; break;
                    case 2: rubrique = "IS_NB_IGED"; break;
                    case 3: rubrique = "IS_NB_ICOMPTE"; break;
                    case 5: rubrique = "IS_NB_IPAIE_10"; break;
                    case 6: rubrique = "IS_NB_IPAIE_MOINS_50"; break;
                    case 7: rubrique = "IS_NB_IPAIE_PLUS_50"; break;
                    case 8: rubrique = "IS_NB_MEG"; break;
                    case 9: rubrique = "IS_NBISALARIE"; break;
                    case 24: rubrique = "IS_NB_COMPTA_MINI"; break;
                    case 10: rubrique = "IS_NB_COMPTA_CLASSIC"; break;
                    case 11: rubrique = "IS_NB_COMPTA_EVOLUTION"; break;
                    case 17: rubrique = "IS_NB_COMPTA_EVOLUTIONPLUS"; break;
                    case 16: rubrique = "IS_NB_COMPTA_CLASSICPLUS"; break;
                    case 12: rubrique = "IS_NB_COMPTA_PERFORMANCE"; break;
                    case 33: rubrique = "IS_NB_COMPTA_PERFORMANCEPLUS"; break;
                    case 18: rubrique = "IS_NB_IACQUISITION"; break;
                    case 20: rubrique = "IS_NB_IIMMO_CE"; break;
                    case 21: rubrique = "IS_NB_IBANQ_CE"; break;
                    case 19: rubrique = "IS_NB_IBANQUE"; break;
                    case 36: rubrique = "IS_NB_IFACTURE"; break;
                    case 3601: rubrique = "IS_NB_IFACTURE_01"; break;
                    case 3602: rubrique = "IS_NB_IFACTURE_02"; break;
                    case 3603: rubrique = "IS_NB_IFACTURE_03"; break;
                    case 3604: rubrique = "IS_NB_IFACTURE_04"; break;
                    case 3605: rubrique = "IS_NB_IFACTURE_05"; break;
                    case 3606: rubrique = "IS_NB_IFACTURE_06"; break;
                    case 3607: rubrique = "IS_NB_IFACTURE_07"; break;
                    case 3608: rubrique = "IS_NB_IFACTURE_08"; break;
                    case 3609: rubrique = "IS_NB_IFACTURE_09"; break;
                    case 3610: rubrique = "IS_NB_IFACTURE_10"; break;
                    case 3611: rubrique = "IS_NB_IFACTURE_11"; break;
                    case 3612: rubrique = "IS_NB_IFACTURE_12"; break;
                    case 3613: rubrique = "IS_NB_IFACTURE_13"; break;
                    case 3614: rubrique = "IS_NB_IFACTURE_14"; break;
                    case 3615: rubrique = "IS_NB_IFACTURE_15"; break;
                    case 3616: rubrique = "IS_NB_IFACTURE_16"; break;
                    case 3617: rubrique = "IS_NB_IFACTURE_17"; break;
                    case 3618: rubrique = "IS_NB_IFACTURE_18"; break;
                    case 3619: rubrique = "IS_NB_IFACTURE_19"; break;
                    case 3620: rubrique = "IS_NB_IFACTURE_20"; break;
                    case 3621: rubrique = "IS_NB_IFACTURE_21"; break;
                    case 3622: rubrique = "IS_NB_IFACTURE_22"; break;
                    case 35: rubrique = "IS_NB_QONTO"; break;
                    case 37: rubrique = "IS_NB_MANERTY"; break;
                    case 38: rubrique = "IS_NB_TS_FACTURE_VENTE"; break;
                    case 39: rubrique = "IS_NB_TS_FACTURE_PREMIUM"; break;
                    case 40: rubrique = "IS_NB_WAIBI_ESSENTIEL"; break;
                }
                if (!string.IsNullOrEmpty(rubrique))
                {
                    AjouterRubriqueSiAbsente(listeRubriques, rubrique, () => { return grpOption.Count().ToString(); });
                }
            }
            // Each flag is added only when the option is available, always with value "1". When
            // the option is unavailable, nothing is added, so there is no "0" rubric.
            if (_cnxDia.Licence.isOptionDisponible(BRIDATOEnumOption.IGEDILLIMITE))
            {
                AjouterRubriqueSiAbsente(listeRubriques, "OPTION_IGED_ILLIMITE", () => { return "1"; });
            }
            if (_cnxDia.Licence.isOptionDisponible(BRIDATOEnumOption.ACDPAIE))
            {
                AjouterRubriqueSiAbsente(listeRubriques, "OPTION_ACDPAIE", () => { return "1"; });
            }
        }

        /// <summary>
        /// Counts mandates and memberships by status, and for accepted mandates also by type, then
        /// adds one rubric per count.
        /// </summary>
        private void AjouterRubriquesPlateformeAgreee(List<BRIDATOInformationClient.DataRubriqueValeur> listeRubriques)
        {
            BRIDATOTableAdresse_pdp_mandat tableMandat = new BRIDATOTableAdresse_pdp_mandat(_cnxDia);
            BRIDATOTableAdresse_pdp tableAdhesion = new BRIDATOTableAdresse_pdp(_cnxDia);

            // Each count falls back to 0 when the records collection is null.
            int nbMandatEtablis = tableMandat.enregistrements?.Count(T => T.iStatut == (int)BRIDATOEnumPdpMandatStatut.Envoye) ?? 0;
            int nbMandatValides = tableMandat.enregistrements?.Count(T => T.iStatut == (int)BRIDATOEnumPdpMandatStatut.Accepte && T.iType == (int)BRIDATOEnumPdpMandatType.SaisieTP) ?? 0;
            int nbMandatExternes = tableMandat.enregistrements?.Count(T => T.iStatut == (int)BRIDATOEnumPdpMandatStatut.Accepte && T.iType == (int)BRIDATOEnumPdpMandatType.Lien) ?? 0;

            int nbAdhesionValides = tableAdhesion.enregistrements?.Count(T => T.iStatut == (int)BRIDATOEnumPdpAdhesionStatut.ValideParPA) ?? 0;
            int nbAdhesionEnAttente = tableAdhesion.enregistrements?.Count(T => T.iStatut == (int)BRIDATOEnumPdpAdhesionStatut.EnCoursDeValidation) ?? 0;
            int nbAdhesionEnTransmission = tableAdhesion.enregistrements?.Count(T => T.iStatut == (int)BRIDATOEnumPdpAdhesionStatut.EnCoursDeTransmission) ?? 0;
            int nbAdhesionRejetees = tableAdhesion.enregistrements?.Count(T => T.iStatut == (int)BRIDATOEnumPdpAdhesionStatut.RejeteParPA) ?? 0;
            int nbAdhesionErreur = tableAdhesion.enregistrements?.Count(T => T.iStatut == (int)BRIDATOEnumPdpAdhesionStatut.Erreur) ?? 0;

            // Passing the ToString method group binds the already computed int, so each delegate
            // just formats that fixed number.
            AjouterRubriqueSiAbsente(listeRubriques, "PA_NB_MANDATS_ENVOYES", nbMandatEtablis.ToString);
            AjouterRubriqueSiAbsente(listeRubriques, "PA_NB_MANDATS_VALIDES", nbMandatValides.ToString);
            AjouterRubriqueSiAbsente(listeRubriques, "PA_NB_MANDATS_EXTERNES", nbMandatExternes.ToString);
            AjouterRubriqueSiAbsente(listeRubriques, "PA_NB_ADHESIONS_VALIDEES", nbAdhesionValides.ToString);
            AjouterRubriqueSiAbsente(listeRubriques, "PA_NB_ADHESIONS_EN_ATTENTE", nbAdhesionEnAttente.ToString);
            AjouterRubriqueSiAbsente(listeRubriques, "PA_NB_ADHESIONS_EN_TRANSMISSION", nbAdhesionEnTransmission.ToString);
            AjouterRubriqueSiAbsente(listeRubriques, "PA_NB_ADHESIONS_REJETEES", nbAdhesionRejetees.ToString);
            AjouterRubriqueSiAbsente(listeRubriques, "PA_NB_ADHESIONS_EN_ERREUR", nbAdhesionErreur.ToString);
        }

        /// <summary>
        /// Sets COMPTA_SQL to "1" when at least one cabinet is flagged true in the returned pairs,
        /// otherwise "0".
        /// </summary>
        private void AjouterRubriquesComptaSQL(List<BRIDATOInformationClient.DataRubriqueValeur> listeRubriques)
        {
            var cabinetsComptaSQL = new BRIDATOMetierCabinet(_cnxDia).RecupererCodeCabinetAvecComptaSQL();
            bool comptaSql = cabinetsComptaSQL.Any(T => T.Value);

            AjouterRubriqueSiAbsente(listeRubriques, "COMPTA_SQL", () => { return comptaSql ? "1" : "0"; });
            // Without accounting SQL, NB_DOSSIER_MIGRE_SQL is forced to "0": a value supplied by
            // the caller is overwritten, and a missing entry is added.
            if (comptaSql == false)
            {
                BRIDATOInformationClient.DataRubriqueValeur nouvelleRubrique = new BRIDATOInformationClient.DataRubriqueValeur()
                {
                    rubrique = "NB_DOSSIER_MIGRE_SQL",
                    valeur = "0"
                };
                var rubrique = listeRubriques.FirstOrDefault(r => r.rubrique == nouvelleRubrique.rubrique);
                if (rubrique != null)
                {
                    rubrique.valeur = nouvelleRubrique.valeur;
                }
                else
                {
                    listeRubriques.Add(nouvelleRubrique);
                }
            }
        }

        /// <summary>
        /// Stamps today's date in yyyyMMdd form, e.g. "20240315", into the rubric tied to the
        /// calling program. Programs not listed in the switch leave the list unchanged.
        /// </summary>
        private void AjouterRubriqueProgrammeAppelant(List<BRIDATOInformationClient.DataRubriqueValeur> listeRubriques, BRIDATOInformationClient.BRIDATOEnumProgramme programmeAppelant)
        {
            string rubriqueMaj = "";
            switch (programmeAppelant)
            {
                case BRIDATOInformationClient.BRIDATOEnumProgramme.ACDCOMPTA:
                    rubriqueMaj = "DERNIERE_MAJ_UTIL_COMPTA";
                    break;
                case BRIDATOInformationClient.BRIDATOEnumProgramme.ACDIXVINEX:
                    rubriqueMaj = "DERNIERE_MAJ_UTIL_ISUITE";
                    break;
                case BRIDATOInformationClient.BRIDATOEnumProgramme.COMPTAEXPERT:
                    rubriqueMaj = "DERNIERE_MAJ_UTIL_IXVINEX";
                    break;
                case BRIDATOInformationClient.BRIDATOEnumProgramme.APIIXVINEX:
                    rubriqueMaj = "DERNIERE_MAJ_UTIL_APIIXVINEX";
                    break;
                case BRIDATOInformationClient.BRIDATOEnumProgramme.ACDPAIE:
                    rubriqueMaj = "DERNIERE_MAJ_UTIL_ACDPAIE";
                    break;
                case BRIDATOInformationClient.BRIDATOEnumProgramme.SALAIREEXPERT:
                    rubriqueMaj = "DERNIERE_MAJ_UTIL_SALAIREEXPERT";
                    break;
                case BRIDATOInformationClient.BRIDATOEnumProgramme.ACDSENTINEL:
                    rubriqueMaj = "DERNIERE_MAJ_UTIL_ACDSENTINEL";
                    break;
                case BRIDATOInformationClient.BRIDATOEnumProgramme.COMPTAWEB:
                    rubriqueMaj = "DERNIERE_MAJ_UTIL_COMPTAWEB";
                    break;
                case BRIDATOInformationClient.BRIDATOEnumProgramme.DIAPAIE:
                    rubriqueMaj = "DERNIERE_MAJ_UTIL_DIAPAIE";
                    break;
            }
            if (!string.IsNullOrEmpty(rubriqueMaj))
            {
                // Replacing rather than skipping means this date always reflects the current call,
                // even if the caller passed a value.
                AjouterOuRemplacerRubrique(listeRubriques, rubriqueMaj, () => { return DateTime.Now.ToString("yyyyMMdd"); });
            }
        }

        /// <summary>
        /// Adds two JSON rubrics, each holding a current-month and a previous-month value: token
        /// consumption and token allowance. Any exception is logged, and rubrics already added
        /// before it stay in the list.
        /// </summary>
        private void AjouterRubriquesIA(List<BRIDATOInformationClient.DataRubriqueValeur> listeRubriques)
        {
            try
            {
                DateTime now = DateTime.Now;
                // Midnight on the first day of this month. It is used both for the consumption
                // window and to choose the previous month's allowance.
                DateTime premierJourMoisCourant = new DateTime(now.Year, now.Month, 1);

                double consoMoisCourant = 0;
                double consoMoisPrecedent = 0;

                // Without the consumption table, both totals stay 0 but IA_CONSO is still added.
                if (_cnxDia.tableexiste("consommation"))
                {
                    DateTime dernierJourMoisCourant = new DateTime(now.Year, now.Month, DateTime.DaysInMonth(now.Year, now.Month));
                    DateTime moisPrecedent = now.AddMonths(-1);

                    DateTime premierJourMoisPrecedent = new DateTime(moisPrecedent.Year, moisPrecedent.Month, 1);

                    // The filter covers the previous month through the current month. Entries are
                    // then split by DateDerniereConsommation into two calendar-month windows, e.g.
                    // on 15 March: 1–31 March and 1 February to the last day of February.
                    var filtreConso = new BRIDATO.DiaClient.Gestion.Consommation.Filtre.BRIDATOConsommationFiltre
                    {
                        AnneeDebut = moisPrecedent.Year,
                        MoisDebut = moisPrecedent.Month,
                        AnneeFin = now.Year,
                        MoisFin = now.Month
                    };

                    var consommationIA = new BRIDATO.DiaClient.Metier.Consommation.BRIDATOMetierConsommation(_cnxDia).RecupererConsommation(filtreConso);

                    DateTime dernierJourMoisPrecedent = new DateTime(moisPrecedent.Year, moisPrecedent.Month, DateTime.DaysInMonth(moisPrecedent.Year, moisPrecedent.Month));

                    var consoMoisCourantEnumerable = consommationIA.Where(c => c.DateDerniereConsommation >= premierJourMoisCourant && c.DateDerniereConsommation <= dernierJourMoisCourant);
                    var consoMoisPrecedentEnumerable = consommationIA.Where(c => c.DateDerniereConsommation >= premierJourMoisPrecedent && c.DateDerniereConsommation <= dernierJourMoisPrecedent);

                    consoMoisCourant = (double)consoMoisCourantEnumerable.Sum(c => c.Jetons);
                    consoMoisPrecedent = (double)consoMoisPrecedentEnumerable.Sum(c => c.Jetons);
                }

                AjouterRubriqueSiAbsente(listeRubriques, "IA_CONSO", () =>
                {
                    // Serialised with Json.NET into one string, so the two monthly values travel
                    // as a single rubric value.
                    return JsonConvert.SerializeObject(new BRIDATOInformationClient.DataRubriqueValeursMultiples
                    {
                        MoisCourant = consoMoisCourant.ToString(),
                        MoisPrecedent = consoMoisPrecedent.ToString()
                    });
                });

                int forfaitMoisCourant = 0;
                int forfaitMoisPrecedent = 0;

                // With no allowance returned, both values stay 0.
                var forfait = new BRIDATOMetierForfaitIA(_cnxDia, false).RecupererForfait();

                if (forfait != null)
                {
                    forfaitMoisCourant = forfait.Forfait;
                    // The previous month's allowance is the most recent history entry taking
                    // effect before the first of this month. If there is none, it is 0. Example:
                    // entries dated 10 January and 5 March, on 15 March, give the January value.
                    forfaitMoisPrecedent = forfait.HistoriqueForfait
                        .Where(hf => hf.DatePriseEffet < premierJourMoisCourant)
                        .OrderByDescending(hf => hf.DatePriseEffet)
                        ?.FirstOrDefault()?.Forfait ?? 0;
                }
                AjouterRubriqueSiAbsente(listeRubriques, "IA_FORFAIT", () => {
                    return JsonConvert.SerializeObject(new BRIDATOInformationClient.DataRubriqueValeursMultiples
                    {
                        MoisCourant = forfaitMoisCourant.ToString(),
                        MoisPrecedent = forfaitMoisPrecedent.ToString()
                    });
                });
            }
            catch (Exception ex)
            {
                // The error is only logged, so Construire still returns a record without the IA
                // rubrics that were not reached.
                BRIDATOLog.Log($"BRIDATOMetierInfosClients.AjouterRubriquesIA : {ex.Message}");
            }
        }

        /// <summary>
        /// Appends a rubric only when no entry has exactly this name; the match is case-sensitive.
        /// The delegate is invoked only in that case, so an expensive lookup is skipped whenever
        /// the caller already supplied the value. Every existing entry must have a non-null name,
        /// or the comparison throws.
        /// </summary>
        private void AjouterRubriqueSiAbsente(List<BRIDATOInformationClient.DataRubriqueValeur> rubriques, string nomRubrique, Func<string> fonctionValeurRubrique)
        {
            if (!rubriques.Any(r => r.rubrique.Equals(nomRubrique)))
            {
                rubriques.Add(new BRIDATOInformationClient.DataRubriqueValeur(nomRubrique, fonctionValeurRubrique.Invoke()));
            }
        }

        /// <summary>
        /// Updates the first entry with this name, or appends a new one. If several entries share
        /// the name, only the first is changed. The delegate is invoked exactly once on either
        /// path.
        /// </summary>
        private void AjouterOuRemplacerRubrique(List<BRIDATOInformationClient.DataRubriqueValeur> rubriques, string nomRubrique, Func<string> fonctionValeurRubrique)
        {
            var rubrique = rubriques.FirstOrDefault(r => r.rubrique.Equals(nomRubrique));
            if (rubrique != null)
            {
                rubrique.valeur = fonctionValeurRubrique.Invoke();
            }
            else
            {
                rubriques.Add(new BRIDATOInformationClient.DataRubriqueValeur(nomRubrique, fonctionValeurRubrique.Invoke()));
            }
        }
    }
}
