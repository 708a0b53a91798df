using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Metier;
using BRIDATO.Log;
using System;
using System.Linq;

namespace ProxyWdl
{
    public class ProxyMail : ProxyBase
    {
        /// <summary>
        /// Only EnvoieMail uses this private enum; the three public EnvoieMail* methods each pick
        /// one value.
        /// </summary>
        private enum BRIDATOEnumMailTypeDestinataire { _ADRESSE, _WEBUSER, _COLLAB }

        private BRIDATOMetierEmail metierEmail;

        /// <summary>
        /// These two fields are never cleared at the start of a call, so they may still hold the
        /// text of an earlier failure after a success.
        /// </summary>
        public string errmsg = "";
        public string errmsgComplet = "";

        /// <param name="psUser">Nom d'utilisateur de la BDD BRIDATO</param>
        /// <param name="psPass">Mot de passe de cet utilisateur (BDD BRIDATO)</param>
        /// <param name="psServeur">Serveur MySQL</param>
        public ProxyMail(string psUser, string psPass, string psServeur, string psBase)
        {
            // If Connect fails, metierEmail stays null; every method checks cnx.isConnecte() first
            // so that it is never used in that state.
            if (this.Connect(psUser, psPass, psServeur, psBase, false))
            {
                this.metierEmail = new BRIDATOMetierEmail(cnx);
            }
        }

