using System;
using System.Linq;
using BRIDATO.DiaClient.Metier;
using BRIDATO.DiaClient.Gestion;
using BRIDATO.Log;
using BRIDATO.SQL;


/// <summary>
/// Cette classe permet de communiquer directement avec le module iSuite Meg
/// </summary>
namespace ProxyWdl
{
    public class ProxyMeg : ProxyBase
    {
        private BRIDATOMetierMeg metierMeg = null;

        /// <summary>
        /// méthode pour remonté vers wlanguage les messages d'errors
        /// remplace le errLog
        /// </summary>
        /// <param name="metier"></param>
        /// <param name="classe"></param>
        /// <param name="message"></param>
        private void ecritLog(BRIDATOEnumLogMetier metier, BRIDATOEnumLogClasse classe, string message)
        {
            // Only Meg VERDICT messages are kept; lines are appended, so several log messages in
            // one call pile up in errmsg.
            if (metier == BRIDATOEnumLogMetier.Meg && !string.IsNullOrEmpty(message) && classe == BRIDATOEnumLogClasse.VERDICT)
            {
                errmsg += message + "\r\n";
            }
        }

        /// <summary>
        /// Construteur
        /// </summary>
        /// <param name="psUser">Nom d'utilisateur de la BDD BRIDATO</param>
        /// <param name="psPass">Mot de passe de cet utilisateur (BDD BRIDATO)</param>
        /// <param name="psServeur">Serveur MySQL</param>
        public ProxyMeg(string psUser, string psPass, string psServeur, string psBase)
        {
            // The Connect result is not checked; each method tests cnx.isConnecte() before doing
            // any work.
            Connect(psUser, psPass, psServeur, psBase, true);
            // The handler is added to a static event and removed again in Quit, so the log callback
            // keeps this instance alive until then.
            BRIDATOLog.callbackLog += ecritLog;
        }

        public string errmsg = "";

        public bool isEntrepriseExiste()
        {
            errmsg = "";
            try
            {
                // Later checks overwrite errmsg, so when several checks fail only the last message
                // is reported.
                if (!cnx.isConnecte()) errmsg = "aucune connexion";
                if (cnx.adresseEnCours == null) errmsg = "aucune adresse en cours";
                if (!string.IsNullOrEmpty(errmsg)) return false;
                if (metierMeg == null) metierMeg = new BRIDATOMetierMeg(cnx);
                // This test follows a constructor call, which never yields null, so the line never
                // returns here.
                if (metierMeg == null) return false;
                return metierMeg.isEntrepriseExiste();
            }
            catch (Exception x)
            {
                // Putting the exception text first keeps any log lines already collected in errmsg
                // after it.
                errmsg = x.Message + errmsg;
                return false;
            }
        }

        /// <summary>
        /// Permet de savoir si les infos de connexion pour le web service sont correctement saisies
        /// </summary>
        public bool isWebServiceMegAccessible()
        {
            errmsg = "";
            try
            {
                // Without a connection the code still goes on to the configuration check, which
                // can replace this message or lead to an exception.
                if (!cnx.isConnecte()) errmsg = "aucune connexion";
                if (!BRIDATOMetierMeg.isMegConfigure(cnx))
                {
                    errmsg = "Les webservice de meg ne sont pas accessible avec cette configuration. Verifier les valeurs meg du cabinet d'appartenance du collaborateur connecté.";
                    return false;
                }
                if (metierMeg == null) metierMeg = new BRIDATOMetierMeg(cnx);
                if (metierMeg == null) return false;
                // Passing false asks authentificationApi for a plain credentials check; whether
                // the session is stored depends on BRIDATOMetierMeg.
                return metierMeg.authentificationApi(false);
            }
            catch (Exception x)
            {
                errmsg = x.Message + errmsg;
                return false;
            }
        }

