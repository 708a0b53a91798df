using System;
using System.Linq;
using System.Collections.Generic;
using BRIDATO.Util.Parametres;
using BRIDATO.SQL;
namespace BRIDATO.DiaClient.Gestion.Parametres
{
    /// <summary>
    /// Methode chargé de récupérer les paramètres de la base de données pour une connexion donné
    /// </summary>
    public class BRIDATOParametres
    {
        internal IACDParametres tableParametre;
        internal IACDParametres tableParametreDefaut;
        /// <summary>
        /// Connexion sous jacente
        /// </summary>
        internal IACDConnexionDia cnxDia;
        // Tableau des paramètres sur lesquels on s'est déjà positionné
        private IEnumerable<IACDEnrParametre> parametrePersonnalises;
        private IEnumerable<IACDEnrParametre> parametreDefaut;


        internal BRIDATOParametres(BRIDATOBddCnx cnx)
        {
            // On charge la table des entrée paramètres en fonction de la nature
            tableParametre = new BRIDATOTableParametre(cnx);
            tableParametreDefaut = new BRIDATOTableModele_param(cnx);
            cnxDia = (IACDConnexionDia)cnx;
        }
        /// <summary>
        /// Méthode permettant d'aller récupérer un paramètres directement dans la table parametre en blob
        /// </summary>
        /// <param name="sSection">Section du paramètres</param>
        /// <param name="sCle">Clé du paramètres</param>
        public string getParamBDD(string sSection, string sCle)
        {
            // Forcing the reload makes both caches re-read from their tables before the lookup, so
            // a value written since the last read is seen.
            return chercheParametre(sSection, sCle, forcereload: true);
        }
        /// <summary>
        /// Methode permettant de récuperer un paramètre par section et par cle
        /// </summary>
        /// <param name="sSection">Section du paramètre</param>
        /// <param name="sCle">Clef du paramètre</param>
        public string getParam(string sSection, string sCle)
        {
            return chercheParametre(sSection, sCle);
        }
        /// <summary>
        /// Paramètre par section et clé ; forcereload relit d'abord les tables comme getParamBDD.
        /// </summary>
        public string getParam(string sSection, string sCle, bool forcereload)
        {
            return chercheParametre(sSection, sCle, forcereload: forcereload);
        }

        public bool getParamBool(string sSection, string sCle, bool forcereload)
        {
            return transformeParam(getParam(sSection, sCle, forcereload));
        }

        /// <summary>
        /// Paramètre d'une société donnée par son code (puis le paramètre général).
        /// </summary>
        public string getParamSociete(string sSection, string sCle, string sCodeSociete, bool forcereload = false)
        {
            return chercheParametre(sSection, sCle, sCodeCabinet: sCodeSociete, forcereload: forcereload);
        }

        /// <summary>
        /// Méthode permettant de récupérer un paramètre memo sans qu'il y ai de hierarchie
        /// </summary>
        /// <param name="sSection">Section du paramètre</param>
        /// <param name="sCle">Entré du paramètre</param>
        public string getParamMemo(string sSection, string sCle)
        {
            // Reads the blob directly, with no cache and no company or collaborator hierarchy. It
            // only works when tableParametre is a BRIDATOTableParametre.
            // Les paramètres web portent leur mémo dans WEB_PARAMETRE (WPAR_MEMO).
            if (tableParametre is BRIDATOTableWeb_parametre tableWeb)
                return tableWeb.getParamBlob(sSection, sCle);
            return ((BRIDATOTableParametre)tableParametre).getParamBlob(sSection, sCle);
        }

        /// <summary>
        /// Paramètre memo d'un collaborateur ou d'une société (codes vides : paramètre général).
        /// </summary>
        public string getParamMemo(string sSection, string sCle, string sCodeCollab, string sCodeSociete)
        {
            return ((BRIDATOTableParametre)tableParametre).getParamBlob(sSection, sCle, sCodeCollab, sCodeSociete);
        }

        /// <summary>
        /// Paramètres de la section et de l'entrée lus en base, de ce collaborateur et de cette
        /// société quand ils sont donnés (null : tous).
        /// </summary>
        public IEnumerable<IACDEnrParametre> RecupererParametresEnBase(string sSection, string sCle, string sCodeCollab, string sCodeSociete)
        {
            return tableParametre.recupParametres().Where(T => T.sSection == sSection && T.sEntree == sCle
                && (sCodeCollab == null || T.sColCode == sCodeCollab) && (sCodeSociete == null || T.sSocCode == sCodeSociete)).ToArray();
        }