        /// <summary>
        /// Récupère la liste des modèles d'e-mail prédéfinis sur le serveur de modèles d'e-mail iSuite
        /// </summary>
        /// <returns>Tableau de BRIDATOModeleEmailModele</returns>
        public BRIDATOModeleEmailModele[] recupereModelesEmailWeb()
        {
            try
            {
                if (!cnx.isConnecte())
                {
                    errmsg = "Une connexion est obligatoire.";
                    return null;
                }

                // ToArray turns the list into an array for the client; null is returned only when
                // there is no connection or an exception.
                return metierEmail.RecupererModelesEmailsWeb().ToArray();
            }
            catch (Exception ex)
            {
                errmsg = "Erreur lors de la récuperation des modèles de mail iSuite";
                errmsgComplet = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Sauvegarde le contenu d'un modèle de mail
        /// </summary>
        /// <param name="modele">Modèle à enregistrer</param>
        /// <returns>Retourne vrai si le modèle a été enregistré, faux sinon, et le message d'erreur est mis dans errmsg et le message d'erreur détaillé dans errmsgcomplet</returns>
        public bool sauvegardeModeleEmail(BRIDATOModeleEmailModele modele)
        {
            try
            {
                if (!cnx.isConnecte())
                {
                    errmsg = "Une connexion est obligatoire.";
                    return false;
                }

                var modeleMail = metierEmail.SauvegarderModeleEmail(modele);
                if (modeleMail == null)
                {
                    errmsg = "Enregistrement du modele impossible";
                    return false;
                }

                // A saved template must come back with a positive idId; a non-null result with
                // idId <= 0 returns false without setting errmsg.
                if (modeleMail.idId > 0)
                    return true;

                return false;
            }
            catch (Exception ex)
            {
                errmsg = "Erreur lors de l'enregistrement du modèle de mail";
                errmsgComplet = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Récupère le modele de mail par défaut pour un type de modèle
        /// </summary>
        /// <param name="modele">Modele pour lequel on recupère le type de modèle</param>
        /// <returns>Modèle de mail par défaut</returns>
        public BRIDATOModeleEmailModele recupereModeleEmailDefaut(BRIDATOModeleEmailModele modele)
        {
            try
            {
                if (!cnx.isConnecte())
                {
                    errmsg = "Une connexion est obligatoire.";
                    return null;
                }

                // iType is cast straight to BRIDATOEnumModeleEmail; an integer with no matching member
                // still goes through the cast unchecked.
                return metierEmail.RecupererModeleEmailDefaut((BRIDATOEnumModeleEmail)modele.iType);
            }
            catch (Exception ex)
            {
                // The message mentions saving even though this is a read; it is the text shown to
                // the user.
                errmsg = "Erreur lors de l'enregistrement du modèle de mail";
                errmsgComplet = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Réinitilise le modèle de mail avec la valeur par défaut
        /// </summary>
        /// <param name="modele">Modèle à ré-initialiser</param>
        /// <returns>Retourne le modele intialisé</returns>
        public BRIDATOModeleEmailModele reinitialiseModeleEmail(BRIDATOModeleEmailModele modele)
        {
            try
            {
                if (!cnx.isConnecte())
                {
                    errmsg = "Une connexion est obligatoire.";
                    return null;
                }

                // This only passes the template type; the incoming model is used for nothing but
                // its iType.
                return metierEmail.ReinitialiserModeleEmail((BRIDATOEnumModeleEmail)modele.iType);
            }
            catch (Exception ex)
            {
                errmsg = "Erreur lors de l'enregistrement du modèle de mail";
                errmsgComplet = ex.Message;
                return null;
            }
        }

        public bool EnvoieMailADossier(int typeModele)
        {
            return EnvoieMail(typeModele, BRIDATOEnumMailTypeDestinataire._ADRESSE);
        }

        public bool EnvoieMailAWebUser(int typeModele, string webusercode)
        {
            return EnvoieMail(typeModele, BRIDATOEnumMailTypeDestinataire._WEBUSER, webusercode);
        }

        public bool EnvoieMailACollab(int typeModele, string colcode)
        {
            return EnvoieMail(typeModele, BRIDATOEnumMailTypeDestinataire._COLLAB, colcode);
        }

        /// <summary>
        /// Va envoyer le mail à un adresse, le mail est préalablement préparer en fonction de ce que l'on récupère (adresse, collab, web user)
        /// </summary>
        /// <param name="typeModele">Le type de modèle à envoyer</param>
        /// <param name="typeDestinataire">Le type de destinataire</param>
        /// <param name="userCode">Le code Collaborateur ou utilisateur web ou collaborateur (pour le type _ADRESSE, ce paramètre n'est pas pris en compte</param>
        private bool EnvoieMail(int typeModele, BRIDATOEnumMailTypeDestinataire typeDestinataire, string userCode = null)
        {
            try
            {
                if (!cnx.isConnecte())
                {
                    errmsg = "Une connexion est obligatoire.";
                    return false;
                }

                // Every recipient type needs a current address, even a web user or a collaborator,
                // so this check comes before the switch.
                if (this.cnx.adresseEnCours == null)
                {
                    errmsg = "Aucune adresse en cours";
                    return false;
                }

                // The loaded template is never used directly here; metierEmail is expected to keep
                // it as state for the merge and send calls below.
                var modele = metierEmail.RecupererModeleEmail((BRIDATOEnumModeleEmail)typeModele);

                // Donéne destinataire
                switch (typeDestinataire)
                {
                    case BRIDATOEnumMailTypeDestinataire._WEBUSER:

                        var webUserManager = new BRIDATOMetierIAdmin(cnx);
                        var webUser = webUserManager.RecupererUtilisateur(userCode);
                        if (webUser == null)
                        {
                            errmsg = "L'utilisateur web \"" + userCode + "\" n'existe pas, il n'est pas possible de lui envoyer un email.";
                            return false;
                        }
                        // Merging must come before sending, so that the fields of the chosen
                        // recipient are filled into the template that goes out.
                        metierEmail.FusionnerEmail(webUser);
                        // There is exactly one recipient; an empty sEmail is not checked here and
                        // is passed on as it is.
                        metierEmail.PreparerEtEnvoyerEmail(new string[] { webUser.sEmail });
                        break;

                    case BRIDATOEnumMailTypeDestinataire._ADRESSE:

                        metierEmail.FusionnerEmail(this.cnx.adresseEnCours);
                        metierEmail.PreparerEtEnvoyerEmail(new string[] { this.cnx.adresseEnCours.sEmail });
                        break;

                    case BRIDATOEnumMailTypeDestinataire._COLLAB:

                        var colManager = new BRIDATOMetierCollab(this.cnx);
                        var collab = colManager.getCollab(userCode);
                        if (collab == null)
                        {
                            errmsg = "Le collaborateur \"" + userCode + "\" n'existe pas, il n'est pas possible de lui envoyer un email.";
                            return false;
                        }
                        metierEmail.FusionnerEmail(collab);
                        metierEmail.PreparerEtEnvoyerEmail(new string[] { collab.sEmail });
                        break;

                    // The private enum has only three values, so this branch cannot be reached
                    // from the public methods.
                    default:
                        errmsg = "Le type de destinataire est inconnu.";
                        return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                errmsg = "Erreur lors de l'envoi de mail";
                errmsgComplet = ex.Message;
                return false;
            }
        }
    }
}
