/*
 * Manages employee web self-service access (the i-Salarié option) for the current dossier, linking
 * payroll employees read through cnx to web users, address links, identity tokens and GED
 * documents read through cnxDia. Nearly every web-side call is scoped to cnxDia.adresseEnCours.
 * getiSalarieGestion sorts each employee of each establishment into a statutEmploye, and
 * GestionEmploye.getEtat turns that into one of two access states. activeEmploye, desactiveEmploye
 * and modifieEmailEmploye add or remove the i-Salarié option key on the user's address link, and
 * modifieEmailEmploye can end by calling activeEmploye. Employees and web users are paired by
 * email address. recupereInfosDernierBulletin and documentsByActivite read named document criteria
 * such as TYPEDOC, ACTPAIE and PERIODE.
 */
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Metier;
using BRIDATO.iPaie.Gestion;
using BRIDATOEnrActivite = BRIDATO.iPaie.Gestion.BRIDATOEnrActivite;
using BRIDATO.Util;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace BRIDATO.iPaie.Metier
{
    /// <summary>
    /// Uses two connections inherited through BRIDATOMetierPaie: cnx for payroll tables such as
    /// employees and absence reasons, and cnxDia for web users, GED and the current address.
    /// </summary>
    public class BRIDATOMetierSalarie : BRIDATOMetierPaie
    {
        /// <summary>
        /// Two-value access state, derived from a statutEmploye by GestionEmploye.getEtat.
        /// </summary>
        public enum etatEmploye
        {
            [Description("Accès activés")]
            ACTIFS = 0,
            [Description("Accès non activés")]
            INACTIFS = 1
        }

        /// <summary>
        /// Category given to each employee by getiSalarieGestion. DESACTIVABLES marks a departed
        /// employee who still has access, and SORTIS one who departed without it. Both carry the
        /// same Description text.
        /// </summary>
        public enum statutEmploye
        {
            [Description("Présents")]
            PRESENTS = 0,
            [Description("Sortis")]
            DESACTIVABLES = 1,
            [Description("Activables")]
            ACTIVABLES = 2,
            [Description("Doublons")]
            DOUBLONS = 3,
            [Description("Sans Email")]
            SANSEMAIL = 4,
            [Description("Sortis")]
            SORTIS = 5
        }

        /// <summary>
        /// Root object returned by getiSalarieGestion: one GestionEtablissement per establishment
        /// that has at least one selected activity.
        /// </summary>
        public class Gestion
        {
            public Gestion()
            {
                // The field has no initializer, so this test is always true in the constructor and
                // the list is never null afterwards.
                if (etablissements == null)
                {
                    etablissements = new List<GestionEtablissement>();
                }
            }

            public List<GestionEtablissement> etablissements;
        }

        /// <summary>
        /// Holds one establishment record and the classified employees that getiSalarieGestion adds
        /// to it.
        /// </summary>
        public class GestionEtablissement
        {
            public GestionEtablissement(BRIDATOEnrEtablissement etablissement)
            {
                this.etablissement = etablissement;
                // employes has no initializer, so every new instance starts with an empty list
                // rather than null.
                if (employes == null)
                {
                    employes = new List<GestionEmploye>();
                }
            }

            public BRIDATOEnrEtablissement etablissement;
            public List<GestionEmploye> employes;
        }

        /// <summary>
        /// Pairs the activity chosen for an employee with the status computed for it.
        /// </summary>
        public class GestionEmploye
        {
            public GestionEmploye(BRIDATOEnrActivite activite, statutEmploye statut)
            {
                this.activite = activite;
                this.statut = statut;
            }

            /// <summary>
            /// Reads its statut parameter, not the instance field. PRESENTS and DESACTIVABLES map
            /// to ACTIFS because the user currently has the option. Every other listed status maps
            /// to INACTIFS, and an unlisted value falls to ACTIFS.
            /// </summary>
            public etatEmploye getEtat(statutEmploye statut)
            {
                switch (statut)
                {
                    case statutEmploye.PRESENTS:
                        return etatEmploye.ACTIFS;
                    case statutEmploye.DESACTIVABLES:
                        return etatEmploye.ACTIFS;
                    case statutEmploye.ACTIVABLES:
                    case statutEmploye.DOUBLONS:
                    case statutEmploye.SANSEMAIL:
                    case statutEmploye.SORTIS:
                        return etatEmploye.INACTIFS;
                    default:
                        return etatEmploye.ACTIFS;
                }
            }

            public BRIDATOEnrActivite activite;
            public statutEmploye statut;
        }

        /// <summary>
        /// Figures taken from the criteria of the most recent payslip. Numeric fields stay 0 when
        /// their criterion is missing or does not parse, and payeLe falls back to the current time.
        /// </summary>
        public class InfoDernierBulletin
        {
            public long daaid;
            public double montantNet;
            public DateTime payeLe;
            public double nbconges;
            public double soldeconges;
            public double nbrtt;
            public double nbrtth;
            public double nbrepos;
            public double nbreposh;
            public double soldertt;
            public double soldertth;
            public double solderepos;
            public double soldereposh;
            public double nbmaladie;
            public double nbrepas;
            public DateTime finPeriode;
        }

        public BRIDATOMetierSalarie(BRIDATOBddDiaClientCnx _cnx) : base(_cnx)
        {
        }

        /// <summary>
        /// Renvoi la session Web d'un employé en cours de saisie pour son espace salarié
        /// Uniquement possible si il a un accès i-Salarié
        /// </summary>
        /// <param name="idEmployePaie">id de l'employé de paie du dossier en cours</param>
        /// <returns>la session web pour l'employé demandé</returns>
        public string getSessionWebEmploye(long idEmployePaie)
        {
            // The payroll employee is read through cnx. An unknown id stops here with an exception
            // before any web table is touched.
            BRIDATOEnrEmploye employe = new BRIDATO.iPaie.Gestion.BRIDATOTableEmploye(cnx).recupEmploye(idEmployePaie);
            if (employe == null)
            {
                throw new Exception("Erreur lors de la récupération de l'employé demandé");
            }

            BRIDATOTableWebuser_isuite tableWebuserIsuite = new BRIDATOTableWebuser_isuite(cnxDia);
            // The web account is found by the employee's trimmed email. A null email would throw a
            // NullReferenceException on Trim.
            BRIDATOEnrWebuser_isuite user = tableWebuserIsuite.RecupererUtilisateur(employe.sEmail.Trim());

            if(user == null)
            {
                throw new Exception("Erreur lors de la récupération de l'accès web lié à l'employé demandé");
            }
            // Options is replaced with the option set of this user for the current address only,
            // so the check below ignores rights held on other dossiers.
            user.Options = new Dictionary<int, string>(tableWebuserIsuite.getOptionsWebUserAdresse(user, cnxDia.adresseEnCours));

            // Only a user holding the i-Salarié option on this address gets a session. Every other
            // path ends in an exception.
            if (user.Options.ContainsKey((int)BRIDATOEnumOptionWeb._OPTION_ISALARIE))
            {
                // The user's address is set to the current dossier before the record is handed to
                // GenererJetonIdentification.
                user.idAdr = cnxDia.adresseEnCours.idId;
                BRIDATOEnrWeb_identity jeton = new BRIDATO.DiaClient.Gestion.BRIDATOTableWeb_identity(cnxDia).GenererJetonIdentification(user);
                // The payroll employee id is stored as the EMP_ID variable, keyed by the new
                // token's id, so the session can be tied back to this employee.
                Dictionary<string, string> infoBRIDATO = new Dictionary<string, string>
                {
                    { "EMP_ID", employe.idId.ToString() }
                };

                new BRIDATO.DiaClient.Gestion.BRIDATOTableWeb_identity_vars(cnxDia).SauvegarderVariables(jeton.idId, infoBRIDATO);

                // The token's UUID string is what the caller receives as the session identifier.
                return jeton.sUuid;
            }
            throw new Exception("Impossible d'ouvrir l'espace salarié d'un employé qui n'a pas encore été activé");
        }

        /// <summary>
        /// Renvoi l'ensemble des informations concernant les accès iSalarié d'un dossier
        /// </summary>
        /// <param name="filtre">filtre sur les activités a rechercher en base</param>
        /// <returns>un objet gestion contenant toutes les informations des accès web classés par établissement et par statut</returns>
        public Gestion getiSalarieGestion(BRIDATOFiltreActivite filtre)
        {
            // Both helpers use cnxDia, so activities and web users come from the same dossier
            // context.
            BRIDATOMetierIAdmin metierIAdmin = new BRIDATOMetierIAdmin(cnxDia);
            BRIDATOMetierEmployeActivite metierEmployeActivite = new BRIDATOMetierEmployeActivite(cnxDia);
            // A null filter is replaced by a default BRIDATOFiltreActivite instead of being
            // rejected.
            if (filtre == null)
                filtre = new BRIDATOFiltreActivite();

            List<BRIDATOEnrActivite> activitesFiltrees = metierEmployeActivite.recupActivites(filtre, false).ToList();
            // All web users of the current address, loaded once and searched in memory for each
            // employee below.
            BRIDATOEnrWebuser_isuite[] utilisateurs = metierIAdmin.RecupererUtilisateurs(cnxDia.adresseEnCours);

            // Keeps a single activity per employee, then groups those activities by establishment.
            // The first sort key puts activities with an empty exit date first, because true sorts
            // above false when descending. The second key orders the rest by the exit date string,
            // descending. For example, activities with exits "" and "31/12/2020" keep the open
            // one.
            var pgrEtabs = from activite in activitesFiltrees.ToList()
                           group activite by activite.oEmploye into pgrEmploye
                           select pgrEmploye.OrderByDescending(o => String.IsNullOrEmpty(o.dDateSortie)).ThenByDescending(o => o.dDateSortie).FirstOrDefault() into activite
                           group activite by activite.oEtablissement;

            // Filled establishment by establishment. Each group is non-empty, so every added
            // establishment holds at least one employee.
            Gestion gestion = new Gestion();

            foreach (var gr in pgrEtabs)
            {
                GestionEtablissement gestionEtablissement = new GestionEtablissement(gr.Key);
                foreach (var grEmp in gr.GroupBy(etab => etab.oEmploye.sEmail.Trim().ToLower()))
                {
                    // Employees without an email cannot have an account. They are marked SANSEMAIL
                    // if still present and SORTIS otherwise.
                    if (String.IsNullOrEmpty(grEmp.Key))
                    {
                        // Select is used only for its side effect. ToArray forces it to run, and
                        // the resulting array is discarded.
                        grEmp.Select(act =>
                        {
                            // Present means no exit date, or an exit date of today or later. An
                            // exit date equal to today still counts as present.
                            if(String.IsNullOrEmpty(act.dDateSortie) || act.dDateSortie.DateChaineVersDateTime(BRIDATODate.Format.JJMMAAAA) >= DateTime.Today)
                            {
                                gestionEtablissement.employes.Add(new GestionEmploye(act, statutEmploye.SANSEMAIL));
                            } else
                            {
                                gestionEtablissement.employes.Add(new GestionEmploye(act, statutEmploye.SORTIS));
                            }
                            return act;
                        }).ToArray();
                    }
                    else if (grEmp.Count() > 1)
                    {
                        gestionEtablissement.employes.AddRange(grEmp.Select(act => new GestionEmploye(act, statutEmploye.DOUBLONS)).ToList());
                    }
                    else
                    {
                        BRIDATOEnrActivite activite = grEmp.FirstOrDefault();
                        // Looks for a web user with the same trimmed email, compared
                        // case-insensitively, whose Options contain key 9. Such an employee
                        // already has access.
                        if(utilisateurs.Where(k => k.sEmail.Trim().Equals(activite.oEmploye.sEmail.Trim(), StringComparison.InvariantCultureIgnoreCase) && k.Options.ContainsKey(9)).Any())
                        {
                            // With access: still present gives PRESENTS, and an exit before today
                            // gives DESACTIVABLES. For example, exit yesterday means
                            // DESACTIVABLES.
                            if (String.IsNullOrEmpty(activite.dDateSortie) || activite.dDateSortie.DateChaineVersDateTime(BRIDATODate.Format.JJMMAAAA) >= DateTime.Today)
                            {
                                gestionEtablissement.employes.Add(new GestionEmploye(activite, statutEmploye.PRESENTS));
                            } else
                            {
                                gestionEtablissement.employes.Add(new GestionEmploye(activite, statutEmploye.DESACTIVABLES));
                            }
                        }else if(String.IsNullOrEmpty(activite.dDateSortie) || activite.dDateSortie.DateChaineVersDateTime(BRIDATODate.Format.JJMMAAAA) >= DateTime.Today)
                        {
                            gestionEtablissement.employes.Add(new GestionEmploye(activite, statutEmploye.ACTIVABLES));
                        } else
                        {
                            gestionEtablissement.employes.Add(new GestionEmploye(activite, statutEmploye.SORTIS));
                        }
                    }
                }
                gestion.etablissements.Add(gestionEtablissement);
            }
            return gestion;
        }

        /// <summary>
        /// Modifie le nom et le prenom d'un employé dans la table des utilisateurs et active son accès i-Salarié
        /// </summary>
        /// <param name="enr">Informations déja updatées sur l'employé</param>
        public void activeEmploye(BRIDATOEnrWebuser_isuite enr)
        {
            // The email is validated before anything is read or written, so an invalid address
            // changes nothing.
            if (!BRIDATOChaine.isValidEmail(enr.sEmail))
            {
                throw new BRIDATOException("Veuillez saisir un email valide pour activer l'accès i-Salarié à cet employé.");
            }
            BRIDATOTableWebuser_isuite webuser = new BRIDATOTableWebuser_isuite(cnxDia);
            BRIDATOTableWebuser_adresse liaison = new BRIDATOTableWebuser_adresse(cnxDia);

            // Looks up an existing web account by the email exactly as given, without trimming.
            BRIDATOEnrWebuser_isuite webuser_isuite = webuser.RecupererUtilisateur(enr.sEmail);

            BRIDATOEnrWebuser_adresse webuser_adresse;
            BRIDATOMetierIAdmin metierIAdmin = new BRIDATOMetierIAdmin(cnxDia);
            BRIDATOMetierEmail metierEmail = new BRIDATOMetierEmail(cnxDia);

            if (webuser_isuite is not null)
            {
                // The names are saved only when they differ, to avoid a needless write.
                if(enr.sNom != webuser_isuite.sNom || enr.sPrenom != webuser_isuite.sPrenom)
                {
                    webuser_isuite.sNom = enr.sNom;
                    webuser_isuite.sPrenom = enr.sPrenom;
                    webuser.SauvegardeEnregistrement(webuser_isuite);
                }
                // The account may exist for other dossiers only. If no link to the current address
                // exists, one is created.
                webuser_adresse = liaison.RecupererLiaisonUtilisateur(webuser_isuite, cnxDia.adresseEnCours);
                if (webuser_adresse is null)
                {
                    webuser_adresse = new BRIDATOEnrWebuser_adresse
                    {
                        idAdr = cnxDia.adresseEnCours.idId,
                        oWebuser_isuite = webuser_isuite
                    };
                    liaison.SauvegardeEnregistrement(webuser_adresse);
                }else
                {
                    // The existing link gets the account with its options for this address
                    // reloaded. That way the option list rebuilt below keeps the rights the user
                    // already has here.
                    webuser_adresse.oWebuser_isuite = webuser_isuite;
                    webuser_adresse.oWebuser_isuite.Options = new Dictionary<int, string>(webuser.getOptionsWebUserAdresse(webuser_isuite, cnxDia.adresseEnCours));
                }
                // From here enr is the stored account, so the confirmation email is merged and
                // sent with its data.
                enr = webuser_isuite;
                BRIDATOModeleEmailModele modeleEmail = metierEmail.RecupererModeleEmail(BRIDATOEnumModeleEmail._SALARIE_NEW_ADR);
            }
            else
            {
                // A new account gets the current address and is saved before the link, so the link
                // refers to a stored user.
                enr.idAdr = cnxDia.adresseEnCours.idId;
                webuser.SauvegardeEnregistrement(enr);

                webuser_adresse = new BRIDATOEnrWebuser_adresse
                    {
                        idAdr = cnxDia.adresseEnCours.idId,
                        oWebuser_isuite = enr
                    };
                liaison.SauvegardeEnregistrement(webuser_adresse);

                BRIDATOModeleEmailModele modeleEmail = metierEmail.RecupererModeleEmail(BRIDATOEnumModeleEmail._SALARIE_NEW_ACCOUNT);
            }

            // Création des droits d'accès web i-Salarié
            List<int> webUserOptions;
            // Options can be null, for example on a newly created account or link. In that case
            // the list holds only the i-Salarié option.
            if (webuser_adresse.oWebuser_isuite.Options != null)
            {
                webUserOptions = new List<int>(webuser_adresse.oWebuser_isuite.Options.Keys);
                webUserOptions.Add((int)BRIDATOEnumOptionWeb._OPTION_ISALARIE);
            }
            else
            {
                webUserOptions = new List<int>();
                webUserOptions.Add((int)BRIDATOEnumOptionWeb._OPTION_ISALARIE);
            }
            // The full key list, existing keys plus i-Salarié, is passed for the current address
            // link.
            metierIAdmin.sauvegardeAffectationsWebUserAdresse(webuser_adresse, webUserOptions);

            // Email de confirmation d'activation à l'utilisateur
            metierEmail.FusionnerEmail(enr, cnxDia.adresseEnCours, null, null, null);
            metierEmail.PreparerEtEnvoyerEmail(new string[] { enr.sEmail }, null, null);
        }

        /// <summary>
        /// Supprime l'accès web pour l'identité de l'employé pour le dossier en cours
        /// </summary>
        /// <param name="idEmployePaie">id de l'employé à retirer des accès iSalarié du dossier</param>
        public void desactiveEmploye(long idEmployePaie)
        {
            // Each lookup that finds nothing ends the method silently: unknown employee, no web
            // account, or no link to this dossier.
            BRIDATOEnrEmploye enr = new BRIDATOTableEmploye(cnx).recupEmploye(idEmployePaie);
            if (enr is not null)
            {
                BRIDATOTableWebuser_isuite tableWebuserIsuite = new BRIDATOTableWebuser_isuite(cnxDia);
                BRIDATOEnrWebuser_isuite user = tableWebuserIsuite.RecupererUtilisateur(enr.sEmail.Trim());
                if(user is not null)
                {
                    BRIDATOTableWebuser_adresse liaison = new BRIDATOTableWebuser_adresse(cnxDia);
                    BRIDATOEnrWebuser_adresse liaisonTable = liaison.RecupererLiaisonUtilisateur(user, cnxDia.adresseEnCours);
                    if (liaisonTable is not null)
                    {
                        // Reloads this address's options. It removes only the i-Salarié key and
                        // saves the rest, so the account and its other rights on the dossier stay.
                        liaisonTable.oWebuser_isuite.Options = new Dictionary<int, string>(tableWebuserIsuite.getOptionsWebUserAdresse(user, cnxDia.adresseEnCours));
                        List<int> webuserOptions = new List<int>(liaisonTable.oWebuser_isuite.Options.Keys);
                        webuserOptions.Remove((int)BRIDATOEnumOptionWeb._OPTION_ISALARIE);
                        new BRIDATOMetierIAdmin(cnxDia).sauvegardeAffectationsWebUserAdresse(liaisonTable, webuserOptions);
                    }
                }
            }
        }

        /// <summary>
        /// Modifie l'email d'un employe de la base paie, dans la table web et de login si il a accès i-Salarié
        /// </summary>
        /// <param name="idEmployePaie">id de l'employé devant subir la modification d'adresse email</param>
        /// <param name="nouvelEmail">nouvelle adresse email à prendre par l'employé</param>
        public void modifieEmailEmploye(long idEmployePaie, string nouvelEmail)
        {
            // The new address is trimmed but not validated here; only the branch that calls
            // activeEmploye validates it. A null argument throws on Trim.
            nouvelEmail = nouvelEmail.Trim();

            BRIDATOTableEmploye tableEmploye = new BRIDATOTableEmploye(cnx);
            BRIDATOEnrEmploye employePaie = tableEmploye.recupEmploye(idEmployePaie);
            BRIDATOTableWebuser_isuite webuser = new BRIDATOTableWebuser_isuite(cnxDia);

            if (employePaie is not null)
            {
                // The web account is searched with the current payroll email, before any change.
                BRIDATOEnrWebuser_isuite enr = webuser.RecupererUtilisateur(employePaie.sEmail);

                // An employee without an email is given one and activated at once. This branch
                // alone refuses an address already used by another employee.
                if (string.IsNullOrEmpty(employePaie.sEmail))
                {
                    if (tableEmploye.RecupererEmployes(nouvelEmail).Count() > 0)
                    {
                        throw new Exception("Cette adresse email est déjà utilisée par un autre employé.");
                    }
                    employePaie.sEmail = nouvelEmail;
                    tableEmploye.SauvegardeEnregistrementNonBloquant(employePaie);
                    if (enr is null)
                    {
                        // With no account found under the old empty email, an account already
                        // registered under the new address is reused. Otherwise a new record is
                        // built from the payroll name.
                        enr = webuser.RecupererUtilisateur(nouvelEmail);
                        if (enr is null)
                        {
                            enr = new BRIDATOEnrWebuser_isuite
                            {
                                sEmail = employePaie.sEmail,
                                sNom = employePaie.sNom,
                                sPrenom = employePaie.sPrenom
                            };
                        }
                    }
                    activeEmploye(enr);
                }else
                {
                    // Without a web account, only the payroll email changes.
                    if (enr is null)
                    {
                        employePaie.sEmail = nouvelEmail;
                        tableEmploye.SauvegardeEnregistrementNonBloquant(employePaie);
                    }else
                    {
                        // An account holding i-Salarié on this dossier has its email changed
                        // through BRIDATOMetierIAdmin.modifieEmail. An account without the option
                        // only gets the payroll record updated, this time through
                        // SauvegardeEnregistrement.
                        if (webuser.RecupererOptions(enr, cnxDia.adresseEnCours).Contains((int)BRIDATOEnumOptionWeb._OPTION_ISALARIE))
                        {
                            BRIDATOMetierIAdmin metieriAdmin = new BRIDATOMetierIAdmin(cnxDia);
                            metieriAdmin.modifieEmail(enr, nouvelEmail);
                        }else
                        {
                            employePaie.sEmail = nouvelEmail;
                            tableEmploye.SauvegardeEnregistrement(employePaie);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Récupère les informations des bulletins transmis à Dia-Store pour l'identité de l'utilisateur en cours
        /// </summary>
        /// <returns>Un objet contenant les informations pour le bulletin le plus récent</returns>
        public InfoDernierBulletin recupereInfosDernierBulletin(long actidpaie)
        {
            // GED search in iPaie mode with documents included, restricted through criteria filled
            // below.
            BRIDATOGedParamPlanDeClassement pgdParam = new BRIDATOGedParamPlanDeClassement
            {
                bModeIPaie = true,
                bAvecDocuments = true,
                filtreGed = new BRIDATOGedFiltre
                {
                    Criteres = true,
                    filtreAvance = new BRIDATOGedFiltreAvance
                    {
                        filtreCritere = new BRIDATOGedFiltreCritere()
                    }
                }
            };

            List<BRIDATOGedFiltreCritere.BRIDATOGedConditionCritere> criteres = new List<BRIDATOGedFiltreCritere.BRIDATOGedConditionCritere>();
            // Only documents whose TYPEDOC is BULLETIN or BULLETIN DETAILLE are kept.
            criteres.Add(new BRIDATOGedFiltreCritere.BRIDATOGedConditionCritere("TYPEDOC", new string[] { "BULLETIN", "BULLETIN DETAILLE" }));
            // An actidpaie of 0 or less adds no ACTPAIE criterion, so payslips are not narrowed to
            // one payroll activity.
            if (actidpaie > 0)
            {
                criteres.Add(new BRIDATOGedFiltreCritere.BRIDATOGedConditionCritere("ACTPAIE", new string[] { actidpaie.ToString() }));
            }
            pgdParam.filtreGed.filtreAvance.filtreCritere.criteres = criteres.ToArray();
            // The criteria filter is limited to the current address.
            pgdParam.filtreGed.filtreAvance.filtreCritere.AdrId = cnxDia.adresseEnCours.idId;


            // The classification tree returned by the GED is flattened into a document array.
            BRIDATOEnrDoc_arbo_adr[] documents = BRIDATOTableArboged.recupeDocumentsFromPlanDeClassement(new BRIDATOMetierGed(cnxDia).RecupererMaGedSalarie(pgdParam));
            // Aucun document correspondant au filtre renvoi null
            if (documents == null || documents.Length == 0)
            {
                return null;
            }

            BRIDATOEnrDoc_arbo_adr bulletin = null;

            Dictionary<DateTime, BRIDATOEnrDoc_arbo_adr> tabPeriodes = new Dictionary<DateTime, BRIDATOEnrDoc_arbo_adr>();

            // On recherche tous les bulletins correspondant aux critères et on sauvegarde la date de la période qu'il y a dedans
            foreach (BRIDATOEnrDoc_arbo_adr doc in documents)
            {
                // criteres may be null on a document. The null-conditional makes that document
                // yield no period instead of throwing.
                string periode = doc.criteres?.Where(k => k.sCodeCritere == "PERIODE").Select(T => T.sValeur).FirstOrDefault();
                if (!String.IsNullOrEmpty(periode))
                {
                    try
                    {
                        // Slashes are removed before parsing as MMAAAA, so "03/2024" becomes
                        // "032024".
                        DateTime debPeriode = periode.Replace("/", "").DateChaineVersDateTime(BRIDATODate.Format.MMAAAA);
                        // Add throws on a month already present. The empty catch then keeps the
                        // first document seen for that month, and it also skips periods that fail
                        // to parse.
                        tabPeriodes.Add(debPeriode, doc);
                    }
                    catch { }
                }
            }

            // Si aucun bulletin n'a de période, on renvoi null
            if (tabPeriodes == null || tabPeriodes.Count == 0)
            {
                return null;
            }

            // On sélectionne le bulletin sur la période la plus récente
            bulletin = tabPeriodes[tabPeriodes.Max(T => T.Key)];

            // On initie un objet qui contiendra les informations du dernier bulletin et on affecte ses informations
            InfoDernierBulletin infoDernierBulletin = new InfoDernierBulletin();
            string telem;

            // This document had a PERIODE criterion, so its criteres is not null here.
            telem = bulletin.criteres.Where(k => k.sCodeCritere == "MONTNET").Select(T => T.sValeur).FirstOrDefault();
            if (!string.IsNullOrEmpty(telem))
            {
                // Dots become commas before TryParse, which uses the current culture, so a comma
                // decimal separator is expected. A failed parse leaves 0.
                double.TryParse(telem.Replace('.', ','), out infoDernierBulletin.montantNet);
            }

            telem = bulletin.criteres.Where(k => k.sCodeCritere == "PAYELE").Select(T => T.sValeur).FirstOrDefault();
            try
            {
                // A missing PAYELE value throws on Replace. The catch then sets payeLe to the
                // current time, as it also does for an unparsable date.
                infoDernierBulletin.payeLe = telem.Replace("/", "").DateChaineVersDateTime(BRIDATODate.Format.JJMMAAAA_COMPACT);
            }
            catch
            {
                infoDernierBulletin.payeLe = DateTime.Now;
            }

            telem = bulletin.criteres.Where(k => k.sCodeCritere == "NBCONGE").Select(T => T.sValeur).FirstOrDefault();
            if (!string.IsNullOrEmpty(telem))
            {
                double.TryParse(telem.Replace('.', ','), out infoDernierBulletin.nbconges);
            }

            telem = bulletin.criteres.Where(k => k.sCodeCritere == "SOLDCONGE").Select(T => T.sValeur).FirstOrDefault();
            if (!string.IsNullOrEmpty(telem))
            {
                double.TryParse(telem.Replace('.', ','), out infoDernierBulletin.soldeconges);
            }

            telem = bulletin.criteres.Where(k => k.sCodeCritere == "NBRTT").Select(T => T.sValeur).FirstOrDefault();
            if (!string.IsNullOrEmpty(telem))
            {
                double.TryParse(telem.Replace('.', ','), out infoDernierBulletin.nbrtt);
            }

            telem = bulletin.criteres.Where(k => k.sCodeCritere == "NBRTTH").Select(T => T.sValeur).FirstOrDefault();
            if (!string.IsNullOrEmpty(telem))
            {
                double.TryParse(telem.Replace('.', ','), out infoDernierBulletin.nbrtth);
            }

            telem = bulletin.criteres.Where(k => k.sCodeCritere == "NBREPOS").Select(T => T.sValeur).FirstOrDefault();
            if (!string.IsNullOrEmpty(telem))
            {
                double.TryParse(telem.Replace('.', ','), out infoDernierBulletin.nbrepos);
            }

            telem = bulletin.criteres.Where(k => k.sCodeCritere == "NBREPOSH").Select(T => T.sValeur).FirstOrDefault();
            if (!string.IsNullOrEmpty(telem))
            {
                double.TryParse(telem.Replace('.', ','), out infoDernierBulletin.nbreposh);
            }

            telem = bulletin.criteres.Where(k => k.sCodeCritere == "SOLDRTT").Select(T => T.sValeur).FirstOrDefault();
            if (!string.IsNullOrEmpty(telem))
            {
                double.TryParse(telem.Replace('.', ','), out infoDernierBulletin.soldertt);
            }

            telem = bulletin.criteres.Where(k => k.sCodeCritere == "SOLDRTTH").Select(T => T.sValeur).FirstOrDefault();
            if (!string.IsNullOrEmpty(telem))
            {
                double.TryParse(telem.Replace('.', ','), out infoDernierBulletin.soldertth);
            }

            telem = bulletin.criteres.Where(k => k.sCodeCritere == "SOLDREPOS").Select(T => T.sValeur).FirstOrDefault();
            if (!string.IsNullOrEmpty(telem))
            {
                double.TryParse(telem.Replace('.', ','), out infoDernierBulletin.solderepos);
            }

            telem = bulletin.criteres.Where(k => k.sCodeCritere == "SOLDREPOSH").Select(T => T.sValeur).FirstOrDefault();
            if (!string.IsNullOrEmpty(telem))
            {
                double.TryParse(telem.Replace('.', ','), out infoDernierBulletin.soldereposh);
            }

            telem = bulletin.criteres.Where(k => k.sCodeCritere == "NBMAL").Select(T => T.sValeur).FirstOrDefault();
            if (!string.IsNullOrEmpty(telem))
            {
                double.TryParse(telem.Replace('.', ','), out infoDernierBulletin.nbmaladie);
            }

            telem = bulletin.criteres.Where(k => k.sCodeCritere == "NBREPAS").Select(T => T.sValeur).FirstOrDefault();
            if (!string.IsNullOrEmpty(telem))
            {
                double.TryParse(telem.Replace('.', ','), out infoDernierBulletin.nbrepas);
            }

            // If the parse yields the 1st of the month, for example 1 March 2024, adding one month
            // and subtracting a day gives 31 March 2024 as the period end.
            telem = bulletin.criteres.Where(k => k.sCodeCritere == "PERIODE").Select(T => T.sValeur).FirstOrDefault();
            if (!string.IsNullOrEmpty(telem))
            {
                DateTime date = telem.Replace("/", "").DateChaineVersDateTime(BRIDATODate.Format.MMAAAA);
                date = date.AddMonths(1);
                infoDernierBulletin.finPeriode = date.AddDays(-1);
            }

            // The GED document id, so the caller can refer to the exact payslip.
            infoDernierBulletin.daaid = bulletin.idId;

            return infoDernierBulletin;
        }

        /// <summary>
        /// Récupère les motifs d'absence pour les congés et récupération
        /// </summary>
        public BRIDATOEnrMotif_abs[] recupMotifAbsDisponibles()
        {
            // Reasons are returned sorted by iOrdre.
            return new BRIDATOTableMotif_abs(cnx).recupMotifAbs(false).OrderBy(T => T.iOrdre).ToArray();
        }

        /// <summary>
        /// Renvoi la liste des motifs d'absences à prendre en compte pour un employé
        /// </summary>
        /// <param name="act">Activité Paye de l'employé concerné</param>
        /// <returns>un liste d'enregistrement de motifs d'absence</returns>
        public BRIDATOEnrMotif_abs[] recupMotifAbsEmploye(BRIDATOEnrActivite act)
        {
            // The list depends only on the activity's sCaisse value; a null act throws.
            return new BRIDATOTableMotif_abs(cnx).recupMotifAbsEmploye(act.sCaisse);
        }

        /// <summary>
        /// Renvoi la liste des motifs d'absences à prendre en compte pour un employé
        /// </summary>
        /// <param name="act">Activité Paye de l'employé concerné</param>
        /// <returns>un liste d'enregistrement de motifs d'absence</returns>
        public BRIDATOEnrMotif_abs[] recupMotifAbsAffectes(BRIDATOEnrActivite act)
        {
            // Returns the reasons assigned to this activity, looked up by its idId.
            return new BRIDATOTableMotif_abs(cnx).recupMotifAbsAffectes(act.idId);
        }

        /// <summary>
        /// Détermine si les motifs d'absences sont en place ou non
        /// </summary>
        public bool isMotifAffecte()
        {
            // Tells whether the Motif_Absence security code is assigned for the payroll dossier.
            return new BRIDATOTableWuser_droit(cnx).isSecuriteAffecte(BRIDATO.iPaie.Gestion.Securite.CodeSecuriteTable.Motif_Absence);
        }

        /// <summary>
        /// Récupère l'ensemble des documents dont la date de diffusion est postérieure à la date de début, et dont la diffusabilité est sur "Dès qu'il sont dans le pôle"
        /// </summary>
        /// <param name="dateDebut">Date à partir de laquelle effectuer la recherche</param>
        /// <param name="bAvecChemin">Renseigne le libellé complet du plan de classement de chaque document</param>
        /// <returns>un tableau de documents</returns>
        public BRIDATOEnrDoc_arbo_adr[] getDocumentsADiffuser(DateTime dateDebut, bool bAvecChemin = false)
        {
            // Same GED filter object is passed both directly and inside the parameter built below.
            BRIDATOGedFiltre filtre = new BRIDATOGedFiltre();
            filtre.orderBy = "";

            filtre.Criteres = true;
            filtre.filtreAvance = new BRIDATOGedFiltreAvance();
            // Diffusability filter value 1, with a start date in JJMMAAAA format from dateDebut.
            filtre.filtreAvance.iDiffusabilite = 1;

            filtre.filtreAvance.sDateDeb = dateDebut.DateTimeVersDateChaine(BRIDATODate.Format.JJMMAAAA);

            filtre.filtreAvance.filtreCritere = new BRIDATOGedFiltreCritere();

            filtre.filtreAvance.filtreCritere.criteres = new BRIDATOGedFiltreCritere.BRIDATOGedConditionCritere[]
            {
                new BRIDATOGedFiltreCritere.BRIDATOGedConditionCritere("DIFFUEMP", new string[] { "" })
            };

            BRIDATOGedParamPlanDeClassement param = new BRIDATOGedParamPlanDeClassement(filtre);
            // iPaie mode, as in recupereInfosDernierBulletin.
            param.bModeIPaie = true;

            BRIDATOMetierGed metierGed = new BRIDATOMetierGed(cnxDia);

            BRIDATOEnrDoc_arbo_adr[] documents = metierGed.recupereListeDocument(
                            cnxDia.adresseEnCours.idId,
                            filtre,
                            param
                        );
            List<BRIDATOEnrDoc_arbo_adr> telem = new List<BRIDATOEnrDoc_arbo_adr>();

            // Every returned document is copied to the result. The label work only changes
            // documents in place.
            foreach (BRIDATOEnrDoc_arbo_adr doc in documents)
            {
                if (bAvecChemin)
                {
                    try
                    {
                        // A null oArboged throws here and is handled by the catch like any failure
                        // of getLibelleFromArbogedid.
                        doc.oArboged.sLibelleComplet = metierGed.getLibelleFromArbogedid(doc.oArboged.idId);
                    }
                    catch
                    {
                        // Without a tree node a placeholder label is created. Otherwise the short
                        // label stands in for the full one.
                        if (doc.oArboged == null)
                        {
                            doc.oArboged = new BRIDATOEnrArboged()
                            {
                                sLibelleComplet = "Plan de classement inconnu"
                            };
                        } else
                        {
                            doc.oArboged.sLibelleComplet = doc.oArboged.sLibelle;
                        }
                    }
                }
                telem.Add(doc);
            }
            return telem.ToArray();
        }

        /// <summary>
        /// Renvoi un dictionnaire des documents par activités de paye identifiées dans les paramètres des documents
        /// </summary>
        /// <param name="documents">Un tableau d'enregistrement de documents retournés par BRIDATOTableArboged.recupDocumentsFromPlanDeClassement</param>
        /// <returns>Un dictionnaire dont les clefs sont des enregistrements d'activités de paye et les valeurs sont des listes de documents</returns>
        public Dictionary<BRIDATOEnrActivite, List<BRIDATOEnrDoc_arbo_adr>> documentsByActivite(BRIDATOEnrDoc_arbo_adr[] documents)
        {

            // Every early exit returns this empty dictionary, never null.
            Dictionary<BRIDATOEnrActivite, List<BRIDATOEnrDoc_arbo_adr>> ret = new Dictionary<BRIDATOEnrActivite, List<BRIDATOEnrDoc_arbo_adr>>();

            if(documents is null || documents.Length == 0)
            {
                return ret;
            }

            List<long> idActes = new List<long>();

            // First pass: collect every ACTPAIE value that parses as Int64. Documents without one,
            // or with a non-numeric one, are skipped.
            foreach(BRIDATOEnrDoc_arbo_adr doc in documents)
            {
                string actidpaie = doc.criteres.Where(T => T.sCodeCritere == "ACTPAIE").Select(T => T.sValeur).FirstOrDefault();
                if(!string.IsNullOrEmpty(actidpaie))
                {
                    if(Int64.TryParse(actidpaie, out long telem))
                    {
                        idActes.Add(telem);
                    }else
                    {
                        continue;
                    }
                }else
                {
                    continue;
                }
            }

            // Duplicate ids are removed so that each activity is requested once.
            idActes = idActes.Distinct().ToList();
            if(idActes.Count == 0)
            {
                return ret;
            }

            // Departed and future employees are included, so documents of any activity can still
            // be matched.
            BRIDATOFiltreActivite filtre = new BRIDATOFiltreActivite
            {
                bEmployeSortie = true,
                bEmployeFutur = true,
                tabActIdPaie = idActes.ToArray()
            };
            BRIDATOEnrActivite[] tabAct = new BRIDATOMetierEmployeActivite(cnxDia).recupActivites(filtre);
            // Emails of users holding i-Salarié on the current address. With none, no document can
            // be routed and an empty dictionary is returned.
            string[] tabEmails = new BRIDATOTableWebuser_isuite(cnxDia).RecupererEmailsUtilisateursDuDossierSelonOptions(cnxDia.adresseEnCours, new[] { BRIDATOEnumOptionWeb._OPTION_ISALARIE });
            if(tabEmails is null || tabEmails.Length == 0)
            {
                return ret;
            }

            List<BRIDATOEnrActivite> activitesADiffuser = new List<BRIDATOEnrActivite>();
            foreach(var group in tabAct.GroupBy(T => T.oEmploye.sEmail))
            {
                if (!string.IsNullOrEmpty(group.Key) && tabEmails.Any(T => T.Trim().Equals(group.Key.Trim(), StringComparison.InvariantCultureIgnoreCase)))
                {
                    activitesADiffuser.AddRange(group);
                }
            }

            tabAct = activitesADiffuser.ToArray();

            if(tabAct.Length == 0)
            {
                return ret;
            }

            // Second pass: each document goes to the activity whose iIdPaie, as text, equals the
            // raw ACTPAIE value. Documents with no matching activity are dropped.
            foreach(BRIDATOEnrDoc_arbo_adr doc in documents)
            {
                string actidpaie = doc.criteres.Where(T => T.sCodeCritere == "ACTPAIE").Select(T => T.sValeur).FirstOrDefault();

                BRIDATOEnrActivite activite = null;
                if( !string.IsNullOrEmpty(actidpaie))
                {
                    activite = tabAct.Where(T => T.iIdPaie.ToString() == actidpaie).FirstOrDefault();
                }

                if(activite is not null)
                {
                    // The same activity instance from tabAct is returned for a given id, so
                    // documents sharing one ACTPAIE land under the same key. For example, two
                    // payslips for activity 12 give one entry holding both.
                    if (!ret.ContainsKey(activite))
                    {
                        ret.Add(activite, new List<BRIDATOEnrDoc_arbo_adr>(new BRIDATOEnrDoc_arbo_adr[] { doc }));
                    }
                    else
                    {
                        ret[activite].Add(doc);
                    }
                }
            }

            return ret;
        }
    }
}