        public IACDEnrParametre RecupererParametreEnBase(string sSection, string sCle, string sCodeCollab, string sCodeSociete)
        {
            return ((BRIDATOTableParametre)tableParametre).RecupererParametre(sSection, sCle, sCodeCollab, sCodeSociete);
        }

        /// <summary>
        /// Methode permettant de dernander les différentes entrées d'une section
        /// </summary>
        /// <param name="sSection">Section croncernée dans la table des paramètres</param>
        public string[] getEntrees(string sSection)
        {
            // On va recupérer en index 0 toutes les entrées
            // On ne veut pas les doublons et le plus faible niveau
            if (parametrePersonnalises == null)
                parametrePersonnalises = tableParametre.recupParametres();
            return parametrePersonnalises.Where(T => T.sSection == sSection && string.IsNullOrEmpty(T.sSocCode) && string.IsNullOrEmpty(T.sColCode)).Select(T => T.sEntree).ToArray();
        }

        /// <summary>
        /// Méthode permettant de récuperer un paramètre selon le collaborateur connecté
        /// </summary>
        /// <param name="sSection">Section du paramètre</param>
        /// <param name="sCle">Entrée du paramètre</param>
        public string getParamCollab(string sSection, string sCle)
        {
            string sCollab = "";
            // Without a current collaborator the empty code is not null. The lookup then goes
            // through the collaborator branch and falls back to the general row.
            if (cnxDia.collabEnCours != null)
                sCollab = cnxDia.collabEnCours.sCode;
            return chercheParametre(sSection, sCle, sCodeCollab: sCollab);
        }
        /// <summary>
        /// Méthode permettant de récuperer un paramètre selon la societe de l'utilisateur connecté
        /// </summary>
        /// <param name="sSection">Section du paramètre</param>
        /// <param name="sCle">Entrée du paramètre</param>
        /// <param name="societe">Société aecherchée si colaborateur mdp client</param>
        public string getParamSociete(string sSection, string sCle, BRIDATOEnrSociete societe = null)
        {
            string scodesociete = "";
            // Si on est sur le mot de passe d'un client on utilise la société du courrier de l'adresse
            if (societe != null)
                scodesociete = societe.sCode;
            else
            {
                // When both flags are set, the client's company overrides the collaborator's. A
                // missing company gives null, which means a general lookup.
                if (cnxDia.estUnCollaborateur)
                    scodesociete = cnxDia.collabEnCours.oSociete?.sCode;
                if (cnxDia.estUnClient)
                    scodesociete = cnxDia.adresseEnCours.oSociete?.sCode;
            }
            return chercheParametre(sSection, sCle, sCodeCabinet: scodesociete);
        }

        /// <summary>
        /// Méthode permettant de récuperer un paramètre boolean par section et par cle
        /// </summary>
        /// <param name="sSection">Section du paramètre</param>
        /// <param name="sCle">Clef du paramètre</param>
        public bool getParamBool(string sSection, string sCle)
        {
            return transformeParam(chercheParametre(sSection, sCle));
        }

        /// <summary>
        /// Méthode permettant de récuperer un paramètre boolean par section et par cle pour l'utilisateur connecté
        /// </summary>
        /// <param name="sSection">Section du paramètre</param>
        /// <param name="sCle">Clef du paramètre</param>
        public bool getParamCollabBool(string sSection, string sCle)
        {
            return transformeParam(getParamCollab(sSection, sCle));
        }


        /// <summary>
        /// Méthode permettant de récuperer un paramètre boolean par section et par cle pour l'utilisateur connecté
        /// </summary>
        /// <param name="sSection">Section du paramètre</param>
        /// <param name="sCle">Clef du paramètre</param>
        public bool getParamSocieteBool(string sSection, string sCle)
        {
            return transformeParam(getParamSociete(sSection, sCle));
        }
        internal bool getParamSocieteBool(string sSection, string sCle, BRIDATOEnrSociete societe)
        {
            return transformeParam(getParamSociete(sSection, sCle, societe));
        }
        //Methode privé permettant de transforme le string en bool si le paramètre récupéré
        // est égal à oui,o,vrai,true ou 1
        // dans les autre cas on renvoit false
        private bool transformeParam(string sParam)
        {
            bool bret = false;
            // Throws if sParam is null. chercheParametre never returns null itself, but it can
            // pass through a null value stored in a row.
            sParam = sParam.ToLower().Trim();
            if (sParam == "oui" || sParam == "o" || sParam == "vrai" || sParam == "true" || sParam == "1")
                bret = true;

            return bret;
        }

