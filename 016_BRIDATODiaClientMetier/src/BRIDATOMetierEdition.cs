/*
 * Builds PDF payroll reports for the current iPaie period from the activities selected by a
 * filter. Each public edition creates a timestamped temporary folder and writes an ini file of
 * header and footer texts. It then writes a source file of tagged text lines whose columns are
 * separated by <RUB>, and runs an external utility on that folder. The PDF it produces is renamed
 * after a title built from the sections that were written. The per-employee edition nests each
 * activity's hours, variable elements and events inside establishment and employee groups, while
 * the global edition writes each section once for all activities. In validation mode hours are
 * left out and the PDF is also stored as a document before the rename.
 */
using BRIDATO.DiaClient.Gestion;
using BRIDATO.iPaie.Gestion;
using BRIDATOEnrActivite = BRIDATO.iPaie.Gestion.BRIDATOEnrActivite;
using BRIDATO.iPaie.Metier;
using static BRIDATO.iPaie.Metier.BRIDATOMetierElementsVariables;
using static BRIDATO.iPaie.Metier.BRIDATOMetierPlanning;
using BRIDATO.Util;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace BRIDATO.DiaClient.Metier
{
    /// <summary>
    /// Works with two connections: cnxDia for activities, planning, documents and the dossier, and
    /// cnxPaie for the current payroll period and the filter label.
    /// </summary>
    public class BRIDATOMetierEdition : BRIDATOMetierDia
    {
        #region Déclaration du type enuméré contenant les types de contenu pour les éditions

        /// <summary>
        /// Selects which sections go into the source file. The number of values passed also decides
        /// the title ("informations" when more than one) and whether an employee with no events
        /// gets the "aucun" events marker.
        /// </summary>
        public enum EnumContenuEdition
        {
            EVENEMENTS = 1,
            HEURES = 2,
            ELEMENTS_VARIABLES = 3
        }

        /// <summary>
        /// The member name, not its number, reaches the utility as the last command-line argument
        /// through typeEdition.ToString(), so renaming a member changes what the tool receives.
        /// </summary>
        public enum EnumTypeEdition
        {
            IPAIE_GLOBALE_EMPLOYE = 1,
            IPAIE_GLOBALE_EDITION = 2,
            IPAIE_GLOBALE_EMPLOYE_AVEC_VALIDATION_PERIODE = 3
        }

        #endregion

        #region variables et constantes

        /// <summary>
        /// Splitting a source line on this separator gives its columns; a leading separator leaves
        /// the first column empty, as on every detail line, and two in a row make an empty column.
        /// </summary>
        private const string _SEPARATEUR = "<RUB>";

        // Constantes pour marquer les début et fin pour évènements, heures, et élément variable
        private const string _SEPARATEUR_EVENEMENT = "@@EVENEMENT@@";

        /// <summary>
        /// Written in place of an events section when an employee has no events and more than one
        /// content type was requested, in the per-employee edition only.
        /// </summary>
        private const string _SEPARATEUR_EVENEMENT_AUCUN = "@@EVENEMENT_AUCUN@@";
        /// <summary>
        /// Opens the hours section; it is written whenever hours are requested outside validation,
        /// even when the planning list is empty.
        /// </summary>
        private const string _SEPARATEUR_HEURE = "@@HEURE@@";
        private const string _SEPARATEUR_ELE_VAR = "@@ELEMENT_VARIABLE@@";
        /// <summary>
        /// Written instead of a variable-elements section when the per-employee edition finds no
        /// line for an activity.
        /// </summary>
        private const string _SEPARATEUR_ELE_VAR_AUCUN = "@@ELEMENT_VARIABLE_AUCUN@@";

        // Constante pour marquer les début et fin de groupe employé(ligne en entêtes employé)
        private const string _SEPARATEUR_GRP_EMPLOYE_DEBUT = "@@GRP_EMPLOYE_DEBUT@@";
        /// <summary>
        /// Employee and establishment markers appear only in the per-employee edition; each DEBUT
        /// is closed by its FIN after the group's sections.
        /// </summary>
        private const string _SEPARATEUR_GRP_EMPLOYE_FIN = "@@GRP_EMPLOYE_FIN@@";

        // Constante pour marquer les début et fin de groupe établissement
        private const string _SEPARATEUR_GRP_ETABLISSEMENT_DEBUT = "@@GRP_ETABLISSEMENT_DEBUT@@";
        /// <summary>
        /// The establishment FIN follows the last employee FIN of the group, so groups nest as
        /// establishment, then employees, then sections.
        /// </summary>
        private const string _SEPARATEUR_GRP_ETABLISSEMENT_FIN = "@@GRP_ETABLISSEMENT_FIN@@";

        // Noms des fichiers paramètres de l'utilitaire d'édition
        private const string ParamfichierSource = "fileSource";

        private const string ParamfichierIni = "fileini";

        /// <summary>
        /// Payroll connection for the current dossier, set once in the constructor; null makes both
        /// public editions throw "Aucune connexion iPaie".
        /// </summary>
        private BRIDATOBddiPaieCnx cnxPaie;

        #endregion variables et constantes

        #region Constructeurs

        public BRIDATOMetierEdition(BRIDATOBddDiaClientCnx cnx) : base(cnx)
        {
            // The dossier is looked up for the address currently selected on the Dia connection,
            // so an instance stays tied to the dossier that was active when it was built.
            cnxPaie = cnx.getConnexionIPaie(new BRIDATOMetierDossier(cnx).getDossier(cnx.iAdrIdEnCours, false));
        }

        #endregion Constructeurs

        #region Méthodes publiques

        /// <summary>
        /// Edition iPaie Globale employé
        /// </summary>
        /// <param name="filtre">Filtre des activités de l'édition</param>
        /// <param name="tblEdition">Liste des infos à édité</param>
        /// <returns>Le fichier pdf de l'édition</returns>
        public FileInfo editionPaieGlobaleEmploye(BRIDATOFiltreActivite filtre, EnumContenuEdition[] tblEdition, DateTime? dateDebutPeriode, bool bValidationPeriode = false)
        {
            if (isConnectiPaie())
            {
                // A null filter is replaced by a default one. The ids of these activities drive
                // the planning query, and their order, grouped by establishment, drives the output
                // order.
                BRIDATOEnrActivite[] activites = recupActiviteFromFiltre(filtre);
                long[] tabId = activites.Select(T => T.idId).ToArray();

                DateTime dateDebut;
                // In validation mode, or when no date is given, the start is the first day of
                // cnxPaie.PeriodeEnCours, parsed as YYYYMMDD once "01" is appended; a
                // caller-supplied date is ignored when validating.
                if (bValidationPeriode || dateDebutPeriode == null)
                {
                    dateDebut = BRIDATODate.DateChaineVersDateTime(cnxPaie.PeriodeEnCours + "01", BRIDATODate.Format.YYYYMMDD);
                }
                else
                {
                    dateDebut = (DateTime)dateDebutPeriode;
                }

                // nombreJour is the length of dateDebut's month, whatever day dateDebut falls on:
                // a 30-day month gives 30.
                var nombreJour = DateTime.DaysInMonth(dateDebut.Year, dateDebut.Month);

                /// Récupération des évènements, heures, éléments variables
                BRIDATOPlanningPeriode[] lstHeure = new BRIDATO.iPaie.Metier.BRIDATOMetierPlanning(cnxDia).recupPlanningHeure(dateDebut, tabId, nombreJour);
                // Variable elements are fetched once for the whole current period with an empty
                // filter, then narrowed to each activity inside the loop.
                ElementsVariables elementVariable = recupElementVariable(null);

                DirectoryInfo repParam = creeRepertoireTemp();

                // Création du fichier ini
                creeFichierIni(repParam, tblEdition, dateDebut, filtre);
                // The ini file is written first, then the source file is created empty. Every
                // later write reopens it with AppendText, and each using block closes the file
                // before the next one opens it.
                FileInfo fileSource = creeFichierParam(repParam, ParamfichierSource);
                string titreEdition = "";

                // creeFichierParam has just written the file, so Exists is normally true; the else
                // branch covers a creation that left no file behind.
                if (fileSource.Exists)
                {
                    // GroupBy keeps groups in the order their establishment first appears in the
                    // activity list and compares keys with the establishment type's equality. Each
                    // group starts with a "libellé(code)" line.
                    foreach (var grpEtab in activites.GroupBy(T => T.oEtablissement).ToArray())
                    {
                        using (StreamWriter sw = fileSource.AppendText())
                        {
                            sw.WriteLine(_SEPARATEUR_GRP_ETABLISSEMENT_DEBUT);
                            sw.WriteLine(grpEtab.Key.sLibelle + "(" + grpEtab.Key.sCode + ")" + _SEPARATEUR);
                        }

                        foreach (var activite in grpEtab)
                        {
                            ///remplissage de l'entête, nom, donnée employé, date entrée sortie
                            using (StreamWriter sw = fileSource.AppendText())
                            {
                                sw.WriteLine(_SEPARATEUR_GRP_EMPLOYE_DEBUT);
                                string sLibelleEmploye = "";
                                // The header holds the optional title, the name, first name and
                                // payroll code in brackets, then the entry and exit dates. Each
                                // date is turned from YYYYMMDD into dd/MM/yyyy only when its
                                // string is not empty.
                                if (activite.oEmploye == null)
                                {
                                    sLibelleEmploye = "Employé inconnu";
                                }
                                else
                                {
                                    sLibelleEmploye = (activite.oEmploye.oTitre != null ? activite.oEmploye.oTitre.sLibelle + " " : "")
                                                                    + activite.oEmploye.sNom + " " + activite.oEmploye.sPrenom + " (" + activite.oEmploye.sCodePaie + ")"
                                                                    + (activite.dDateEntree != "" ? " entré(e) le " + BRIDATODate.DateChaineVersDateTime(activite.dDateEntree, BRIDATODate.Format.YYYYMMDD).ToString("dd/MM/yyyy") + " " : "")
                                                                    + (activite.dDateSortie != "" ? " - sorti(e) le " + BRIDATODate.DateChaineVersDateTime(activite.dDateSortie, BRIDATODate.Format.YYYYMMDD).ToString("dd/MM/yyyy") + " " : "");
                                }

                                sw.WriteLine(sLibelleEmploye + _SEPARATEUR + _SEPARATEUR);
                            }

                            ///remplissage des heures pour l'employé
                            if (!bValidationPeriode && tblEdition.Contains(EnumContenuEdition.HEURES))
                            {
                                titreEdition = "heures ";
                                // Plannings are matched to the activity by id, so this list holds
                                // only that activity's planning rows.
                                var heuresActivite = lstHeure.Where(T => T.activité.idId == activite.idId).ToList();
                                rempliSourceHeure(fileSource, heuresActivite);
                            }
                            ///remplissage des éléments variables pour l'employé
                            if (tblEdition.Contains(EnumContenuEdition.ELEMENTS_VARIABLES))
                            {
                                titreEdition = "Éléments variables ";
                                // This per-activity copy shares the column definitions and keeps
                                // only the lines whose activity id matches, so
                                // rempliSourceElementVariable writes just this employee.
                                ElementsVariables elementVariableTmp = new ElementsVariables();
                                elementVariableTmp.colonnes = elementVariable.colonnes;
                                elementVariableTmp.lignes = elementVariable.lignes.Where(T => T.activite.idId == activite.idId).ToArray();

                                if (elementVariableTmp.lignes.Length != 0)
                                {
                                    rempliSourceElementVariable(fileSource, elementVariableTmp);
                                }
                                else
                                {
                                    using (StreamWriter sw = fileSource.AppendText())
                                    {
                                        sw.WriteLine(_SEPARATEUR_ELE_VAR_AUCUN);
                                    }
                                }
                            }

                            ///remplissage des évènements pour l'employé
                            if (tblEdition.Contains(EnumContenuEdition.EVENEMENTS))
                            {
                                titreEdition = "Évènements ";
                                // The first planning row for the activity supplies the events; an
                                // event spanning several days is listed under each day it covers.
                                var planningEvenement = lstHeure.Where(T => T.activité.idId == activite.idId).FirstOrDefault();

                                var lstTabEvt = new List<BRIDATOEnrEvenements>();

                                // Select is used only to fill lstTabEvt. ToArray forces the
                                // deferred query to run; without it no event would be collected.
                                planningEvenement.jours.Select(T =>
                                {
                                    if (T.evenements != null)
                                        lstTabEvt.AddRange(T.evenements);
                                    return T;
                                }).ToArray();
                                // Keeps the first event for each id, so a three-day event found
                                // under three days is written once.
                                lstTabEvt = lstTabEvt.GroupBy(T => T.idId).Select(group => group.First()).ToList();

                                if (lstTabEvt.Count > 0)
                                {
                                    rempliSourceEvenement(fileSource, lstTabEvt.ToArray());
                                }
                                else
                                {
                                    using (StreamWriter sw = fileSource.AppendText())
                                    {
                                        // With events as the only content type, an employee
                                        // without events gets no events section and no marker at
                                        // all.
                                        if (tblEdition.Count() > 1)
                                        {
                                            sw.WriteLine(_SEPARATEUR_EVENEMENT_AUCUN);
                                        }
                                    }
                                }
                            }
                            // FileInfo caches its length, so Refresh is needed for Length to
                            // reflect the text appended above; the length is that of the whole
                            // file, not just this employee's part.
                            fileSource.Refresh();
                            if (fileSource.Length == 0)
                            {
                                throw new Exception("aucune données à éditer.");
                            }
                            using (StreamWriter sw = fileSource.AppendText())
                            {
                                // Closes the employee group after all of its requested sections.
                                sw.WriteLine(_SEPARATEUR_GRP_EMPLOYE_FIN);
                            }
                        }

                        using (StreamWriter sw = fileSource.AppendText())
                        {
                            sw.WriteLine(_SEPARATEUR_GRP_ETABLISSEMENT_FIN);
                        }
                    }
                }
                else
                {
                    throw new Exception("Erreur lors de la création du fichier source.");
                }

                // Runs the external utility on the folder; a null result means it failed or could
                // not be launched.
                FileInfo fichierPdf = editionPaie(EnumTypeEdition.IPAIE_GLOBALE_EMPLOYE, repParam);

                // Storage as a validation document happens before the rename below, so the
                // document call gets the temporary PDF path. Its document name is the validation
                // title, with the ".PDF" removed again by GetFileNameWithoutExtension.
                if (bValidationPeriode && fichierPdf != null)
                {
                    BRIDATOMetierGed metGed = new BRIDATOMetierGed(cnxDia);
                    BRIDATOEnrDoc_arbo_adr arbo = new BRIDATOEnrDoc_arbo_adr();
                    arbo.idAdr = cnxDia.iAdrIdEnCours;
                    arbo.oDocument = new BRIDATOEnrDocument();
                    arbo.oDocument.sNom = Path.GetFileNameWithoutExtension("Compte rendu de validation pour la période " + dateDebut.ToString("MMM") + " " + dateDebut.ToString("yyyy") + ".PDF");
                    arbo = metGed.ajouteDocumentValidationPaie(arbo, fichierPdf.FullName);
                }

                if (fichierPdf != null && fichierPdf.Exists)
                {
                    if (bValidationPeriode)
                    {
                        // "MMM" gives the current culture's abbreviated month name, followed by
                        // the four-digit year.
                        titreEdition = "Compte rendu de validation pour la période " + dateDebut.ToString("MMM") + " " + dateDebut.ToString("yyyy");
                    }
                    else
                    {
                        // With more than one section the last section's title is replaced. Hours
                        // plus events give "informations pour la période …", while events alone
                        // give "Évènements pour la période …"; an empty tblEdition leaves only
                        // "pour la période …".
                        if (tblEdition.Length > 1)
                        {
                            titreEdition = "informations ";
                        }
                        titreEdition = titreEdition + "pour la période " + dateDebut.ToString("MMM") + " " + dateDebut.ToString("yyyy");
                    }

                    // The final name is the title plus ".PDF", in the same folder. The returned
                    // FileInfo follows the move.
                    fichierPdf.MoveTo(Path.Combine(fichierPdf.Directory.FullName, titreEdition + ".PDF"));

                    return fichierPdf;
                }
                else
                {
                    // Reached when the utility failed or the PDF it was expected to write does not
                    // exist.
                    throw new BRIDATOException("Erreur lors de la génération du fichier.");
                }
            }
            else
            {
                throw new BRIDATOException("Aucune connexion iPaie");
            }
        }

        /// <summary>
        /// Follows the same pipeline as editionPaieGlobaleEmploye, but without establishment or
        /// employee groups. Each requested section is written once for all filtered activities, and
        /// the period always comes from cnxPaie.PeriodeEnCours.
        /// </summary>
        public FileInfo editionPaieGlobaleEdition(BRIDATOFiltreActivite filtre, EnumContenuEdition[] tblEdition, bool bValidationPeriode = false)
        {
            if (isConnectiPaie())
            {
                BRIDATOEnrActivite[] activites = recupActiviteFromFiltre(filtre);

                DirectoryInfo repParam = creeRepertoireTemp();

                // The period string is parsed with the YYYYMM format, without a day appended. This
                // date is used for the ini title, the document name and the final file title.
                DateTime dateDebut = BRIDATODate.DateChaineVersDateTime(cnxPaie.PeriodeEnCours, BRIDATODate.Format.YYYYMM);

                // Création du fichier ini
                creeFichierIni(repParam, tblEdition, dateDebut, filtre);
                FileInfo fileSource = creeFichierParam(repParam, ParamfichierSource);
                string titreEdition = "";

                if (fileSource.Exists)
                {
                    // Sections are written here in the order hours, events, variable elements, so
                    // with a single section titreEdition names it.
                    if (!bValidationPeriode && tblEdition.Contains(EnumContenuEdition.HEURES))
                    {
                        titreEdition = "heures ";
                        // Null plannings have already been removed by recupHeureFromActivite.
                        var lstHeff = recupHeureFromActivite(activites);
                        rempliSourceHeure(fileSource, lstHeff);
                    }

                    if (tblEdition.Contains(EnumContenuEdition.EVENEMENTS))
                    {
                        titreEdition = "évènements ";
                        // The events of all activities come deduplicated from
                        // recupEvenementsFromActivites. An empty result writes no events section
                        // and no "aucun" marker.
                        var lstEvenement = recupEvenementsFromActivites(activites);

                        if (lstEvenement.Length != 0)
                        {
                            rempliSourceEvenement(fileSource, lstEvenement);
                        }
                    }

                    if (tblEdition.Contains(EnumContenuEdition.ELEMENTS_VARIABLES))
                    {
                        titreEdition = "Éléments variables ";
                        // Variable elements for the whole current period, fetched with an empty
                        // filter.
                        var elementVariable = recupElementVariable(null);
                        if (elementVariable.lignes.Length != 0)
                        {
                            rempliSourceElementVariable(fileSource, elementVariable);
                        }
                    }
                }
                else
                {
                    throw new Exception("Erreur lors de la création du fichier source.");
                }

                // Nothing is written here before the sections, so the file is still empty only if
                // no requested section wrote anything; the hours marker alone is enough to pass.
                fileSource.Refresh();
                if (fileSource.Length == 0)
                {
                    throw new Exception("aucune données à éditer.");
                }

                FileInfo fichierPdf = editionPaie(EnumTypeEdition.IPAIE_GLOBALE_EDITION, repParam);

                if (bValidationPeriode && fichierPdf != null)
                {
                    BRIDATOMetierGed metGed = new BRIDATOMetierGed(cnxDia);
                    BRIDATOEnrDoc_arbo_adr arbo = new BRIDATOEnrDoc_arbo_adr();
                    arbo.idAdr = cnxDia.iAdrIdEnCours;
                    arbo.oDocument = new BRIDATOEnrDocument();
                    arbo.oDocument.sNom = Path.GetFileNameWithoutExtension("Compte rendu de validation pour la période " + dateDebut.ToString("MMM") + " " + dateDebut.ToString("yyyy") + ".PDF");
                    arbo = metGed.ajouteDocumentValidationPaie(arbo, fichierPdf.FullName);
                }

                if (fichierPdf != null && fichierPdf.Exists)
                {
                    if (bValidationPeriode)
                    {
                        titreEdition = "Compte rendu de validation pour la période " + dateDebut.ToString("MMM") + " " + dateDebut.ToString("yyyy");
                    }
                    else
                    {
                        if (tblEdition.Length > 1)
                        {
                            titreEdition = "informations ";
                        }
                        titreEdition = titreEdition + "pour la période " + dateDebut.ToString("MMM") + " " + dateDebut.ToString("yyyy");
                    }

                    fichierPdf.MoveTo(Path.Combine(fichierPdf.Directory.FullName, titreEdition + ".PDF"));

                    return fichierPdf;
                }
                else
                {
                    throw new BRIDATOException("Erreur lors de la génération du fichier.");
                }
            }
            else
            {
                throw new BRIDATOException("Aucune connexion iPaie");
            }
        }

        #endregion Méthodes publiques

        #region Méthodes privées gérant les activités/employé

        /// <summary>
        /// A null filter is replaced by a default BRIDATOFiltreActivite before the activities are
        /// read.
        /// </summary>
        private BRIDATOEnrActivite[] recupActiviteFromFiltre(BRIDATOFiltreActivite filtre)
        {
            BRIDATOMetierEmployeActivite metierActivite = new BRIDATOMetierEmployeActivite(cnxDia);

            filtre = filtre != null ? filtre : new BRIDATOFiltreActivite();
            return metierActivite.recupActivites(filtre, false);
        }

        /// <summary>
        /// Collects the events of every day of every planning for the given activities, over the
        /// full month that starts on the first day of cnxPaie.PeriodeEnCours.
        /// </summary>
        private BRIDATOEnrEvenements[] recupEvenementsFromActivites(BRIDATOEnrActivite[] activites)
        {
            BRIDATO.iPaie.Metier.BRIDATOMetierPlanning metierPlanning = new BRIDATO.iPaie.Metier.BRIDATOMetierPlanning(cnxDia);

            long[] tabId = activites.Select(T => T.idId).ToArray();
            DateTime dateDebut = BRIDATODate.DateChaineVersDateTime(cnxPaie.PeriodeEnCours + "01", BRIDATODate.Format.YYYYMMDD);
            var nombreJour = DateTime.DaysInMonth(dateDebut.Year, dateDebut.Month);

            var retour = new List<BRIDATOEnrEvenements>();
            var lstPlanning = metierPlanning.recupPlanningHeure(dateDebut, tabId, nombreJour);
            // The nested Select calls run only to add events to retour. Each ToArray forces its
            // deferred query, and the inner one has to run inside the outer lambda for the days to
            // be visited.
            lstPlanning.Select(T =>
            {
                T.jours.Select(K =>
                {
                    if (K.evenements != null)
                        retour.AddRange(K.evenements);
                    return K;
                }).ToArray();
                return T;
            }).ToArray();

            // Distinct relies on the equality defined for BRIDATOEnrEvenements. A multi-day event
            // is found once for each day it covers.
            return retour.Distinct().ToArray();
        }

        /// <summary>
        /// Envoi dans la méthode recupPlanningHeure du métier BRIDATOMetierPlanning pour récupérer le planning des heures de la période
        /// </summary>
        /// <param name="activites">Les activitées pour lesquelles on veut récupérer les heures</param>
        /// <returns>Le tableau de planning pour la période de chaque employé</returns>
        private List<BRIDATOPlanningPeriode> recupHeureFromActivite(BRIDATOEnrActivite[] activites)
        {
            BRIDATO.iPaie.Metier.BRIDATOMetierPlanning planning = new BRIDATO.iPaie.Metier.BRIDATOMetierPlanning(cnxDia);
            DateTime dateDebutPeriode = BRIDATODate.DateChaineVersDateTime(cnxPaie.PeriodeEnCours, BRIDATODate.Format.YYYYMM);

            // Requests, for all activity ids at once, as many days as the month of the period
            // start has.
            var retour = planning.recupPlanningHeure(dateDebutPeriode, activites.Select(T => T.idId).ToArray(), DateTime.DaysInMonth(dateDebutPeriode.Year, dateDebutPeriode.Month)).ToList();

            // Null entries are dropped so that rempliSourceHeure can read each planning's activity
            // without a null check.
            retour.RemoveAll(T => T == null);

            return retour;
        }

        #endregion Méthodes privées gérant les activités/employé

        #region Méthodes privées

        /// <summary>
        /// When activities are given, only the first one's id goes into the filter, so the array
        /// must hold at least one entry. Null leaves the filter empty and returns the elements of
        /// the whole current period.
        /// </summary>
        private ElementsVariables recupElementVariable(BRIDATOEnrActivite[] activites = null)
        {
            BRIDATOMetierElementsVariables metierEle = new BRIDATOMetierElementsVariables(cnxDia);
            BRIDATOFiltreActivite filtre = new BRIDATOFiltreActivite();
            if (activites != null)
            {
                filtre.actId = activites[0].idId;
            }
            return metierEle.recupPeriode(cnxPaie.PeriodeEnCours, filtre);
        }

        /// <summary>
        /// Créer le fichier ini dans le répertoire en paramètre
        /// </summary>
        /// <param name="repParam">Répertoire du fichier ini</param>
        /// <param name="tblEdition">Tableau de contenu d'édition</param>
        /// <param name="filtre">Filtre de recherche</param>
        /// <param name="dateDebutPeriode">Date de début de période</param>
        /// <returns>Le fichier ini</returns>
        private FileInfo creeFichierIni(DirectoryInfo repParam, EnumContenuEdition[] tblEdition, DateTime dateDebutPeriode, BRIDATOFiltreActivite filtre = null)
        {
            // The ini file is recreated empty first, so any previous content in the folder's file
            // is lost.
            FileInfo fileIni = creeFichierParam(repParam, ParamfichierIni);

            if (fileIni.Exists)
            {
                using (StreamWriter sw = fileIni.AppendText())
                {
                    // The header section carries the title, the optional filter label and the
                    // dossier identity; the footer section carries the cabinet name and the
                    // generation time.
                    sw.WriteLine("[ETAT_HAUT_CARTOUCHE_PORTRAIT]");

                    DateTime dPeriode = dateDebutPeriode;
                    string libelleContenu = "";
                    bool bEvenement = tblEdition.Contains(EnumContenuEdition.EVENEMENTS);
                    bool bHeure = tblEdition.Contains(EnumContenuEdition.HEURES);
                    bool bElementVariable = tblEdition.Contains(EnumContenuEdition.ELEMENTS_VARIABLES);

                    // All three content types together collapse to "Éléments ". Otherwise each
                    // chosen type adds a fragment: events plus hours give " Événements,  Heures,
                    // ", followed by " pour la période de" and the full month name and year.
                    if (bEvenement && bHeure && bElementVariable)
                    {
                        libelleContenu += "Éléments ";
                    }
                    else
                    {
                        if (bEvenement)
                        {
                            libelleContenu += " Événements, ";
                        }
                        if (bHeure)
                        {
                            libelleContenu += " Heures, ";
                        }
                        if (bElementVariable)
                        {
                            libelleContenu += " Éléments variables";
                        }
                    }

                    sw.WriteLine("TXT_TITRE_PERIODE=" + libelleContenu + " pour la période de " + dPeriode.ToString("MMMM yyyy"));

                    // Both editions pass on the filter they received, so a null filter leaves out
                    // TXT_FILTRE even though the activities were read with a default filter.
                    if (filtre != null)
                    {
                        sw.WriteLine("TXT_FILTRE=" + filtre.calculLibelleFiltre(cnxPaie));
                    }

                    BRIDATOMetierDossier metierDossier = new BRIDATOMetierDossier(cnxDia);
                    // The dossier is looked up again for the address currently selected on cnxDia.
                    // Its three address lines are joined with single spaces, so empty lines leave
                    // extra spaces.
                    BRIDATOEnrAdresse dossier = metierDossier.getDossier(cnxDia.iAdrIdEnCours, false);

                    sw.WriteLine("TXT_DOSSIER_NOM=" + dossier.sNom);
                    sw.WriteLine("TXT_DOSSIER_CODE=" + dossier.sCode);
                    sw.WriteLine("TXT_DOSSIER_ADR=" + dossier.sAdr1 + " " + dossier.sAdr2 + " " + dossier.sAdr3);
                    sw.WriteLine("TXT_DOSSIER_VILLE=" + dossier.sVille);
                    sw.WriteLine("TXT_DOSSIER_CP=" + dossier.sPostalCode);

                    sw.WriteLine("[ETAT_BAS_CARTOUCHE_PORTRAIT]");

                    sw.WriteLine("TXT_CABINET=" + dossier.oSociete.sNom);
                    // The generation time is taken from the local clock at the moment the ini file
                    // is written.
                    sw.WriteLine("TXT_DATE_GENERATION=" + DateTime.Now.ToString("dd/MM/yyyy - HH:mm"));
                }

                return fileIni;
            }
            // Reached only if the file could not be created; neither edition uses the returned
            // value.
            return null;
        }

        /// <summary>
        /// Méthode pour créer un fichier .ini dans le répertoire en paramètre
        /// </summary>
        /// <repParam name="repParam">DirectoryInfo du rep de création du fichier</repParam>
        /// <returns>Le fichier créé</returns>
        private FileInfo creeFichierParam(DirectoryInfo repParam, string nameFichier)
        {
            // WriteAllText with an empty string creates the file or truncates an existing one.
            // Refresh updates the cached Exists, so callers' Exists checks see the new file.
            FileInfo fileParam = new FileInfo(Path.Combine(repParam.FullName, nameFichier));
            File.WriteAllText(fileParam.FullName, "");
            fileParam.Refresh();
            return fileParam;
        }

        /// <summary>
        /// Crée un sous répertoire dans le dossier temporaire (contenant par exemple le fichier paramètre pour la DLL iPaieEdition)
        /// </summary>
        /// <returns>Le répertoire créé</returns>
        private DirectoryInfo creeRepertoireTemp()
        {
            // Creates a subfolder named edition_ plus a yyyyMMddHHmmss timestamp under the
            // temporary directory. CreateDirectory returns the existing folder if that name
            // already exists.
            return Directory.CreateDirectory(BRIDATOFile.RecupererRepertoireTemporaire(cnxDia, true).FullName + @"\edition_" + DateTime.Now.ToString("yyyyMMddHHmmss"));
        }

        /// <summary>
        /// Rempli le fichier paramètre pour l'évènement
        /// </summary>
        /// <param name="fileSource">Fichier à remplir</param>
        /// <param name="tabEvts">Tableau d'événements employé</param>
        private void rempliSourceEvenement(FileInfo fileSource, BRIDATOEnrEvenements[] tabEvts)
        {
            // Does nothing if the file is missing. Events are grouped by their activity object,
            // and each group gets a "label<RUB><RUB>" header followed by one line per event.
            if (fileSource.Exists)
            {
                using (StreamWriter sw = fileSource.AppendText())
                {
                    var evtsParActivite = tabEvts.GroupBy(T => T.oActivite);

                    sw.WriteLine(_SEPARATEUR_EVENEMENT);
                    foreach (var evtEmp in evtsParActivite)
                    {
                        string sSuffix = "";
                        string sLibelleEmploye = "";

                        if (evtEmp.Key.oEmploye == null)
                        {
                            sLibelleEmploye = "Employé inconnu";
                        }
                        else
                        {
                            sLibelleEmploye = (evtEmp.Key.oEmploye.oTitre != null ? evtEmp.Key.oEmploye.oTitre.sLibelle + " " : "")
                                                            + evtEmp.Key.oEmploye.sNom + " " + evtEmp.Key.oEmploye.sPrenom + " ("
                                                            + evtEmp.Key.oEmploye.sCodePaie + ")";
                        }

                        sw.WriteLine(sLibelleEmploye + _SEPARATEUR + _SEPARATEUR);

                        foreach (var evt in evtEmp)
                        {
                            #region Calcul du statut

                            // An anomaly takes precedence over the "already integrated" state, so
                            // an event that is both gets only " période antérieure".
                            if (evt.bEvenementEnAnomalie)
                            {
                                sSuffix = " période antérieure";
                            }
                            else if (evt.iEtat == (int)BRIDATOEnumEvenementsEtat._RECUPERE)
                            {
                                sSuffix = " déjà intégré";
                            }

                            #endregion Calcul du statut

                            string lib = evt.oMotif_abs != null ? evt.oMotif_abs.sLibelle : "Evénement inconnu";

                            // The date and time strings are concatenated and parsed as
                            // JJMMAAAAHHMM, so dDateDeb must hold day-month-year digits and
                            // hHeureDeb the hours and minutes.
                            DateTime dDateDeb = BRIDATODate.DateChaineVersDateTime(evt.dDateDeb + evt.hHeureDeb, BRIDATODate.Format.JJMMAAAAHHMM);
                            DateTime dDateFin = BRIDATODate.DateChaineVersDateTime(evt.dDateFin + evt.hHeureFin, BRIDATODate.Format.JJMMAAAAHHMM);

                            // Whole-day events show dates only, with "le" for a single day or "du
                            // … au" for a range; other plages show dates with times. The status
                            // suffix follows the last separator.
                            if (evt.plage == BRIDATOEnumEvenementsPlage._JOURNEE_ENTIERE)
                            {
                                if (evt.dDateDeb == evt.dDateFin)
                                {
                                    sw.WriteLine(_SEPARATEUR + lib + " le " + dDateDeb.ToString("dd/MM/yyyy") + " " + evt.sComment + _SEPARATEUR + sSuffix);
                                }
                                else
                                {
                                    sw.WriteLine(_SEPARATEUR + lib + " du " + dDateDeb.ToString("dd/MM/yyyy") + " au " + dDateFin.ToString("dd/MM/yyyy") + " " + evt.sComment + _SEPARATEUR + sSuffix);
                                }
                            }
                            else
                            {
                                sw.WriteLine(_SEPARATEUR + lib + " du " + dDateDeb.ToString("dd/MM/yyyy HH:mm") + " au " + dDateFin.ToString("dd/MM/yyyy HH:mm") + " " + evt.sComment + _SEPARATEUR + sSuffix);
                            }

                            // Reset so that a status does not carry over to the employee's next
                            // event.
                            sSuffix = "";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Remplit le fichier source pour les heures
        /// </summary>
        /// <param name="fileSource">Fichier à remplir</param>
        /// <param name="lstHeff">Plannings des heures de la période par employé</param>
        private void rempliSourceHeure(FileInfo fileSource, List<BRIDATOPlanningPeriode> lstHeff)
        {
            if (fileSource.Exists)
            {
                using (StreamWriter sw = fileSource.AppendText())
                {
                    // Each planning gets a header, then one line per day: an empty column, the day
                    // as "ddd dd" in the current culture, theoretical hours, effective hours, and
                    // the day's event labels each followed by ", ".
                    sw.WriteLine(_SEPARATEUR_HEURE);
                    foreach (BRIDATOPlanningPeriode planning in lstHeff)
                    {
                        string sLibelleEmploye = "";

                        if (planning.activité.oEmploye == null)
                        {
                            sLibelleEmploye = "Employé inconnu";
                        }
                        else
                        {
                            sLibelleEmploye = (planning.activité.oEmploye.oTitre != null ? planning.activité.oEmploye.oTitre.sLibelle + " " : "")
                                                            + planning.activité.oEmploye.sNom + " " + planning.activité.oEmploye.sPrenom + " ("
                                                            + planning.activité.oEmploye.sCodePaie + ")";
                        }

                        sw.WriteLine(sLibelleEmploye + _SEPARATEUR + _SEPARATEUR);

                        double totalTheoriques = 0;
                        double totalEffectives = 0;

                        foreach (BRIDATOPlanningDetailJour jour in planning.jours)
                        {
                            string libelleEvenements = "";

                            // Whole-day events add only their label; partial ones also add " de
                            // HH:mm à HH:mm" from their parsed start and end.
                            if (jour.evenements != null)
                            {
                                foreach (BRIDATOEnrEvenements evt in jour.evenements)
                                {
                                    string lib = evt.oMotif_abs != null ? evt.oMotif_abs.sLibelle : "Evénement inconnu";

                                    if (evt.plage == BRIDATOEnumEvenementsPlage._JOURNEE_ENTIERE)
                                    {
                                        libelleEvenements = libelleEvenements + lib + ", ";
                                    }
                                    else
                                    {
                                        DateTime dDateDeb = BRIDATODate.DateChaineVersDateTime(evt.dDateDeb + evt.hHeureDeb, BRIDATODate.Format.JJMMAAAAHHMM);
                                        DateTime dDateFin = BRIDATODate.DateChaineVersDateTime(evt.dDateFin + evt.hHeureFin, BRIDATODate.Format.JJMMAAAAHHMM);
                                        libelleEvenements = libelleEvenements + lib + " de " + dDateDeb.ToString("HH:mm") + " à " + dDateFin.ToString("HH:mm") + ", ";
                                    }
                                }
                            }

                            double heuresTheoriques = 0;
                            if (jour.heurestheoriques != null)
                            {
                                heuresTheoriques = jour.heurestheoriques.rHeures;
                            }

                            // A day with no effective-hours record takes its theoretical hours: 7
                            // theoretical hours and no record print 7 in both columns and add 7 to
                            // both totals. A missing theoretical record counts as 0.
                            double heuresEffectives = 0;
                            if (jour.heureseffectives != null)
                            {
                                heuresEffectives = jour.heureseffectives.rHeures;
                            }
                            else
                            {
                                heuresEffectives = heuresTheoriques;
                            }

                            sw.WriteLine(_SEPARATEUR + jour.dateJour.ToString("ddd dd") + _SEPARATEUR + heuresTheoriques.ToString() + _SEPARATEUR + heuresEffectives.ToString() + _SEPARATEUR + libelleEvenements + _SEPARATEUR);

                            // Totals start at 0 for each planning and go back to 0 after each
                            // subtotal line.
                            totalTheoriques += heuresTheoriques;
                            totalEffectives += heuresEffectives;

                            // Total en fin de semaine ou en fin de mois
                            if (jour.dateJour.DayOfWeek == DayOfWeek.Sunday || jour.dateJour.Day == DateTime.DaysInMonth(jour.dateJour.Year, jour.dateJour.Month))
                            {
                                sw.WriteLine(_SEPARATEUR + _SEPARATEUR + _SEPARATEUR + _SEPARATEUR + _SEPARATEUR + totalTheoriques.ToString() + _SEPARATEUR + totalEffectives.ToString());
                                totalTheoriques = 0;
                                totalEffectives = 0;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Remplit le fichier source pour les élements variables
        /// </summary>
        /// <param name="fileSource">Fichier à remplir</param>
        /// <param name="elementVariable">Élément variable à remplir</param>
        private void rempliSourceElementVariable(FileInfo fileSource, ElementsVariables elementVariable)
        {
            if (fileSource.Exists)
            {
                using (StreamWriter sw = fileSource.AppendText())
                {
                    // Each line of variable elements writes an employee header ending with three
                    // separators, then one line per payslip value (label, sVal, sValM1), then an
                    // annotation line.
                    sw.WriteLine(_SEPARATEUR_ELE_VAR);
                    foreach (ElementsVariables.Ligne ev in elementVariable.lignes)
                    {
                        string sLibelleEmploye = "";
                        string libelleAnnotation = "";

                        // A missing activity and a missing employee both give "Employé inconnu".
                        if (ev.activite == null || ev.activite.oEmploye == null)
                        {
                            sLibelleEmploye = "Employé inconnu";
                        }
                        else
                        {
                            // This branch is reached only when the activity has an employee.
                            sLibelleEmploye = (ev.activite.oEmploye.oTitre != null ? ev.activite.oEmploye.oTitre.sLibelle + " " : "") + ev.activite.oEmploye.sNom + " " + ev.activite.oEmploye.sPrenom + "(" + ev.activite.oEmploye.sCodePaie + ")";
                        }

                        sw.WriteLine(sLibelleEmploye + _SEPARATEUR + _SEPARATEUR + _SEPARATEUR);

                        foreach (BRIDATOEnrLignebulletin ligneBul in ev.valeurs)
                        {
                            sw.WriteLine(_SEPARATEUR + ligneBul.sLibelle + _SEPARATEUR + ligneBul.sVal + _SEPARATEUR + ligneBul.sValM1+_SEPARATEUR);
                        }

                        // A null comment leaves the annotation empty; ev.commentaire itself is
                        // read without a null check.
                        if (ev.commentaire.sComment != null)
                        {
                            libelleAnnotation = ev.commentaire.sComment;
                        }

                        // Line breaks in the annotation become " <RC> " so that it stays on one
                        // line of the source file.
                        sw.WriteLine(_SEPARATEUR + _SEPARATEUR + _SEPARATEUR + _SEPARATEUR + libelleAnnotation.Replace("\n", " <RC> ") + _SEPARATEUR);
                    }
                }
            }
        }

        /// <summary>
        /// Méthode privée lançant l'édition pdf pour l'édition iPaie Globale employé
        /// </summary>
        /// <param name="repParam">répertoire des paramètres envoyé à la méthode d'édition</param>
        /// <returns>Le fichier Pdf obtenu</returns>
        private FileInfo editionPaie(EnumTypeEdition typeEdition, DirectoryInfo repParam)
        {
            // Only the name of a fresh temporary file is used, with ".PDF" appended; the PDF is
            // expected inside repParam under that name.
            var sFile = BRIDATOFile.getFichierTemporaire().Name + ".PDF";
            // The command line is EDITION, the quoted folder path, the quoted PDF file name, then
            // the edition type's member name.
            if (lanceEdition("EDITION  \"" + repParam.FullName + "\" \"" + sFile + "\" " + typeEdition.ToString()))
            {
                // The returned FileInfo may point to a file that does not exist; callers check
                // Exists before they use it.
                return new FileInfo(Path.Combine(repParam.FullName, sFile));
            }
            else { return null; }
        }

        /// <summary>
        /// Méthode qui lance l'utilitaire d'édition
        /// </summary>
        /// <param name="arguments">Les arguments à écrire aprés le nom de l'utilitaire</param>
        /// <returns>Vrai si l'édition a bien été créee</returns>
        private bool lanceEdition(string arguments)
        {
            try
            {
                Process execute = new Process();
                execute.StartInfo.UseShellExecute = false;
                execute.StartInfo.RedirectStandardOutput = true;
                execute.StartInfo.RedirectStandardError = true;
                // The utility is BRIDATOUtil.exe in the Configuration folder of the installation
                // directory. If that directory is null, Path.Combine throws ArgumentNullException,
                // which the catch turns into false.
                execute.StartInfo.FileName = System.IO.Path.Combine(BRIDATOFile.RecupererRepertoireInstallationIIxviNex()?.FullName, "Configuration", "BRIDATOUtil.exe");
                execute.StartInfo.Arguments = arguments;
                execute.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
                execute.Start();
                execute.BeginOutputReadLine();
                execute.BeginErrorReadLine();
                // The call blocks until the tool exits. Its output streams are redirected and
                // drained in the background.
                execute.WaitForExit();
                // Only a positive exit code counts as success; 0 or a negative code returns false.
                return execute.ExitCode > 0;
            }
            catch
            {
                // Any exception, such as a failure to start the process, is reported as false
                // instead of being thrown.
                return false;
            }
        }

        /// <summary>
        /// Méthode privée permettant de savoir si une connexion est définie ou non pour iPaie
        /// </summary>
        /// <returns>Vrai si une connexion est définie pour iPaie</returns>
        private bool isConnectiPaie()
        {
            // True once the constructor has resolved a payroll connection for the dossier.
            if (cnxPaie != null)
                return true;
            else
                return false;
        }

        #endregion Méthodes privées
    }
}
