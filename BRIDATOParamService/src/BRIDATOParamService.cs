using BRIDATO.DiaClient.Metier;
using System;
using System.Collections.Generic;
using System.IO;

namespace BRIDATOParamService
{
    /// <summary>
    /// Outils communs des fenêtres de paramétrage des instances de services. La fenêtre est lancée
    /// par le gestionnaire des services avec l'action et l'instance en ligne de commande :
    /// -ACTION=Creer|Modifier|Supprimer (ou CREATION|MODIFICATION) -INSTANCE=&lt;service&gt;_&lt;suffixe&gt;.
    /// Les instances d'un service sont des dossiers &lt;service&gt;_&lt;suffixe&gt; (qui tiennent leur
    /// param.config) sous le dossier commun ProgramData\IxviNex\&lt;service&gt;.
    /// </summary>
    public static class BRIDATOParamService
    {
        /// <summary>
        /// Une seule énumération : les noms des deux orthographes désignent les mêmes valeurs.
        /// </summary>
        public enum TypeAction
        {
            Creer,
            Modifier,
            Supprimer,
            CREATION = Creer,
            MODIFICATION = Modifier
        }

        private static readonly Dictionary<string, string> _parametres = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Lit la ligne de commande "-NOM=valeur" (appelé au démarrage du programme).
        /// </summary>
        public static void Initialiser(string[] args)
        {
            _parametres.Clear();
            foreach (string item in args ?? new string[0])
            {
                string arg = item.TrimStart('-', '/');
                int i = arg.IndexOf('=');
                if (i > 0)
                    _parametres[arg.Substring(0, i)] = arg.Substring(i + 1).Trim('"').Trim();
            }
        }

        /// <summary>
        /// Action demandée ; sans action reconnue, c'est une création.
        /// </summary>
        public static TypeAction ObtenirTypeAction()
        {
            TypeAction action;
            if (_parametres.TryGetValue("ACTION", out string valeur) && Enum.TryParse(valeur, true, out action))
                return action;
            return TypeAction.Creer;
        }

        /// <summary>
        /// Nom complet de l'instance (ex. BRIDATOPaieService_Prod), vide s'il n'est pas donné.
        /// </summary>
        public static string ObtenirInstance()
        {
            return _parametres.TryGetValue("INSTANCE", out string valeur) ? valeur : string.Empty;
        }

        /// <summary>
        /// "BRIDATOVirtuelAssistCpta_2" donne "2" : ce qui suit le préfixe du service.
        /// </summary>
        public static string ObtenirSuffixeInstance(string instance)
        {
            return instance.Substring(instance.IndexOf('_') + 1);
        }

        public static string ObtenirDossierService(string nomService)
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "IxviNex", nomService);
        }

        public static bool InstanceExiste(string nomService, string suffixeInstance)
        {
            return Directory.Exists(Path.Combine(ObtenirDossierService(nomService), nomService + "_" + suffixeInstance));
        }

        /// <summary>
        /// Premier numéro d'instance libre à partir de numDebut.
        /// </summary>
        public static string ObtenirNumInstanceDispo(string nomService, int numDebut)
        {
            int num = numDebut;
            while (InstanceExiste(nomService, num.ToString()))
                num++;
            return num.ToString();
        }

        /// <summary>
        /// Compte système de la base de gestion, obtenu par une connexion du collaborateur (qui
        /// valide ainsi son code et son mot de passe).
        /// </summary>
        public static BRIDATOBddDiaClientCnx.BRIDATOCompteSystem ObtenirCompteSystem(string codeCollab, string motDePasse, string serveur, string sBase)
        {
            using (var cnx = Connecter(codeCollab, motDePasse, serveur, sBase))
                return cnx.RecupCompteSystem();
        }

        public static void TesterConnexion(string codeCollab, string motDePasse, string serveur, string sBase)
        {
            Connecter(codeCollab, motDePasse, serveur, sBase).Dispose();
        }

        private static BRIDATOBddDiaClientCnx Connecter(string codeCollab, string motDePasse, string serveur, string sBase)
        {
            var cnx = new BRIDATOBddDiaClientCnx();
            if (!cnx.Connect(codeCollab, motDePasse, serveur, sBase))
                throw new Exception("Erreur de connexion à la diabase :" + Environment.NewLine + cnx.err_DernierMsgErreur);
            return cnx;
        }
    }
}
