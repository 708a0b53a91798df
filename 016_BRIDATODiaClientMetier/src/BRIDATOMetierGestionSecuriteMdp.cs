/*
 * Checks a password against rules read from an encrypted JSON parameter for a given access type,
 * and at login also enforces password expiry and flags when a second factor is needed. The rules
 * are loaded into the shared ReglesMdp field first, and the private checks all read from that
 * field. Each check may fill one result slot on a BRIDATOObjetSecuriteGestionMdp. IsMdpSecurise
 * turns those results into a single yes or no and sets error and change flags on the connection.
 * ControlerSecuriteMdp returns the results object without touching the connection flags.
 */
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Metier.Objet;
using BRIDATO.SQL;
using BRIDATO.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace BRIDATO.DiaClient.Metier
{
    public class BRIDATOMetierGestionSecuriteMdp : BRIDATOMetierDia
    {
        /// <summary>
        /// The parameter section, and one entry name per access type, under which the encrypted
        /// rule set is stored.
        /// </summary>
        private const string SECTION = "SECU_MOTPASSE";
        private const string ENTREE_COLLAB = "GESTION_ACCES";
        private const string ENTREE_COLLAB_ADMIN = "GESTION_ACCES_ADMIN";
        private const string ENTREE_IIXVINEX = "GESTION_ACCES_ISUITE";
        private const string ENTREE_COLLAB_API = "GESTION_ACCES_API";

        /// <summary>
        /// Overwritten by every call to IsMdpSecurise or ControlerSecuriteMdp; the private checks
        /// read it, so it must be set before any of them runs.
        /// </summary>
        public BRIDATOModeleSecuriteGestionMdp ReglesMdp = null;

        public BRIDATOMetierGestionSecuriteMdp(BRIDATOBddDiaClientCnx cnx) : base(cnx) { }
        public BRIDATOModeleSecuriteGestionMdp RecupererModeleGestionSecuriteMdp(BRIDATOEnumTypeSecuriteMdp typeSecurite) {
  
            var entree = string.Empty;
            // An enum value not handled by this switch leaves entree empty, so the lookup uses an
            // empty entry name.
            switch (typeSecurite)
            {
                case BRIDATOEnumTypeSecuriteMdp._COLLAB:
                    entree = ENTREE_COLLAB;
                    break;
                case BRIDATOEnumTypeSecuriteMdp._COLLAB_ADMIN:
                    entree = ENTREE_COLLAB_ADMIN;
                break;
                case BRIDATOEnumTypeSecuriteMdp._IIXVINEX:
                    entree = ENTREE_IIXVINEX;
                    break;
                case BRIDATOEnumTypeSecuriteMdp.GESTION_ACCES_API:
                    entree = ENTREE_COLLAB_API;
                    break;
            }
            var value = cnxDia.parametres.getParamMemo(SECTION, entree, "", "");
            // When a rule set is stored, it is decrypted and parsed as JSON into the model, which
            // is also cached in ReglesMdp. Otherwise a default model is returned and ReglesMdp is
            // left unchanged here.
            if (!string.IsNullOrEmpty(value))
            {
                value = BRIDATOCryptographie.BRIDATODecrypte(value, true);
                var jsonRegles = JsonConvert.DeserializeObject<JObject>(value);
                ReglesMdp = new BRIDATOModeleSecuriteGestionMdp(jsonRegles);
                return ReglesMdp;
            }

            return new BRIDATOModeleSecuriteGestionMdp();
        }

        /// <summary>
        /// Controler la sécurité du mot de passe
        /// </summary>
        /// <param name="mdp">Mot de passe à contrôler</param>
        /// <param name="connexion">Contrôle effectué à la connexion (dont la limitation de jours depuis le dernier changement mdp)</param>
        public bool IsMdpSecurise(BRIDATOEnumTypeSecuriteMdp typeSecurite, string mdp, bool connexion = false)
        {
            // Every check that follows in this call reads these rules.
            ReglesMdp = RecupererModeleGestionSecuriteMdp(typeSecurite);
            var objSecuriteMdp = new BRIDATOObjetSecuriteGestionMdp();
            if (ReglesMdp.bACTIVE_DIA)
            {
                // For the _IIXVINEX type, an empty password at login does not get checked;
                // ControlerMdpVide throws instead.
                if(connexion)
                {
                    ControlerMdpVide();
                }
                ControlerSecuriteMdpObligatoire(objSecuriteMdp, mdp);
                ControlerSecuriteChaineMdp(objSecuriteMdp, mdp);
                // The history check runs only when the password is being changed, and the expiry
                // check runs only at login.
                if (!connexion)
                {
                    ControlerSecuriteHistoriqueMdp(objSecuriteMdp, mdp);
                }
                if (connexion)
                {
                    // An expired password returns false at once, so the rule loop and the second
                    // factor check below are skipped.
                    if (!ControlerSecuriteDelaiMdp(objSecuriteMdp))
                    {
                        return false;
                    }
                }
            }
            else if (typeSecurite == BRIDATOEnumTypeSecuriteMdp._IIXVINEX || typeSecurite == BRIDATOEnumTypeSecuriteMdp.GESTION_ACCES_API)
            {
                if (connexion)
                {
                    ControlerMdpVide();
                }
                ControlerSecuriteMdpObligatoire(objSecuriteMdp, mdp);
            }

            // Renvoie faux si les règles ne sont pas respectées
            foreach (var prop in objSecuriteMdp.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                var valeur = prop.GetValue(objSecuriteMdp);
                if (prop.FieldType == typeof(BRIDATOObjetSecuriteMdp) && valeur != null && !((BRIDATOObjetSecuriteMdp)valeur).Valeur)
                {
                    cnxDia.err_DernierMsgErreur = $"Un mot de passe sécurisé est requis";
                    cnxDia.ChangementMotDePasse = true;
                    return false;
                }
            }
            if (connexion)
            {
                // A missing or stale second factor does not make this method return false. It only
                // sets cnxDia.SecondFacteur, so the caller can ask for the code.
                if (cnxDia.ControlerSecuriteSecondFacteur && !ControlerValiditeSecondFacteur())
                {
                    cnxDia.SecondFacteur = true;
                }                
            }

            return true;

            // Local function that captures typeSecurite and mdp from the enclosing call.
            void ControlerMdpVide()
            {
                if (typeSecurite == BRIDATOEnumTypeSecuriteMdp._IIXVINEX && string.IsNullOrEmpty(mdp))
                {
                    // Takes the identifier from the current session: the collaborator code, the
                    // web user email, or the dossier address code, checked in that order.
                    var sIdentifiant = string.Empty;

                    if(cnxDia.estUnCollaborateur)
                    {
                        sIdentifiant = cnxDia.collabEnCours.sCode;
                    }
                    else
                    if (cnxDia.estUnUtilisateur)
                    {
                        sIdentifiant = cnxDia.webuserEnCours.sEmail;
                    }
                    else
                    if (cnxDia.estUnDossier)
                    {
                        sIdentifiant = cnxDia.adresseEnCours.sCode;
                    }

                    // The session identity is cleared before the reset request and the exception,
                    // so the login cannot go ahead.
                    cnxDia.collabEnCours = null;
                    cnxDia.webuserEnCours = null;
                    cnxDia.adresseEnCours = null;

                    // Demande la réinitialisation du mot de passe
                    new BRIDATOMetieriIxviNex(cnxDia).DemanderChangementMotDePasse(sIdentifiant);

                    // The message is the same whether or not an account exists for the identifier.
                    throw new BRIDATOException($"Si l'identifiant {sIdentifiant} est associé à un compte, vous allez recevoir un lien pour réinitialiser votre mot de passe.");
                }
            }
        }
        /// <summary>
        /// Controler la sécurité du mot de passe
        /// </summary>
        /// <param name="mdp">Mot de passe à contrôler</param>
        public BRIDATOObjetSecuriteGestionMdp ControlerSecuriteMdp(BRIDATOEnumTypeSecuriteMdp typeSecurite, string mdp)
        {
            ReglesMdp = RecupererModeleGestionSecuriteMdp(typeSecurite);
            var objSecuriteMdp = new BRIDATOObjetSecuriteGestionMdp();
            // Unlike IsMdpSecurise, this path runs no expiry or second factor check and sets no
            // connection flags. It always includes the history check when the rules are active.
            if (ReglesMdp != null)
            {
                if (ReglesMdp.bACTIVE_DIA)
                {
                    ControlerSecuriteMdpObligatoire(objSecuriteMdp, mdp);
                    ControlerSecuriteChaineMdp(objSecuriteMdp, mdp);
                    ControlerSecuriteHistoriqueMdp(objSecuriteMdp, mdp);
                }
                else if (typeSecurite == BRIDATOEnumTypeSecuriteMdp._IIXVINEX || typeSecurite == BRIDATOEnumTypeSecuriteMdp.GESTION_ACCES_API)
                {
                    ControlerSecuriteMdpObligatoire(objSecuriteMdp, mdp);
                }
            }
            return objSecuriteMdp;
        }

        private void ControlerSecuriteMdpObligatoire(BRIDATOObjetSecuriteGestionMdp SecuriteMdp, string mdp)
        {
            if (ReglesMdp.bOBLIGATOIRE)
            {
                // The result object is created whether the check passes or fails, so the caller
                // sees each enabled rule with its message.
                var result = !string.IsNullOrEmpty(mdp);
                var resultMessage = "Mot de passe obligatoire";
                SecuriteMdp.Obligatoire = new BRIDATOObjetSecuriteMdp(resultMessage, result);
            }
        }

        private void ControlerSecuriteChaineMdp(BRIDATOObjetSecuriteGestionMdp SecuriteMdp, string mdp)
        {
            bool result;
            string resultMessage;
            if (ReglesMdp.bLONGUEUR_MIN)
            {
                // A null or empty password fails every enabled rule. For example, with
                // iLONGUEUR_MIN at 8, "abc12" has length 5, so the result is false with the
                // message "Minimum 8 caractères".
                result = !string.IsNullOrEmpty(mdp) && !(mdp.Length < ReglesMdp.iLONGUEUR_MIN);
                resultMessage = $"Minimum {ReglesMdp.iLONGUEUR_MIN} caractères";
                SecuriteMdp.LongueurMinimale = new BRIDATOObjetSecuriteMdp(resultMessage, result);
            }
            if (ReglesMdp.bCARACT_ALPHA)
            {
                result = !string.IsNullOrEmpty(mdp) && Regex.IsMatch(mdp, @"[a-zA-Z]+");
                resultMessage = $"Caractères alphabétiques";
                SecuriteMdp.CaractAlphabetiques = new BRIDATOObjetSecuriteMdp(resultMessage, result);
            }
            if (ReglesMdp.bCHIFFRE)
            {
                result = !string.IsNullOrEmpty(mdp) && Regex.IsMatch(mdp, @"[0-9]+");
                resultMessage = $"Chiffres";
                SecuriteMdp.CaractNumeriques = new BRIDATOObjetSecuriteMdp(resultMessage, result);
            }
            if (ReglesMdp.bCARACT_SPE)
            {
                // Matches any character that is not a letter, digit or underscore, and also the
                // underscore.
                result = !string.IsNullOrEmpty(mdp) && Regex.IsMatch(mdp, @"[\W|_]+");
                resultMessage = $"Caractères spéciaux";
                SecuriteMdp.CaractSpeciaux = new BRIDATOObjetSecuriteMdp(resultMessage, result);
            }
        }

        private void ControlerSecuriteHistoriqueMdp(BRIDATOObjetSecuriteGestionMdp SecuriteMdp, string mdp)
        {
            if (ReglesMdp.bMOT_IDENTIQUE)
            {
                // The history is loaded at most once per results object and is kept on it in
                // _historique.
                if (SecuriteMdp._historique == null)
                {
                    SecuriteMdp._historique = RecupererHistoriqueMdp(ReglesMdp.iNB_HISTORIQUE);
                }
                // The password is compared against each stored hash with ComparerHash. The
                // Historique slot is set, as failed, only when a match is found.
                if (!string.IsNullOrEmpty(mdp) && SecuriteMdp._historique != null && SecuriteMdp._historique.Where(T => BRIDATOCryptographie.ComparerHash(T.Item2, mdp)).Any())
                {
                    var result = false;
                    var resultMessage = $"Ce mot de passe a déjà été utilisé";
                    SecuriteMdp.Historique = new BRIDATOObjetSecuriteMdp(resultMessage, result);
                }
            }
        }
        private bool ControlerSecuriteDelaiMdp(BRIDATOObjetSecuriteGestionMdp SecuriteMdp)
        {
            if (ReglesMdp.bDELAI)
            {
                if (SecuriteMdp._historique == null)
                {
                    SecuriteMdp._historique = RecupererHistoriqueMdp(ReglesMdp.iNB_HISTORIQUE);
                }
                if (SecuriteMdp._historique != null)
                {
                    // The history is sorted by HMP_DATE descending, so the first entry is the
                    // latest change. For example, with iNB_JOUR_DELAI at 90, a change made 91 days
                    // ago gives 91 >= 90, and the password is expired.
                    if ((DateTime.Now - SecuriteMdp._historique.FirstOrDefault().Item1).TotalDays >= ReglesMdp.iNB_JOUR_DELAI)
                    {
                        cnxDia.ChangementMotDePasse = true;
                        cnxDia.err_DernierMsgErreur = "Votre mot de passe a expiré";
                        return false;
                    }
                }
            }
            return true;
        }

        private bool ControlerValiditeSecondFacteur()
        {

            // When the 2FA rule is off, the second factor always counts as valid.
            if(ReglesMdp.bCONNEXION_2FA)
            {
                BRIDATOFiltreWeb_connexion_2fa objFiltre = new BRIDATOFiltreWeb_connexion_2fa();
                if (cnxDia.estUnCollaborateur)
                {
                    objFiltre.CodeCollaborateur = cnxDia.collabEnCours.sCode;
                }
                else if (cnxDia.estUnUtilisateur)
                {
                    objFiltre.IdUtilisateur = cnxDia.webuserEnCours.idId;
                }
                else if (cnxDia.estUnDossier)
                {
                    objFiltre.IdAdresse = cnxDia.adresseEnCours.idId;
                }
                var lstEnr = new BRIDATOTableWeb_connexion_2fa(cnxDia).RecupererConnexion2fa(objFiltre);
                // Only records from the current IP count, and the newest one by timestamp is used.
                BRIDATOEnrWeb_connexion_2fa enr = lstEnr.Where(C => C.sIp == cnxDia.IP).OrderByDescending(T => T.timestpTimestp).FirstOrDefault();

                if (enr == null)
                {
                    return false;
                }

                // Valid while its age in days is below iINTERVALLE_2FA. For example, with an
                // interval of 30, a check done 29.5 days ago is still valid.
                return (DateTime.Now - enr.timestpTimestp).TotalDays < ReglesMdp.iINTERVALLE_2FA;

            }

            return true;
        }


        private List<Tuple<DateTime, string>> RecupererHistoriqueMdp(long nombreChangements)
        {
            var enr = new BRIDATOEnrHisto_mp();

            // The session kind sets the record type and key. The order here is collaborator, then
            // dossier, then user, which differs from the order used in ControlerMdpVide.
            if(cnxDia.estUnCollaborateur)
            {
                if(cnxDia.collabEnCours.iModecnxweb == (int)BRIDATOEnumCollabModeCnxWeb._MDP_WEB)
                {
                    enr.iType = (int)BRIDATOEnumTypeConnexionHistoMdp.Collaborateur_Web;
                }
                else
                {
                    enr.iType = (int)BRIDATOEnumTypeConnexionHistoMdp.Collaborateur;
                }
                enr.sColCode = cnxDia.collabEnCours.sCode; 
            }
            else
            if (cnxDia.estUnDossier)
            {
                enr.iType = (int)BRIDATOEnumTypeConnexionHistoMdp.Client;
                enr.idAdrId = cnxDia.adresseEnCours.idId;
            }
            else
            if (cnxDia.estUnUtilisateur)
            {
                enr.iType = (int)BRIDATOEnumTypeConnexionHistoMdp.Utilisateur;
                enr.idWuserId = cnxDia.webuserEnCours.idId;
            }
            else
            {
                // With no identified session there is no history, and callers treat null as no
                // history.
                return null;
            }
            var table = new BRIDATOTableHisto_mp(cnxDia);
            // The filter record is used as a template for the query. Results are newest first and
            // limited to nombreChangements rows.
            table.SQLSelectEnregistrements(new[] { enr }, "HMP_DATE DESC", $"LIMIT {nombreChangements}");
            if (table.enregistrements != null && table.enregistrements.Count() > 0)
            {
                return table.enregistrements.Select(T => new Tuple<DateTime, string>(T.timestpDate, T.sHash)).ToList();
            }
            // An empty result also returns null rather than an empty list, which is why callers
            // check for null before calling FirstOrDefault.
            return null;
        }

    }
}