        /// <param name="email">email de l'utilisateur</param>
        /// <returns>S'il y a une erreur résultat vide et le message d'erreur est dans errmsg</returns>
        public string getUrlSso(string email)
        {
            errmsg = "";
            try
            {
                if (!cnx.isConnecte()) errmsg = "aucune connexion";
                // This reads cnx.collabEnCours.sEmail even though the email parameter is what gets
                // used; a null collabEnCours throws and ends up in the catch.
                if (string.IsNullOrEmpty(cnx.collabEnCours.sEmail)) errmsg = "l'adresse mail du collaborateur " + cnx.collabEnCours.sEmail + " est obligatoire.";
                if (!string.IsNullOrEmpty(errmsg)) return "";
                if (metierMeg == null) metierMeg = new BRIDATOMetierMeg(cnx);
                if (metierMeg == null) return "";
                return metierMeg.getUrlSso(email);
            }
            catch (Exception x)
            {
                errmsg = x.Message;
                return "";
            }

        }




        /// <summary>
        /// creation ou modification de l'entreprise dans MEG
        /// il est conseillé de faire un isEntrepriseExiste() avant d'appeler cette fonction
        /// </summary>
        /// <returns>true si ok, false sinon et le message d'erreur est dans errmsg</returns>
        public bool creeModifEntreprise()
        {
            errmsg = "";
            try
            {
                if (!cnx.isConnecte()) errmsg = "aucune connexion";
                if (cnx.adresseEnCours == null) errmsg = "aucune adresse en cours";
                if (!string.IsNullOrEmpty(errmsg)) return false;
                if (metierMeg == null) metierMeg = new BRIDATOMetierMeg(cnx);
                if (metierMeg == null) return false;
                // A positive return value from creeModifEntreprise is taken as success.
                return metierMeg.creeModifEntreprise(true) > 0;
            }
            catch (Exception x)
            {
                errmsg = x.Message + "\r\n" + errmsg;
                return false;
            }

        }

        /// <summary>
        /// Permet de supprimer toutes les informations concernant MEG enregistrées dans l'adresse
        /// </summary>
        /// <returns>true si ok, false sinon et le message d'erreur est dans errmsg</returns>
        public bool supprimeLienMeg()
        {
            errmsg = "";
            try
            {
                if (!cnx.isConnecte()) errmsg = "aucune connexion";
                if (cnx.adresseEnCours == null) errmsg = "aucune adresse en cours";
                if (!string.IsNullOrEmpty(errmsg)) return false;
                if (metierMeg == null) metierMeg = new BRIDATOMetierMeg(cnx);
                if (metierMeg == null) return false;
                // The link is removed for the id of the current address.
                return metierMeg.supprimeLienMeg(cnx.adresseEnCours.idId);
            }
            catch (Exception x)
            {
                errmsg = x.Message + "\r\n" + errmsg;
                return false;
            }
        }

        /// <summary>
        /// renvoi la liste des sites disponibles dans MEG pour l'entreprise
        /// </summary>
        /// <returns>retourne null si probleme de connexion ou de parametrage, dans ce cas le message d'erreur est dans errmsg</returns>
        public InfoSites[] recupereSites()
        {
            errmsg = "";
            try
            {
                if (!cnx.isConnecte()) errmsg = "aucune connexion";
                if (cnx.adresseEnCours == null) errmsg = "aucune adresse en cours";
                if (!string.IsNullOrEmpty(errmsg)) return null;
                if (metierMeg == null) metierMeg = new BRIDATOMetierMeg(cnx);
                if (metierMeg == null) return null;
                return metierMeg.getSites().Select(T => new InfoSites(T)).ToArray();
            }
            catch (Exception x)
            {
                // This method alone writes errDernierMessageErreur instead of errmsg, so the
                // client must read that field for this error.
                errDernierMessageErreur = x.Message;
                return null;
            }
        }

        public override void Quit()
        {
            BRIDATOLog.callbackLog -= ecritLog;
            if (cnx != null)
                cnx.Deconnect();
        }

        /// <summary>
        /// Structure pour la récupération des sites venant de MEG
        /// </summary>
        public class InfoSites
        {
            /// <summary>
            /// The setters are private, so the values come only from the constructor; a null source
            /// leaves id at 0 and the strings null.
            /// </summary>
            public int id { get; private set; }
            public string nom { get; private set; }
            public string siret { get; private set; }

            public InfoSites(BRIDATOMetierMeg.WSSite oSource)
            {
                if (oSource != null)
                {
                    id = oSource.id;
                    // Missing names and SIRET numbers become empty strings, so the client never
                    // receives null for these fields when a source is given.
                    nom = oSource.nom ?? "";
                    siret = oSource.siret ?? "";
                }
            }
        }
    }
}
