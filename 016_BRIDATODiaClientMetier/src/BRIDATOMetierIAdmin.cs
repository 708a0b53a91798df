/*
 * Manages the web users attached to client folders: finding them, linking them to a folder,
 * updating or removing that link, and keeping their option assignments and per-module limitations
 * consistent. Every method builds short-lived table or business objects on the connection
 * inherited from the base class, used as cnx or cnxDia. Many methods read the current folder from
 * cnxDia.adresseEnCours, so that folder must be set before they run. Adding or saving a user goes
 * through sauvegardeAffectationsWebUserAdresse, which expands the requested options and writes
 * only the difference, and then reloads the user through RecupererUtilisateur. Listing a folder's
 * users ends in AffecterLimitationsUtilisateurs. Adding and deleting a user first pass
 * VerifierAutorisationIAdmin.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.SQL;
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Metier.iCompte;
using BRIDATO.DiaClient.Metier.BridatoPaie.Securite;
using BRIDATO.DiaClient.Metier.DiaClient.Modeles.Email;

namespace BRIDATO.DiaClient.Metier
{
    /// <summary>
    /// Business layer over the web-user, folder-link and rights tables. It declares no fields of
    /// its own and works only through the cnx and cnxDia members of BRIDATOMetierDia.
    /// </summary>
    public class BRIDATOMetierIAdmin : BRIDATOMetierDia
    {
        /// <summary>
        /// Every table object created by this class is built on the connection passed here.
        /// </summary>
        public BRIDATOMetierIAdmin(BRIDATOBddDiaClientCnx _cnx) : base(_cnx)
        { }

        /// <summary>
        /// Loads the user through its folder links rather than directly, so the returned record
        /// carries the options of the folder chosen by SelectionnerLiaisonValide. Returns null when
        /// the user has no link.
        /// </summary>
        public BRIDATOEnrWebuser_isuite RecupererUtilisateur(long id)
        {
            BRIDATOEnrWebuser_adresse[] liaisons = new BRIDATOTableWebuser_adresse(cnx).RecupererLiaisonsUtilisateur(id);

            return this.SelectionnerLiaisonValide(liaisons)?.oWebuser_isuite;
        }


        /// <summary>
        /// Same resolution as the id overload, with the links looked up by user code.
        /// </summary>
        public BRIDATOEnrWebuser_isuite RecupererUtilisateur(string code)
        {
            BRIDATOEnrWebuser_adresse[] liaisons = new BRIDATOTableWebuser_adresse(cnx).RecupererLiaisonsUtilisateur(code);

            return this.SelectionnerLiaisonValide(liaisons)?.oWebuser_isuite;
        }

        /// <summary>
        /// Loads every user whose email is in the list.
        /// </summary>
        public BRIDATOEnrWebuser_isuite[] RecupererUtilisateurs(string[] emails)
        {
            BRIDATOEnrWebuser_isuite[] utilisateurs = new BRIDATOTableWebuser_isuite(cnx).RecupererUtilisateurs(emails);

            // An empty result is turned into null, so callers test for null rather than for length
            // 0.
            if (utilisateurs == null || utilisateurs.Length == 0)
            {
                return null;
            }

            return utilisateurs;
        }

        /// <summary>
        /// Lists the users linked to the given folder whose link roles pass the filter, then fills
        /// their module flags and limitations.
        /// </summary>
        public BRIDATOEnrWebuser_isuite[] RecupererUtilisateurs(BRIDATOEnrAdresse dossier)
        {

            // The filter holds this folder's id and a role list that starts with Administrateur,
            // with RolesExclusif set. How both are applied is decided by
            // RecupererLiaisonsUtilisateurs.
            BRIDATOFiltreWebuser_adresse filtre = new BRIDATOFiltreWebuser_adresse()
            {
                IdsAdresses = new List<long>() { dossier.idId },
                RolesExclusif = true,
                Roles = new List<BRIDATOEnrWebuser_adresse.EnumWuserType>() { BRIDATOEnrWebuser_adresse.EnumWuserType.Administrateur }
            };

            // For a collaborator connection, the expert-collaborator role joins the same role
            // list, so those links are returned as well.
            if (this.cnxDia.estUnCollaborateur)
            {
                filtre.Roles.Add(BRIDATOEnrWebuser_adresse.EnumWuserType.CollaborateurExpert);
            }

            BRIDATOEnrWebuser_adresse[] liaisons = new BRIDATOTableWebuser_adresse(cnx).RecupererLiaisonsUtilisateurs(filtre);
            // Each link carries its user record, so the users come straight from the links, in
            // link order.
            BRIDATOEnrWebuser_isuite[] users = liaisons.Select((BRIDATOEnrWebuser_adresse T) => T.oWebuser_isuite).ToArray();

            // With no users, AffecterLimitationsUtilisateurs is skipped, together with the
            // connections it would open to the accounting, iPaie and payroll bases.
            if (users.Length == 0) return users;

            // The limitations are computed for cnxDia.adresseEnCours, not for the dossier
            // argument.
            return this.AffecterLimitationsUtilisateurs(users);
        }

        /// <summary>
        /// Returns every folder link of the user with this code, without choosing one.
        /// </summary>
        public BRIDATOEnrWebuser_adresse[] RecupererLiaisonsUtilisateur(string code)
        {
            return new BRIDATOTableWebuser_adresse(cnx).RecupererLiaisonsUtilisateur(code);
        }

        /// <summary>
        /// Chooses which folder link represents the user. It takes the link to the current folder
        /// if there is one. Otherwise it takes the link to the user's stored home folder, provided
        /// getDossier returns that folder. Otherwise it takes the first link whose folder
        /// getDossier returns, and saves that folder as the new home folder. The chosen link's user
        /// then receives the options of the chosen folder.
        /// </summary>
        private BRIDATOEnrWebuser_adresse SelectionnerLiaisonValide(BRIDATOEnrWebuser_adresse[] liaisons)
        {
            // No links means no user; both RecupererUtilisateur overloads pass this null on.
            if (liaisons == null || liaisons.Length == 0)
            {
                return null;
            }
            BRIDATOEnrWebuser_adresse liaisonValide = null;

            BRIDATOEnrAdresse adresseEnCours = this.cnxDia.adresseEnCours;
            if (adresseEnCours != null)
            {
                // A link matches when its folder id equals the current folder's id.
                liaisonValide = liaisons.FirstOrDefault((BRIDATOEnrWebuser_adresse T) => T.idAdr == adresseEnCours.idId);
            }

            // A défaut, on prend la liaison du dossier de l'utilisateur
            if (adresseEnCours == null || liaisonValide == null)
            {
                // The user's home folder is read from the first link's user record. The link
                // pointing to that folder becomes the first candidate.
                liaisonValide = liaisons.FirstOrDefault((BRIDATOEnrWebuser_adresse T) => T.idAdr == liaisons[0].oWebuser_isuite.idAdr);
                BRIDATOTableAdresse adresseTable = new BRIDATOTableAdresse(cnx);
                if (liaisonValide != null)
                {
                    // The true argument is passed to getDossier. A null result is treated, per the
                    // comment below, as a failed security check for that folder.
                    adresseEnCours = adresseTable.getDossier(liaisonValide.idAdr, true);
                }

                // Si NULL c'est que la vérification de la sécurité a échoué pour la première liaison, donc on va parcourir les autres
                if (adresseEnCours == null || liaisonValide == null)
                {
                    // On va parcourir les liaisons après
                    for (int i = 0; (adresseEnCours == null || liaisonValide == null) && i < liaisons.Length; ++i)
                    {
                        liaisonValide = liaisons[i];
                        adresseEnCours = adresseTable.getDossier(liaisonValide.idAdr, true);
                    }
                    // The user's home folder is saved as the folder just found, so the next lookup
                    // succeeds at the home-folder step without scanning again.
                    if (adresseEnCours != null)
                    {
                        BRIDATOTableWebuser_isuite tablewuser = new BRIDATOTableWebuser_isuite(this.cnxDia);
                        // The user is reloaded from its table before the update, and only idAdr is
                        // changed, so the other stored fields are written back as they are in the
                        // database.
                        BRIDATOEnrWebuser_isuite webuser = tablewuser.RecupererUtilisateur(liaisonValide.oWebuser_isuite.idId);
                        webuser.idAdr = liaisonValide.idAdr;
                        tablewuser.SauvegardeEnregistrement(webuser);
                    }

                    // The in-memory user on the chosen link is given the chosen folder as home
                    // folder, whether or not the database update above ran.
                    liaisonValide.oWebuser_isuite.idAdr = liaisonValide.idAdr;
                }
            }

            // Options are read for the local adresseEnCours, which can be a fallback folder rather
            // than the connection's current one. They are copied into a new dictionary keyed by
            // option number.
            liaisonValide.oWebuser_isuite.Options = new Dictionary<int, string>(new BRIDATOTableWebuser_isuite(this.cnxDia).getOptionsWebUserAdresse(liaisonValide.oWebuser_isuite, adresseEnCours));
            return liaisonValide;
        }

        /// <summary>
        /// Finds the current folder's users holding the given web options in two steps: the table
        /// first returns their emails, then the users are loaded by email.
        /// </summary>
        public BRIDATOEnrWebuser_isuite[] RecupererWebusersSelonOptions(BRIDATOEnumOptionWeb[] optionWebs)
        {
            BRIDATOTableWebuser_isuite tablewuser = new BRIDATOTableWebuser_isuite(this.cnxDia);
            string[] emails = tablewuser.RecupererEmailsUtilisateursDuDossierSelonOptions(this.cnxDia.adresseEnCours, optionWebs);
            // Returns an empty array, not null, when no email matches. This differs from
            // RecupererUtilisateurs(string[]).
            if (emails == null || emails.Length == 0) return new BRIDATOEnrWebuser_isuite[0];
            BRIDATOEnrWebuser_isuite[] webuserValides = tablewuser.RecupererUtilisateurs(emails);

            return webuserValides.ToArray();
        }

        /// <summary>
        /// Returns the folder's user count per link role, as computed by the link table.
        /// </summary>
        public Dictionary<BRIDATOEnrWebuser_adresse.EnumWuserType, int> RecupererNombreUtilisateurs(BRIDATOEnrAdresse dossier)
        {
            return new BRIDATOTableWebuser_adresse(this.cnxDia).RecupererNombreUtilisateurs(dossier);
        }

        /// <summary>
        /// Sets, for each user and the current folder, the on/off flag and the Limitation value of
        /// each module: iCompta, iPaie, payroll, iGed and iDepot. A module is Partiel when the user
        /// holds its options and appears in that module's list of restricted users. It is Autorise
        /// when the user holds the options without being listed, and Interdit when the user lacks
        /// them. It is NotAvailable when the module's connection is missing. Payroll uses Aucun
        /// instead of Interdit and decides Partiel by comparing profiles.
        /// </summary>
        private BRIDATOEnrWebuser_isuite[] AffecterLimitationsUtilisateurs(BRIDATOEnrWebuser_isuite[] utilisateurs)
        {
            // The three module connections are resolved once. A null connection means the module
            // is not available for the current folder, and its branch below gives every user
            // NotAvailable.
            BRIDATOBddCnx cnxiCompte = cnx.getConnexionComptabilite(cnxDia.adresseEnCours);
            BRIDATOBddCnx cnxIPaie = cnx.getConnexionIPaie(cnxDia.adresseEnCours);
            BRIDATOBddCnx cnxPaie = cnx.GetConnexionPaieAdresseEnCours();

            // Turns a has-options flag into Autorise or Interdit. It is shared by the iCompta,
            // iPaie, iGed and iDepot steps.
            Func<bool, BRIDATOEnrWebuser_isuite.Limitation> fonctionAffectationLimitation = new Func<bool, BRIDATOEnrWebuser_isuite.Limitation>((bool autorise) => (autorise ? BRIDATOEnrWebuser_isuite.Limitation.Autorise : BRIDATOEnrWebuser_isuite.Limitation.Interdit)); 

            var tableWebuser = new BRIDATOTableWebuser_isuite(this.cnxDia);
            // This loop must run before the module steps, which all read T.Options. It replaces
            // any options the records already had with those of the current folder.
            foreach (BRIDATOEnrWebuser_isuite user in utilisateurs)
            {
                // affectation des options à chaque utilisateur
                user.Options = new Dictionary<int, string>(tableWebuser.getOptionsWebUserAdresse(user, this.cnxDia.adresseEnCours));
            }

            if (cnxiCompte != null)
            {
                BRIDATO.iCompta.Gestion.BRIDATOTableWuser_droit tableWuser = new BRIDATO.iCompta.Gestion.BRIDATOTableWuser_droit(cnxiCompte);
                ACDiCompteMetier metierICompte = new ACDiCompteMetier(this.cnxDia);
                // users avec des autorisations partielles
                long[] utilisateursAvecAutorisationsPartielles = tableWuser.recupUserIdAvecLimitation();
                var fonctions = metierICompte.RecupererFonctionApplication(BRIDATO.ICompte.Gestion.Entites.Enums.ListeApplication.Nom.ICompta);
                // users avec droits complets pas indiqué en Partiel, on regarde si l'utilisateur a toutes les fonctions
                utilisateursAvecAutorisationsPartielles = utilisateursAvecAutorisationsPartielles
                    .Where(wuser => !metierICompte.VerifierUtilisateurPossedeTousLesDroits(BRIDATO.ICompte.Gestion.Entites.Enums.ListeApplication.Nom.ICompta, wuser, fonctions, 0))
                    .ToArray();

                // The records are modified in place; Select and ToArray only rebuild the array
                // around the same objects.
                utilisateurs = utilisateurs.Select((BRIDATOEnrWebuser_isuite T) =>
                {
                    // bIcompta is true when any of options 24, 10, 16, 11, 17, 12 or 33 is
                    // present, the same group that sauvegardeAffectationsWebUserAdresse always
                    // stores together. For example, a user with option 10 on the partial list gets
                    // Partiel; a listed user without any of these options gets Interdit.
                    T.bIcompta = (T.Options.ContainsKey(24) || T.Options.ContainsKey(10) || T.Options.ContainsKey(16) || T.Options.ContainsKey(11) || T.Options.ContainsKey(17) || T.Options.ContainsKey(12) || T.Options.ContainsKey(33));
                    T.LimitationICompta = (utilisateursAvecAutorisationsPartielles.Contains(T.idId) && T.bIcompta) ? BRIDATOEnrWebuser_isuite.Limitation.Partiel : fonctionAffectationLimitation(T.bIcompta);
                    return T;
                }).ToArray();
            }
            else
            {
                // Without an accounting connection only the limitation is set. bIcompta keeps
                // whatever value the record already had.
                utilisateurs = utilisateurs.Select((BRIDATOEnrWebuser_isuite T) =>
                {
                    T.LimitationICompta = BRIDATOEnrWebuser_isuite.Limitation.NotAvailable;
                    return T;
                }).ToArray();
            }

            if (cnxIPaie != null)
            {
                BRIDATO.iPaie.Gestion.BRIDATOTableWuser_droit tableWuser = new BRIDATO.iPaie.Gestion.BRIDATOTableWuser_droit(cnxIPaie);
                // These are the users with restricted rights in the folder's iPaie base.
                long[] usersAvecAutorisationPartiel = tableWuser.RecupererUtilisateursAvecLimitation();

                utilisateurs = utilisateurs.Select((BRIDATOEnrWebuser_isuite T) =>
                {
                    // Options 5, 6 and 7 form the iPaie group. Being listed only yields Partiel
                    // when the user also holds one of them.
                    T.bIpaie = (T.Options.ContainsKey(7) || T.Options.ContainsKey(6) || T.Options.ContainsKey(5));
                    T.LimitationIPaie = (T.bIpaie && usersAvecAutorisationPartiel.Contains(T.idId)) ? BRIDATOEnrWebuser_isuite.Limitation.Partiel : fonctionAffectationLimitation(T.bIpaie);
                    return T;
                }).ToArray();
            }
            else
            {
                utilisateurs = utilisateurs.Select((BRIDATOEnrWebuser_isuite T) =>
                {
                    T.LimitationIPaie = BRIDATOEnrWebuser_isuite.Limitation.NotAvailable;
                    return T;
                }).ToArray();
            }

            if (cnxPaie != null)
            {
                BRIDATOMetierSecurite metierSecurite = new BRIDATOMetierSecurite(this.cnxDia);
                // The current folder's profile is the reference: a user whose payroll profile
                // right differs from it counts as restricted.
                BRIDATOObjetProfil profilDossier = metierSecurite.RecupererProfilDossierCourant();

                BRIDATOMetierDroitUtilisateur metierDroitUtilisateur = new BRIDATOMetierDroitUtilisateur(this.cnxDia);

                utilisateurs = utilisateurs.Select((BRIDATOEnrWebuser_isuite T) =>
                {
                    // Options 29, 31 and 32 are the payroll group stored together by
                    // sauvegardeAffectationsWebUserAdresse.
                    if (T.Options.ContainsKey(29) || T.Options.ContainsKey(31) || T.Options.ContainsKey(32))
                    {
                        // Only the first Profil right is compared. If its code differs from the
                        // folder profile's code the user is Partiel. With no Profil right, or with
                        // a matching code, the user is Autorise. For example, folder profile "A"
                        // and first right "B" gives Partiel.
                        BRIDATO.PaieExpert.Gestion.Dossier.BRIDATOEnrWuser_droit[] droits = metierDroitUtilisateur.Recuperer(T.idId, BRIDATOEnumTypeDroitUtilisateur.Profil);

                        // Si l'utilisateur n'a pas du droit paie, il n'est pas considéré en limitation.
                        T.LimitationPaie = (droits.Length > 0 && droits.FirstOrDefault().sCode != profilDossier.Code) ? BRIDATOEnrWebuser_isuite.Limitation.Partiel : BRIDATOEnrWebuser_isuite.Limitation.Autorise;
                    }
                    else
                    {
                        // Users without payroll options get Aucun, not Interdit.
                        T.LimitationPaie = BRIDATOEnrWebuser_isuite.Limitation.Aucun;
                    }
                    return T;
                }).ToArray();
            }
            else
            {
                utilisateurs = utilisateurs.Select((BRIDATOEnrWebuser_isuite T) =>
                {
                    T.LimitationPaie = BRIDATOEnrWebuser_isuite.Limitation.NotAvailable;
                    return T;
                }).ToArray();
            }

            // The arboged table returns the users with tree limitations on the current folder,
            // reduced to their ids. Only users holding option 2, the iGed flag, can become
            // Partiel.
            long[] usersAvecAutorisationPartielIGed = new BRIDATOTableWebuser_arboged(this.cnx).recupUserIdAvecLimitation(this.cnxDia.adresseEnCours).Select((BRIDATOEnrWebuser_isuite T) => T.idId).ToArray();
            utilisateurs = utilisateurs.Select((BRIDATOEnrWebuser_isuite T) =>
            {
                T.bIged = T.Options.ContainsKey(2);
                T.LimitationIGed = (usersAvecAutorisationPartielIGed.Contains(T.idId) && T.bIged) ? BRIDATOEnrWebuser_isuite.Limitation.Partiel : fonctionAffectationLimitation(T.bIged);
                return T;
            }).ToArray();

            BRIDATOTableWebuser_paniere tablePanierWuser = new BRIDATOTableWebuser_paniere(this.cnx);
            // The basket table returns the ids of users with basket limitations on the current
            // folder. Option 1 is the iDepot flag.
            long[] usersAvecAutorisationPartielIDepot = tablePanierWuser.RecupererUtilisateursAvecLimitations(cnxDia.adresseEnCours).ToArray();
            utilisateurs = utilisateurs.Select((BRIDATOEnrWebuser_isuite T) =>
            {
                T.bIdepot = T.Options.ContainsKey(1);
                T.LimitationIDepot = (usersAvecAutorisationPartielIDepot.Contains(T.idId) && T.bIdepot) ? BRIDATOEnrWebuser_isuite.Limitation.Partiel : fonctionAffectationLimitation(T.bIdepot);
                return T;
            }).ToArray();

            // Returns the same user objects that were passed in, now with their flags and
            // limitations set.
            return utilisateurs.ToArray();
        }

        /// <summary>
        /// Tells whether the user with this code is linked to folder adrId. When the account
        /// exists, the out parameter always returns it. It comes from the first link when the user
        /// has links, and otherwise from a direct lookup, so an account with no link comes back
        /// with false. AjouterUtilisateur relies on this to tell an existing account from a new
        /// one.
        /// </summary>
        public bool IsUtilisateurDossier(string webUserCode, long adrId, out BRIDATOEnrWebuser_isuite utilisateur)
        {
            utilisateur = null;
            BRIDATOEnrWebuser_adresse[] liaisons = new BRIDATOTableWebuser_adresse(this.cnx).RecupererLiaisonsUtilisateur(webUserCode);
            if (liaisons != null && liaisons.Length > 0)
            {
                utilisateur = liaisons[0].oWebuser_isuite;
                // True as soon as any link points to adrId.
                return liaisons.Where((BRIDATOEnrWebuser_adresse T) => T.idAdr == adrId).Any();
            }

            utilisateur = new BRIDATOTableWebuser_isuite(this.cnx).RecupererUtilisateur(webUserCode);
            return false;
        }

        /// <summary>
        /// Same check against the current folder. When the link lookup returns null, the out user
        /// is null and the result is false, with no direct lookup.
        /// </summary>
        public bool IsUtilisateurDossierCourant(string webUserCode, out BRIDATOEnrWebuser_isuite utilisateur)
        {
            BRIDATOEnrWebuser_adresse[] liaisons = new BRIDATOTableWebuser_adresse(this.cnx).RecupererLiaisonsUtilisateur(webUserCode);
            if (liaisons != null)
            {
                utilisateur = liaisons[0].oWebuser_isuite;
                return liaisons.Where((BRIDATOEnrWebuser_adresse T) => T.idAdr == this.cnxDia.adresseEnCours.idId).Any();
            }
            utilisateur = null;
            return false;
        }

        /// <summary>
        /// Delegates the multi-folder check to the link table. SupprimerUtilisateur relies on the
        /// same check to decide whether the account itself is deleted.
        /// </summary>
        public bool IsUtilisateurMultiDossiers(BRIDATOEnrWebuser_isuite webuser)
        {
            return new BRIDATOTableWebuser_adresse(this.cnx).isMultiDossier(webuser);
        }

        /// <summary>
        /// Links a user, identified by email, to a folder. An existing account is reused and its
        /// name updated; otherwise a new account is created with this folder as home folder.
        /// Non-administrators then get their options saved. An email is built from a template, then
        /// either sent or written to a batch directory. The result is the user reloaded with its
        /// options.
        /// </summary>
        public BRIDATOEnrWebuser_isuite AjouterUtilisateur(BRIDATOEnrWebuser_isuite utilisateur, BRIDATOEnrAdresse dossier, List<int> options, bool envoiMail = true, ContexteEmailEnLot contexteEmailEnLot = null)
        {
            // Rights are checked before any read or write, so a refused caller changes nothing.
            this.VerifierAutorisationIAdmin(dossier);

            // The email is required because it is the code used to find an existing account in
            // IsUtilisateurDossier.
            if (!BRIDATO.Util.BRIDATOChaine.isValidEmail(utilisateur.sEmail))
            {
                throw new BRIDATO.Util.BRIDATOException("Une adresse email valide est obligatoire.");
            }

            BRIDATOEnrWebuser_isuite enrReuser;
            // A true result means the account is already linked to this folder. A false result
            // with a non-null enrReuser means the account exists but is not yet on this folder.
            if (this.IsUtilisateurDossier(utilisateur.sEmail, dossier.idId, out enrReuser))
            {
                throw new BRIDATO.Util.BRIDATOException("L'utilisateur " + enrReuser.sEmail + " est déjà présent dans le dossier " + dossier.getLibelle());
            }

            bool adminDossier = utilisateur.HasRole(BRIDATOEnrWebuser_adresse.EnumWuserType.Administrateur);
            // The requested role is read from the incoming record. A collaborator connection may
            // not create administrators.
            if (adminDossier && cnxDia.Mode == BRIDATOEnumTypeConnexion.Collaborateur)
            {
                throw new BRIDATO.Util.BRIDATOException("Vous n'êtes pas autorisé à créer des administrateurs.");
            }

            // Stays null when envoiMail is false, which is why the email step below is guarded by
            // the same flag.
            BRIDATOMetierEmail metierEmail = null; // On utilisera ce metier pour builder l'email si on doit l'envoyer
            BRIDATOTableWebuser_isuite tableWebuser = new BRIDATOTableWebuser_isuite(this.cnx);
            var tableWebuserAdresse = new BRIDATOTableWebuser_adresse(this.cnx);
            // The session wait_timeout is raised to 600 for the writes and the email step, and set
            // back to 20 just before the reload.
            this.cnx.setVariable("wait_timeout", "600");
            if (enrReuser != null)
            {
                // The existing account is only saved when its last or first name differs from the
                // submitted one.
                if (enrReuser.sNom != utilisateur.sNom || enrReuser.sPrenom != utilisateur.sPrenom)
                {
                    enrReuser.sNom = utilisateur.sNom;
                    enrReuser.sPrenom = utilisateur.sPrenom;
                    tableWebuser.SauvegardeEnregistrement(enrReuser);
                }
                if (envoiMail)
                {
                    // An existing account receives the new-folder template, while a new account
                    // receives the new-account template.
                    metierEmail = new BRIDATOMetierEmail(this.cnxDia, BRIDATOEnumModeleEmail._USER_NEW_ADR);
                }

            }
            else
            {
                // A new account gets the target folder as its home folder.
                utilisateur.idAdr = dossier.idId;
                // The stored hash is generated from a random 16-character string, not from any
                // value supplied by the caller.
                utilisateur.sHash = BRIDATO.Util.BRIDATOCryptographie.GenererHash(BRIDATO.Util.BRIDATOChaine.genereChaineAlleatoire(16), BRIDATO.Secu.VersionHash.HASH_1);

                // The user is saved before the link that references it is created.
                tableWebuser.SauvegardeEnregistrement(utilisateur);

                if (envoiMail)
                {
                    metierEmail = new BRIDATOMetierEmail(this.cnxDia, BRIDATOEnumModeleEmail._USER_NEW_ACCOUNT);
                }
            }

            // The link points to the existing account when there is one, so an existing user is
            // never saved a second time.
            BRIDATOEnrWebuser_adresse liaison = new BRIDATOEnrWebuser_adresse()
            {
                idAdr = dossier.idId,
                oWebuser_isuite = enrReuser ?? utilisateur
            };

            // An administrator has the role recorded on the link itself.
            if (adminDossier)
            {
                liaison.addOptionWuserType(BRIDATOEnrWebuser_adresse.EnumWuserType.Administrateur);
            }

            tableWebuserAdresse.SauvegardeEnregistrement(liaison);

            // Only non-administrators get option rows. Administrator links are saved with no
            // options here.
            if (!adminDossier)
            {
                sauvegardeAffectationsWebUserAdresse(liaison, options);
            }

            if (envoiMail)
            {
                // The email is merged with the account actually linked, which can be the existing
                // one rather than the submitted record.
                metierEmail.FusionnerEmail(enrReuser ?? utilisateur, dossier);
                // In batch mode the email is written as a file in the given temporary directory
                // under the given name instead of being sent.
                if (contexteEmailEnLot != null)
                {
                    metierEmail.PreparerEtSauvegarderEmail(new string[] { utilisateur.sEmail }, contexteEmailEnLot.RepertoireTemporaire, contexteEmailEnLot.NomFichier);
                }
                else
                {
                    metierEmail.PreparerEtEnvoyerEmail(new string[] { utilisateur.sEmail });
                }
            }

            cnx.setVariable("wait_timeout", "20");

            // Reloads with the existing account's id when there is one, otherwise with the new
            // account's id.
            return RecupererUtilisateur(enrReuser?.idId ?? utilisateur.idId);
        }

        /// <summary>
        /// Saves the user's fields, then updates the Administrateur role on its link to the current
        /// folder and saves its options. The reload at the end picks the folder link again through
        /// SelectionnerLiaisonValide.
        /// </summary>
        public BRIDATOEnrWebuser_isuite SauvegarderUtilisateur(BRIDATOEnrWebuser_isuite utilisateur, List<int> options)
        {
            new BRIDATOTableWebuser_isuite(cnx).SauvegardeEnregistrement(utilisateur);

            // The inherited connection is cast to IACDConnexionDia to reach the current folder and
            // the connection mode.
            IACDConnexionDia cnxdia = (IACDConnexionDia)this.cnx;
            var tableWebuserAdresse = new BRIDATOTableWebuser_adresse(this.cnx);
            BRIDATOEnrWebuser_adresse liaison = tableWebuserAdresse.RecupererLiaisonUtilisateur(utilisateur, cnxdia.adresseEnCours);

            bool adminDossier = utilisateur.HasRole(BRIDATOEnrWebuser_adresse.EnumWuserType.Administrateur);
            bool deja_admin = liaison.isOptionWuserType(BRIDATOEnrWebuser_adresse.EnumWuserType.Administrateur);
            // A collaborator may not change the administrator flag in either direction. When the
            // flag stays the same, the branches below run normally.
            if (adminDossier != deja_admin && cnxdia.Mode == BRIDATOEnumTypeConnexion.Collaborateur)
            {
                throw new BRIDATO.Util.BRIDATOException("Vous n'êtes pas autorisé à modifier le niveau de sécurité de cet utilisateur.");
            }
            else if (adminDossier)
            {
                liaison.addOptionWuserType(BRIDATOEnrWebuser_adresse.EnumWuserType.Administrateur);
            }
            else
            {
                // When the user loses the Administrateur role, its in-memory options are emptied.
                // The option diff then finds nothing to remove and adds every requested option.
                // For example, requesting [1] stores 1 without deleting anything first.
                if (liaison.isOptionWuserType(BRIDATOEnrWebuser_adresse.EnumWuserType.Administrateur))
                {
                    utilisateur.Options = new Dictionary<int, string>();
                }
                liaison.delOptionWuserType(BRIDATOEnrWebuser_adresse.EnumWuserType.Administrateur);
            }

            // The link is saved with its updated role before the options, which are attached to
            // the link's id.
            tableWebuserAdresse.SauvegardeEnregistrement(liaison);

            // The options diff reads liaison.oWebuser_isuite.Options, so the link is pointed at
            // the saved record. When that record has no options,
            // sauvegardeAffectationsWebUserAdresse loads them from the database.
            liaison.oWebuser_isuite = utilisateur;
            // Unlike AjouterUtilisateur, options are saved here for administrators too.
            sauvegardeAffectationsWebUserAdresse(liaison, options);

            return this.RecupererUtilisateur(utilisateur.idId);
        }


        /// <summary>
        /// Removes a user from a folder. It deletes the user's iPaie and iCompta rights, web
        /// connections, option assignments, basket and tree limitations, and finally the link. The
        /// account itself is deleted only when it is not linked to several folders. The method
        /// always returns true; failures surface as exceptions.
        /// </summary>
        public bool SupprimerUtilisateur(BRIDATOEnrWebuser_isuite enr, BRIDATOEnrAdresse dossier)
        {
            this.VerifierAutorisationIAdmin(dossier);

            BRIDATOEnrWebuser_adresse liaisonAVerifier = new BRIDATOTableWebuser_adresse(cnx).RecupererLiaisonUtilisateur(enr, dossier);
            // A collaborator may not remove an administrator. The check runs before any deletion.
            if (liaisonAVerifier != null && liaisonAVerifier.isOptionWuserType(BRIDATOEnrWebuser_adresse.EnumWuserType.Administrateur) && cnxDia.Mode == BRIDATOEnumTypeConnexion.Collaborateur)
            {
                throw new BRIDATO.Util.BRIDATOException("Vous n'êtes pas autorisé à supprimer des administrateurs.");
            }

            // On supprime ses droits iPaie et iCompta liés au dossier. Pas forcément nécessaire, puisque l'on signifie à l'utilisateur que s'il a un droit sur un module non paramétré le droit sera refusé <=> on considère que c'est cohérent.
            BRIDATOBddCnx cnxIpaie = cnx.getConnexionIPaie(dossier);
            // Each module's rights are deleted only when that module has a connection for this
            // folder.
            if (cnxIpaie != null)
            {
                new BRIDATO.iPaie.Gestion.BRIDATOTableWuser_droit(cnxIpaie).SupprimerWuser_droits(enr.idId);
            }

            BRIDATOBddCnx cnxICompta = cnx.getConnexionComptabilite(dossier);
            if (cnxICompta != null)
            {
                new BRIDATO.iCompta.Gestion.BRIDATOTableWuser_droit(cnxICompta).SupprimerWuser_droits(enr.idId);
            }

            // Web connections are selected for this single user and for the folders returned for
            // this folder's id.
            var filtre = new BRIDATOFiltreWeb_connexion() { webusers = new BRIDATOEnrWebuser_isuite[] { enr }, dossiers = new BRIDATOMetierDossier(this.cnxDia).getDossiers(new BRIDATODossierFiltre() { adrId = dossier.idId }) };


            var tableconnections = new BRIDATOTableWeb_connexion(this.cnxDia);
            BRIDATOEnrWeb_connexion[] connexions = tableconnections.RecupererWebConnexion(filtre);
            // Deletion is skipped when no web connection matches.
            if (connexions.Length > 0)
            {
                tableconnections.DeleteEnregistrements(connexions);
            }


            // Si il est multi, on garde l'utilisateur, on supprime uniquement la liaison pour le dossier courant.
            var tableWAdr = new BRIDATOTableWebuser_adresse(cnx);
            // Computed while the link still exists, so a user linked only to this folder counts as
            // single-folder, and its account is deleted at the end.
            bool multiUtilisateur = tableWAdr.isMultiDossier(enr);
            BRIDATOEnrWebuser_adresse liaison = tableWAdr.RecupererLiaisonUtilisateur(enr, dossier);
            if (liaison != null)
            {
                // On vérifie que l'utilisateur n'est pas admin, le supprimer sans ses affectations tout en étant admin represente une faille de sécurité
                if (liaison.isOptionWuserType(BRIDATOEnrWebuser_adresse.EnumWuserType.Administrateur) && cnxDia.Mode == BRIDATOEnumTypeConnexion.Collaborateur)
                {
                    throw new BRIDATO.Util.BRIDATOException("Vous n'êtes pas autorisé à supprimer des administrateurs.");
                }

                var tableWuserAffectation = new BRIDATOTableWebuser_affectation(cnx);
                // Option assignments are deleted before the link they belong to; each one stores
                // the link id in idWuserAdresse.
                BRIDATOEnrWebuser_affectation[] affectations = tableWuserAffectation.RecupererAffectations(liaison);
                if (affectations.Length > 0)
                {
                    tableWuserAffectation.DeleteEnregistrements(affectations);
                }

                new BRIDATOTableWebuser_paniere(cnx).SupprimerLimitationsUtilisateur(liaison);
                new BRIDATOTableWebuser_arboged(cnx).SupprimerLimitationsUtilisateur(liaison);
                // The link itself is deleted last, once its dependent rows are gone.
                tableWAdr.DeleteEnregistrement(liaison);

            }
            // Runs even when no link was found, so a single-folder account is deleted in that case
            // as well.
            if (!multiUtilisateur)
            {
                new BRIDATOTableWebuser_isuite(cnx).DeleteEnregistrement(enr);
            }

            return true;
        }

        /// <summary>
        /// Copies a source user's restrictions to a target user on the current folder. It copies
        /// tree security between their two links and the iPaie and iCompta rights rows. The
        /// target's existing rows are not deleted first. The method always returns true.
        /// </summary>
        public bool duppliqueLimitationUtilisateur(long userIdSource, long userIdCible)
        {
            BRIDATOTableWebuser_adresse tableWaduser = new BRIDATOTableWebuser_adresse(this.cnx);
            // The user records are built with only an id, which is all RecupererLiaisonUtilisateur
            // needs here.
            BRIDATOEnrWebuser_adresse liaisonSource = tableWaduser.RecupererLiaisonUtilisateur(new BRIDATOEnrWebuser_isuite() { idId = userIdSource }, this.cnxDia.adresseEnCours);
            BRIDATOEnrWebuser_adresse liaisonCible = tableWaduser.RecupererLiaisonUtilisateur(new BRIDATOEnrWebuser_isuite() { idId = userIdCible }, this.cnxDia.adresseEnCours);
            new BRIDATOTableWebuser_arboged(this.cnx).dupliquesecurite(liaisonSource, liaisonCible);

            BRIDATOBddCnx cnxipaie = this.cnx.getConnexionIPaie(this.cnxDia.adresseEnCours);
            if (cnxipaie != null)
            {
                BRIDATO.iPaie.Gestion.BRIDATOTableWuser_droit tableWuser_Droit = new BRIDATO.iPaie.Gestion.BRIDATOTableWuser_droit(cnxipaie);
                BRIDATO.iPaie.Gestion.BRIDATOEnrWuser_droit[] droits = tableWuser_Droit.getWuser_droits(userIdSource);
                // Each copied right is a new record carrying the target id and only the source's
                // type and code.
                droits = droits.Select((BRIDATO.iPaie.Gestion.BRIDATOEnrWuser_droit T) => new BRIDATO.iPaie.Gestion.BRIDATOEnrWuser_droit() { idWuser = userIdCible, iType = T.iType, sCode = T.sCode }).ToArray();
                tableWuser_Droit.SauvegardeEnregistrements(droits);
            }

            BRIDATOBddCnx cnxicompte = this.cnx.getConnexionComptabilite(this.cnxDia.adresseEnCours);
            if (cnxicompte != null)
            {
                BRIDATO.iCompta.Gestion.BRIDATOTableWuser_droit tableWuser_Droit = new BRIDATO.iCompta.Gestion.BRIDATOTableWuser_droit(cnxicompte);
                BRIDATO.iCompta.Gestion.BRIDATOEnrWuser_droit[] droits = tableWuser_Droit.getWuser_droits(userIdSource);
                droits = droits.Select((BRIDATO.iCompta.Gestion.BRIDATOEnrWuser_droit T) => new BRIDATO.iCompta.Gestion.BRIDATOEnrWuser_droit() { idWuser = userIdCible, iType = T.iType, sCode = T.sCode }).ToArray();
                tableWuser_Droit.SauvegardeEnregistrements(droits);
            }
            return true;
        }

        /// <summary>
        /// Grants a user a tree branch on the current folder. When the folder's genre has an iGed
        /// view, the rows are the records returned by recupAiaFromArboigedid for that branch.
        /// Otherwise a single row links the branch itself.
        /// </summary>
        public void AjouterUtilisateurArboged(long idUtilisateur, long idBranche)
        {
            BRIDATOEnrWebuser_adresse utilisateurLiaison = new BRIDATOTableWebuser_adresse(this.cnx).RecupererLiaisonUtilisateur(new BRIDATOEnrWebuser_isuite() { idId = idUtilisateur }, this.cnxDia.adresseEnCours);

            List<BRIDATOEnrWebuser_arboged> data = new List<BRIDATOEnrWebuser_arboged>();

            // The lifted comparison of a null int? with 0 is false, so a folder with no oGenre
            // takes the single-branch path.
            if (this.cnxDia.adresseEnCours.oGenre?.idVueiged > 0)
            {
                var enfants = new BRIDATOTableArboiged_arboged(this.cnx).recupAiaFromArboigedid(idBranche).ToArray();
                data.AddRange(enfants.Select((BRIDATOEnrArboiged_arboged T) => new BRIDATOEnrWebuser_arboged() { idArboged = T.idArboged, idWuserAdresse = utilisateurLiaison.id }));
            }
            else
            {
                data.Add(new BRIDATOEnrWebuser_arboged() { idArboged = idBranche, idWuserAdresse = utilisateurLiaison.id });
            }

            new BRIDATOTableWebuser_arboged(this.cnx).SauvegardeEnregistrements(data.ToArray());
        }

        /// <summary>
        /// Mirror of AjouterUtilisateurArboged. It resolves the same branch ids the same way, then
        /// deletes the user's rows for them.
        /// </summary>
        public void SupprimerUtilisateurArboged(long idUtilisateur, long idBranche)
        {
            BRIDATOEnrWebuser_adresse utilisateurLiaison = new BRIDATOTableWebuser_adresse(this.cnx).RecupererLiaisonUtilisateur(new BRIDATOEnrWebuser_isuite() { idId = idUtilisateur }, this.cnxDia.adresseEnCours);
            // Throws when the user has no link to the current folder.
            if (utilisateurLiaison == null) throw new BRIDATO.Util.BRIDATOException("Cet utilisateur n'existe pas sur le dossier en cours");

            List<long> branches = new List<long>();
            if (this.cnxDia.adresseEnCours.oGenre?.idVueiged > 0)
            {
                var enfants = new BRIDATOTableArboiged_arboged(this.cnx).recupAiaFromArboigedid(idBranche).ToArray();
                branches.AddRange(enfants.Select((BRIDATOEnrArboiged_arboged T) => T.idArboged));
            }
            else
            {
                branches.Add(idBranche);
            }

            new BRIDATOTableWebuser_arboged(this.cnx).SupprimerLimitationsUtilisateur(utilisateurLiaison.id, branches.ToArray());
        }

        /// <summary>
        /// Changes a user's email and propagates it to payroll. Every folder where the user holds
        /// _OPTION_ISALARIE gets its iPaie employee and payroll employee records with the old email
        /// rewritten.
        /// </summary>
        public void modifieEmail(BRIDATOEnrWebuser_isuite webuser, string nouvelEmail)
        {
            // The new value is trimmed before every check and before saving.
            nouvelEmail = nouvelEmail.Trim();

            if (webuser.sEmail == nouvelEmail)
            {
                throw new BRIDATO.Util.BRIDATOException("Veuillez saisir un email différent de celui d'origine.");
            }
            if (!BRIDATO.Util.BRIDATOChaine.isValidEmail(nouvelEmail))
            {
                throw new BRIDATO.Util.BRIDATOException("Veuillez saisir une adresse email valide.");
            }

            var tableU = new BRIDATOTableWebuser_isuite(this.cnxDia);
            // The new email must not belong to any other account, since accounts are looked up by
            // email.
            if (tableU.RecupererUtilisateur(nouvelEmail) != null)
            {
                throw new BRIDATO.Util.BRIDATOException("Un utilisateur avec cette adresse email existe déjà.");
            }

            // The old email is kept because it is the key used to find the employee records to
            // update.
            var ancienEmail = webuser.sEmail;
            webuser.sEmail = nouvelEmail;
            // The account is saved before the payroll updates, so it keeps the new email even if
            // those updates fail.
            tableU.SauvegardeEnregistrement(webuser);


            var tableWuAdresse = new BRIDATOTableWebuser_adresse(this.cnxDia);

            BRIDATOEnrWebuser_adresse[] liaisons = tableWuAdresse.RecupererLiaisonsUtilisateur(webuser.idId);
            foreach(BRIDATOEnrWebuser_adresse liaison in liaisons)
            {
                BRIDATOMetierDossier metierDossier = new BRIDATOMetierDossier(this.cnxDia);
                // Folders that getDossier does not return are skipped by the null test below.
                BRIDATOEnrAdresse dossieru = metierDossier.getDossier(liaison.idAdr, false);

                if (dossieru != null && new BRIDATOTableWebuser_isuite(this.cnxDia).RecupererOptions(webuser, dossieru).Contains((int)BRIDATOEnumOptionWeb._OPTION_ISALARIE))
                {
                    // Exceptions from the payroll updates of this folder are caught and ignored,
                    // and the loop moves on to the next folder.
                    try
                    {
                        // on met à jour l'email des employés iPaie
                        BRIDATO.iPaie.Gestion.BRIDATOBddiPaieCnx cnxIPaie = this.cnxDia.getConnexionIPaie(dossieru);
                        if (cnxIPaie != null && cnxIPaie.isConnecte())
                        {
                            BRIDATO.iPaie.Gestion.BRIDATOTableEmploye tableEmploye = new BRIDATO.iPaie.Gestion.BRIDATOTableEmploye(cnxIPaie);
                            BRIDATO.iPaie.Gestion.BRIDATOEnrEmploye[] employes = tableEmploye.RecupererEmployes(ancienEmail);

                            if (employes != null)
                            {
                                employes = employes.Select((BRIDATO.iPaie.Gestion.BRIDATOEnrEmploye T) =>
                                {
                                    T.sEmail = nouvelEmail;
                                    return T;
                                }).ToArray();
                                tableEmploye.SauvegardeEnregistrements(employes);
                            }
                            // The iPaie connection is closed explicitly, while the payroll
                            // connection below is released by its using block.
                            cnxIPaie.Deconnect();
                        }

                        // on met a jour l'email pour le paie
                        using (BRIDATOBddMySQLCnx cnxBridatoPaie = this.cnxDia.GetConnexionPaie(dossieru))
                        {
                            if (cnxBridatoPaie != null && cnxBridatoPaie.isConnecte())
                            {
                                BRIDATO.PaieExpert.Gestion.Dossier.BRIDATOTableSalarie tableSalarie = new BRIDATO.PaieExpert.Gestion.Dossier.BRIDATOTableSalarie(cnxBridatoPaie);
                                // The selection uses a record whose only set field is sEmail. Its
                                // matches are read back from tableSalarie.enregistrements.
                                BRIDATO.PaieExpert.Gestion.Dossier.BRIDATOEnrSalarie enr = new BRIDATO.PaieExpert.Gestion.Dossier.BRIDATOEnrSalarie() { sEmail = ancienEmail };
                                tableSalarie.SQLSelectEnregistrements(new BRIDATO.PaieExpert.Gestion.Dossier.BRIDATOEnrSalarie[] { enr }, "", "");

                                if(tableSalarie.enregistrements.Length > 0)
                                {
                                    BRIDATO.PaieExpert.Gestion.Dossier.BRIDATOEnrSalarie[] salaries = tableSalarie.enregistrements;
                                    salaries = salaries.Select((BRIDATO.PaieExpert.Gestion.Dossier.BRIDATOEnrSalarie T) =>
                                    {
                                        T.sEmail = nouvelEmail;
                                        return T;
                                    }).ToArray();
                                    tableSalarie.SauvegardeEnregistrements(salaries);
                                }
                            }
                        }
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Turns the requested option numbers into the full set to store for one link, then writes
        /// only the difference with the options the link already has. Grouped options are always
        /// stored together. Options 20 and 21 require an iCompta option, and 18 and 27 require
        /// option 1; a missing requirement throws before anything is written. Removing a module's
        /// options also deletes that user's rights in that module.
        /// </summary>
        public void sauvegardeAffectationsWebUserAdresse(BRIDATOEnrWebuser_adresse liaison, List<int> options)
        {
            // The list is filled without duplicates, each case testing Contains before adding.
            List<int> affectations = new List<int>();
            // On va vérifier les dépendences entre les options et les affecter en conséquence
            if (options != null)
            {
                foreach (int affectation in options)
                {
                    switch (affectation)
                    {
                        case 20:
                        case 21:
                            // The requirement is tested against the requested list, not the
                            // expanded set, so the order of options in the list does not matter.
                            if (!options.Contains(10)
                                && !options.Contains(16)
                                && !options.Contains(11)
                                && !options.Contains(17)
                                && !options.Contains(12)
                                && !options.Contains(33))
                            {
                                throw new System.Exception("Impossible d'affecter l'option " + BRIDATO.DiaClient.Gestion.BRIDATOLicenceDia.getLibelleOptionWeb(affectation) + " si l'option Comptabilité n'est pas cochée.");
                            }
                            else if (!affectations.Contains(affectation))
                            {
                                affectations.Add(affectation);
                            }
                            break;

                        case 18:
                        case 27:
                            // Options 18 and 27 need option 1 in the same request.
                            if (!options.Contains(1))
                            {
                                throw new System.Exception("Impossible d'affecter l'option " + BRIDATO.DiaClient.Gestion.BRIDATOLicenceDia.getLibelleOptionWeb(affectation) + " si l'option " + BRIDATO.DiaClient.Gestion.BRIDATOLicenceDia.getLibelleOptionWeb(1) + " n'est pas cochée");
                            }
                            else if (!affectations.Contains(affectation))
                            {
                                affectations.Add(affectation);
                            }
                            break;

                        // options iPaie
                        case 5:
                        case 6:
                        case 7:
                            // Any one of 5, 6 or 7 pulls in all three; for example, [6] stores [5,
                            // 6, 7].
                            if (!affectations.Contains(5))
                            {
                                affectations.Add(5);
                            }
                            if (!affectations.Contains(6))
                            {
                                affectations.Add(6);
                            }
                            if (!affectations.Contains(7))
                            {
                                affectations.Add(7);
                            }
                            break;

                        // options paie
                        case 29:
                        case 31:
                        case 32:
                            // Any one of 29, 31 or 32 pulls in all three.
                            if (!affectations.Contains(29))
                            {
                                affectations.Add(29);
                            }
                            if (!affectations.Contains(31))
                            {
                                affectations.Add(31);
                            }
                            if (!affectations.Contains(32))
                            {
                                affectations.Add(32);
                            }
                            break;

                        // options iCompta
                        case 10:
                        case 11:
                        case 12:
                        case 16:
                        case 17:
                        case 24:
                        case 33:
                            // Any of the seven iCompta options pulls in the whole group. For
                            // example, [10, 20] stores 24, 10, 16, 11, 17, 12, 33 and then 20,
                            // whose requirement is met by 10.
                            if (!affectations.Contains(24))
                            {
                                affectations.Add(24);
                            }
                            if (!affectations.Contains(10))
                            {
                                affectations.Add(10);
                            }
                            if (!affectations.Contains(16))
                            {
                                affectations.Add(16);
                            }
                            if (!affectations.Contains(11))
                            {
                                affectations.Add(11);
                            }
                            if (!affectations.Contains(17))
                            {
                                affectations.Add(17);
                            }
                            if (!affectations.Contains(12))
                            {
                                affectations.Add(12);
                            }
                            if (!affectations.Contains(33))
                            {
                                affectations.Add(33);
                            }
                            break;

                        case 38:
                        case 39:
                            // Options 38 and 39 are always stored as a pair.
                            if (!affectations.Contains(39))
                            {
                                affectations.Add(39);
                            }
                            if (!affectations.Contains(38))
                            {
                                affectations.Add(38);
                            }
                            break;

                        case 28:
                        case 40:
                            // Options 28 and 40 are always stored as a pair.
                            if (!affectations.Contains(28))
                            {
                                affectations.Add(28);
                            }
                            if (!affectations.Contains(40))
                            {
                                affectations.Add(40);
                            }
                            break;

                        // Option 36 or any number from 3601 to 3622 stores 36 and the 22 numbers
                        // of that range. For example, [3605] stores 23 options.
                        case int optionDetail when optionDetail == 36 || (optionDetail >= 3601 && optionDetail <= 3622):
                            if (!affectations.Contains(36))
                            {
                                affectations.Add(36);
                            }
                            for (int sousOption = 3601; sousOption <= 3622; sousOption++)
                            {
                                if (!affectations.Contains(sousOption))
                                {
                                    affectations.Add(sousOption);
                                }
                            }
                            break;

                        default:
                            // Any other option is stored as requested.
                            if (!affectations.Contains(affectation))
                            {
                                affectations.Add(affectation);
                            }
                            break;
                    }
                }
            }

            // on va enlever les options qui ne sont pas cochées à celui déjà en bdd
            if (liaison.oWebuser_isuite.Options == null)
            {
                var tableWUser = new BRIDATOTableWebuser_isuite(this.cnx);
                liaison.oWebuser_isuite.Options = new Dictionary<int, string>(tableWUser.getOptionsWebUserAdresse(liaison.oWebuser_isuite, new BRIDATOTableAdresse(this.cnx).SelectUnEnregistrement(liaison.idAdr)));
            }
            List<int> aSupprimer = new List<int>();
            // Stored options absent from the expanded set are to be deleted.
            foreach (int option in liaison.oWebuser_isuite.Options.Keys)
            {
                if (!affectations.Contains(option))
                {
                    aSupprimer.Add(option);
                }
            }

            // on va ajouter les options qui ne sont pas dans la bdd
            List<BRIDATOEnrWebuser_affectation> aAjouter = new List<BRIDATOEnrWebuser_affectation>();
            // Expanded options not yet stored become new assignment rows for this link. For
            // example, stored {1, 2} and requested [2, 5] delete 1 and add 5, 6 and 7.
            foreach (int affectation in affectations)
            {
                if (!liaison.oWebuser_isuite.Options.ContainsKey(affectation))
                {
                    BRIDATOEnrWebuser_affectation nouvelleAffectation = new BRIDATOEnrWebuser_affectation();
                    nouvelleAffectation.idWuserAdresse = liaison.id;
                    nouvelleAffectation.iOption = affectation;

                    aAjouter.Add(nouvelleAffectation);
                }
            }

            BRIDATOTableWebuser_affectation table = new BRIDATOTableWebuser_affectation(this.cnxDia);

            if (aSupprimer.Count > 0)
            {
                aSupprimer = aSupprimer.Distinct().ToList();
                // The stale options are deleted first, then the module cleanups below run
                // according to which options were removed.
                table.SupprimerAffectations(liaison, aSupprimer.ToArray());


                // Removing option 1 also deletes the link's basket limitations, which only apply
                // with that option.
                if (aSupprimer.Contains(1))
                {
                    // on supprime le panier
                    new BRIDATOTableWebuser_paniere(this.cnx).SupprimerLimitationsUtilisateur(liaison);
                }

                if (aSupprimer.Contains(2))
                {
                    // on supprime les limitations ARBOGED
                    new BRIDATOTableWebuser_arboged(this.cnx).SupprimerLimitationsUtilisateur(liaison);
                }

                // Removing any iCompta option deletes all of the user's rights in the current
                // folder's accounting base.
                if (aSupprimer.Contains(10)
                    || aSupprimer.Contains(16)
                    || aSupprimer.Contains(11)
                    || aSupprimer.Contains(17)
                    || aSupprimer.Contains(24)
                    || aSupprimer.Contains(12)
                    || aSupprimer.Contains(33))
                {
                    // on supprime les droits iCompta
                    BRIDATOBddCnx cnxIcompta = this.cnx.getConnexionComptabilite(this.cnxDia.adresseEnCours);
                    if (cnxIcompta != null)
                    {
                        new BRIDATO.iCompta.Gestion.BRIDATOTableWuser_droit(cnxIcompta).SupprimerWuser_droits(liaison.oWebuser_isuite.idId);
                    }
                }

                // Removing any of 5, 6 or 7 deletes all of the user's rights in the current
                // folder's iPaie base.
                if (aSupprimer.Contains(5)
                    || aSupprimer.Contains(6)
                    || aSupprimer.Contains(7))
                {
                    // on supprime les droits iPaie
                    BRIDATOBddCnx cnxIpaie = this.cnxDia.getConnexionIPaie(this.cnxDia.adresseEnCours);
                    if (cnxIpaie != null)
                    {
                        new BRIDATO.iPaie.Gestion.BRIDATOTableWuser_droit(cnxIpaie).SupprimerWuser_droits(liaison.oWebuser_isuite.idId);
                    }
                }

                // Removing any of 29, 31 or 32 deletes the user's rows in the current folder's
                // payroll rights table.
                if (aSupprimer.Contains(29)
                    || aSupprimer.Contains(31)
                    || aSupprimer.Contains(32))
                {
                    BRIDATOBddCnx cnxPaie = this.cnxDia.GetConnexionPaieAdresseEnCours();
                    if (cnxPaie != null)
                    {
                        var acc = new BRIDATO.PaieExpert.Gestion.Dossier.BRIDATOTableWuser_droit(cnxPaie);
                        acc.DeleteEnregistrements(string.Format("WUSER_ID = {0}", liaison.oWebuser_isuite.idId));
                    }
                }
            }

            if (aAjouter.Count > 0)
            {
                // New assignment rows are saved last, after all deletions.
                table.SauvegarderAffectations(aAjouter.Distinct().ToArray());
            }
        }

        /// <summary>
        /// Returns the iDepot types selected with the folder flag set in the filter.
        /// </summary>
        public BRIDATOEnrType_idepot[] RecupererSecuritesPanieres()
        {
            var filtre = new BRIDATOFiltreType_idepot();
            filtre.Dossier = true;
            return new BRIDATOTableType_idepot(this.cnx).RecupererTypesiDepot(filtre);
        }

        /// <summary>
        /// Returns the user's basket rows as the basket table reads them for this id.
        /// </summary>
        public BRIDATOEnrWebuser_paniere[] RecupererSecuritesPanieres(long idWebUser)
        {
            return new BRIDATOTableWebuser_paniere(this.cnxDia).Recuperer(idWebUser);
        }

        /// <summary>
        /// Grants basket types to the user on the current folder. It returns null when the user has
        /// no link to that folder. Otherwise it returns the result of the basket table's Ajouter.
        /// </summary>
        public BRIDATOEnrWebuser_paniere[] AjouterSecuritesPanieres(long idWebUser, long[] idPanieresTypes)
        {
            BRIDATOTableWebuser_adresse tableLiaison = new BRIDATOTableWebuser_adresse(this.cnxDia);
            // A new folder record carrying only the current folder's id is enough to find the
            // link.
            BRIDATOEnrWebuser_adresse liaison = tableLiaison.RecupererLiaisonUtilisateur(new BRIDATOEnrWebuser_isuite() { idId = idWebUser }, new BRIDATOEnrAdresse() { idId = this.cnxDia.adresseEnCours.idId });

            if (liaison == null) return null;

            return new BRIDATOTableWebuser_paniere(this.cnxDia).Ajouter(liaison, idPanieresTypes);
        }

        /// <summary>
        /// Removes basket types from the user's link to the current folder. When the user has no
        /// such link, nothing happens and no error is raised.
        /// </summary>
        public void SupprimerSecuritesPanieres(long idWebUser, long[] idPanieresTypes)
        {
            BRIDATOTableWebuser_adresse tableLiaison = new BRIDATOTableWebuser_adresse(this.cnxDia);
            BRIDATOEnrWebuser_adresse liaison = tableLiaison.RecupererLiaisonUtilisateur(new BRIDATOEnrWebuser_isuite() { idId = idWebUser }, new BRIDATOEnrAdresse() { idId = this.cnxDia.adresseEnCours.idId });

            if (liaison != null)
            {
                new BRIDATOTableWebuser_paniere(this.cnxDia).Supprimer(liaison, idPanieresTypes);
            }
        }

        /// <summary>
        /// Only client connections are checked; any other connection passes. With no folder given,
        /// the current one is used. Three checks can each refuse. On the current folder, the
        /// connection must have _OPTION_IADMIN. A user connection must hold _OPTION_IADMIN on the
        /// target folder. A folder connection may only act on its own folder.
        /// </summary>
        private void VerifierAutorisationIAdmin(BRIDATOEnrAdresse dossier = null)
        {
            if (this.cnxDia.estUnClient)
            {
                if (dossier == null)
                {
                    dossier = this.cnxDia.adresseEnCours;
                }

                // l'utilisateur essaie de créer un utilisateur sur le dossier en cours alors qu'il n'est pas admin sur ce dossier
                if (dossier.idId == cnxDia.adresseEnCours.idId && !this.cnxDia.isOptionDisponible(BRIDATOEnumOptionWeb._OPTION_IADMIN))
                {
                    throw new BRIDATO.Util.BRIDATOException("Vous n'êtes pas autorisé à créer ou supprimer un utilisateur.");
                }

                // The signed-in web user's own options on the target folder must include
                // _OPTION_IADMIN.
                if (this.cnxDia.estUnUtilisateur)
                {
                    if (!new BRIDATOTableWebuser_isuite(this.cnxDia).RecupererOptions(this.cnxDia.webuserEnCours, dossier).Contains((int)BRIDATOEnumOptionWeb._OPTION_IADMIN))
                    {
                        throw new BRIDATO.Util.BRIDATOException("Vous n'êtes pas autorisé à créer ou supprimer un utilisateur.");
                    }
                }

                // For example, a folder connection on folder 5 that targets folder 8 is refused.
                if (this.cnxDia.estUnDossier && dossier.idId != this.cnxDia.adresseEnCours.idId)
                {
                    throw new BRIDATO.Util.BRIDATOException("Vous n'êtes pas autorisé à créer ou supprimer un utilisateur.");
                }
            }
        }
    }
}