        /// <summary>
        /// Methode permettant de récuperer un paramètre selon le collaborateur connecté
        /// </summary>
        /// <param name="sSection">Section du paramètre</param>
        /// <param name="sCle">Entrée du paramètre</param>
        /// <param name="sCodeCollab">Code Collaborateur du collaborateur</param>
        internal string getParamCollab(string sSection, string sCle, string sCodeCollab)
        {
            return chercheParametre(sSection, sCle, sCodeCollab: sCodeCollab);
        }

        /// <summary>
        /// Méthode permettant de récuperer un paramètre selon la societe de l'utilisateur connecté
        /// </summary>
        /// <param name="sSection">Section du paramètre</param>
        /// <param name="sCle">Entrée du paramètre</param>
        /// <param name="sCodeSociete">Code société</param>
        internal string getParamSociete(string sSection, string sCle, string sCodeSociete)
        {
            return chercheParametre(sSection, sCle, sCodeCabinet: sCodeSociete);
        }
        /// <summary>
        /// Méthode permettant de setter un paramètre pour les paramètres par défaut
        /// </summary>
        /// <param name="sSection">Section où l'on doit setter le paramètres</param>
        /// <param name="sCle">Entree du paramètres</param>
        /// <param name="sValeur">Valeur du Paramètre</param>
        public void setParam(string sSection, string sCle, string sValeur)
        {
            setParametre(sSection, sCle, null, null, sValeur);
        }

        /// <summary>
        /// Écrit un paramètre mémo commun (sans hiérarchie), lu par getParamMemo.
        /// </summary>
        public void setParamMemo(string sSection, string sCle, string sMemo)
        {
            if (tableParametre is BRIDATOTableWeb_parametre tableWeb)
            {
                tableWeb.SauvegarderParametreMemo(sSection, sCle, sMemo);
                return;
            }
            ((BRIDATOTableParametre)tableParametre).SauvegarderParametreMemo(sSection, sCle, sMemo);
        }
        /// <summary>
        /// Méthode permettant de setter un paramètre bool pour les paramètres par défaut
        /// </summary>
        /// <param name="sSection">Section où l'on doit setter le paramètres</param>
        /// <param name="sCle">Entree du paramètres</param>
        /// <param name="bValeur">boolean du Paramètre</param>
        public void setParamBool(string sSection, string sCle, bool bValeur)
        {
            // bool.ToString() writes "True" or "False". transformeParam lowercases it, so it reads
            // back as true.
            setParametre(sSection, sCle, null, null, bValeur.ToString());
        }
        /// <summary>
        /// Méthode permettant de setter un paramètre pour un collaborateur donné
        /// </summary>
        /// <param name="sSection">Section où l'on doit setter le paramètres</param>
        /// <param name="sCle">Entree du paramètres</param>
        /// <param name="sCodeCollab">Code collaborateur pour lequel on crée le paramètre</param>
        /// <param name="sValeur">Valeur du Paramètre</param>
        public void setParamCollab(string sSection, string sCle, string sCodeCollab, string sValeur)
        {
            setParametre(sSection, sCle, sCodeCollab, null, sValeur);
        }
        /// <summary>
        /// Méthode permettant de setter un paramètre pour une société donnée
        /// </summary>
        /// <param name="sSection">Section où l'on doit setter le paramètres</param>
        /// <param name="sCle">Entree du paramètres</param>
        /// <param name="sCodeSociete">Code société pour lequel on crée le paramètre</param>
        /// <param name="sValeur">Valeur du Paramètre</param>
        public void setParamSociete(string sSection, string sCle, string sCodeSociete, string sValeur)
        {
            setParametre(sSection, sCle, null, sCodeSociete, sValeur);
        }

        /// <summary>
        /// Méthode interne permettant de setter un paramètre
        /// </summary>
        /// <param name="sCodeCollab">Code Collaborateur si cree un parmaètre spécifique à un collaborateur</param>
        /// <param name="sCodeSociete">Code société si cree un parmaètre spécifique à une société</param>
        internal void setParametre(string sSection, string sCle, string sCodeCollab, string sCodeSociete, string sValeur)
        {
            this.tableParametre.setParam(sSection, sCle, sCodeCollab, sCodeSociete, sValeur);
        }


        //Fonction privé permettant de rechercher le paramètre de sysntème si on est en mode ajax
        //sinon on renvoie le string associé au paramètres recherché
        //Arguments :
        // - sSection : Section dans laquelle Chercher le paramètre
        // - sCle : Clé permettant de récuperer la variable
        // - sCodeCollab : Code Collaborateur de la personne à retourver sa variable
        // - sCodeCabinet : Code de la société dans laquelle on cherche la variable
        private string chercheParametre(string sSection, string sCle, string sCodeCollab = null, string sCodeCabinet = null, bool forcereload = false)
        {
            // Si on est en mode application serveur dans une connexion application
            if (cnxDia.Mode == BRIDATOEnumTypeConnexion.System && tableParametre is BRIDATOTableParametre)
                return ((BRIDATOTableParametre)tableParametre).getParamSystem(sSection, sCle, sCodeCollab, sCodeCabinet);

            // The caches fill lazily on the first lookup. Uses non-short-circuit | on two bools,
            // so the result is the same as ||.
            if (parametrePersonnalises == null | forcereload)
                parametrePersonnalises = tableParametre.recupParametres();
            if (parametreDefaut == null | forcereload)
                parametreDefaut = tableParametreDefaut.recupParametres();


            Func<IACDEnrParametre, bool> condition;
            IEnumerable<IACDEnrParametre> param;
            string sret = "";
            // On calcul une première fois
            condition = calculCondition(sSection, sCle, sCodeCollab, sCodeCabinet);
            // The query is deferred, so each Count() and ElementAt() below re-runs the filter over
            // the cached list.
            param = parametrePersonnalises.Where(condition);
            // Si je n'ai pas de paramètre dans la table spécifique je tente sans code
            if (param.Count() == 0)
            {
                // Si le s'agit d'un paramètre qui n'est pas soit d'un collaborateur soit d'une société
                // specifique pour ces deux entré on a déjà essayé la table paramètre
                if (sCodeCollab == null || sCodeCabinet == null)
                {
                    condition = calculCondition(sSection, sCle, null, null);
                    param = parametrePersonnalises.Where(condition);
                }
            }

            // The order is: specific row, then general row, then default table, then one forced
            // reload. A result stays "" only if all of them miss.
            if (param.Count() == 0) // On a rien en base donc on va rechercher en base
            {
                IEnumerable<IACDEnrParametre> paramdefaut = parametreDefaut.Where(T => T.sSection == sSection && T.sEntree == sCle);
                if (paramdefaut.Count() > 0)
                    sret = paramdefaut.ElementAt(0).sValeur;
                else if (!forcereload)
                {
                    // Si c'est un paramètres qui doit être en base aller checker en base
                    sret = chercheParametre(sSection, sCle, sCodeCollab, sCodeCabinet, true);
                }
            }
            else
                sret = param.ElementAt(0).sValeur;

            return sret;
        }
        //Méthode permettant de calculer la condition à passer dans le Where 
        private Func<IACDEnrParametre, bool> calculCondition(string sSection, string sCle, string sCodeCollab, string sCodeCabinet)
        {
            Func<IACDEnrParametre, bool> condition;
            // Si c'est base générale, je verifie sur la section et la clé
            if (sCodeCollab == null && sCodeCabinet == null)
                condition = T => T.sSection == sSection && T.sEntree == sCle && string.IsNullOrEmpty(T.sSocCode) && string.IsNullOrEmpty(T.sColCode);
            // Si je suis sur un cabinet , je verifie aussi que le code cabinet
            // soit == null soit égal à la base en cours
            else if (sCodeCollab == null)
                condition = T => T.sSection == sSection && T.sEntree == sCle && T.sSocCode == sCodeCabinet;
            // Sinon sur un collaborateur
            else
                condition = T => T.sSection == sSection && T.sEntree == sCle && T.sColCode == sCodeCollab;

            return condition;
        }



        /// <summary>
        /// A plain property holder implementing IACDEnrParametre.
        /// </summary>
        internal class BRIDATONewParam : IACDEnrParametre
        {
            public string sSection { get; set; }
            public string sEntree { get; set; }
            public string sValeur { get; set; }
            public string sSocCode { get; set; }
            public string sColCode { get; set; }
        }
    }
}
