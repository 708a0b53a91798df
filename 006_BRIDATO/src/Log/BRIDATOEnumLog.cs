using System;

namespace BRIDATO.Log
{
    /// <summary>
    /// Type des classes qui loggent
    /// </summary>
    public enum BRIDATOEnumLogClasse
    {
        /// <summary>
        /// Classe non spécifiée
        /// </summary>
        General = 0,
        /// <summary>
        /// Logs qui sont liés à la Connexion
        /// Ex : ADO ou ADO.NET Connexion réußite ou échec, connexion remplacée,
        ///      Authentification réussite ou éhec, demande supplémentaire de login/password.
        /// </summary>
        Connexion = 1,
        /// <summary>
        /// Logs qui sont liés aux Requêtes, toutes les requêtes de Lecture et Ecriture donc même les Insert
        /// Ex : TOUS ADO ou ADO.NET Requete,  so.*
        /// </summary>
        Requete = 2,
        /// <summary>
        /// Logs qui sont liés aux Requêtes de Lecture
        /// Ex : SELECT ADO ou ADO.NET Requete,  SELECT so.*
        /// </summary>
        RequeteLecture = 3,
        /// <summary>
        /// Logs qui sont liés aux Requêtes d'Ecriture
        /// </summary>
        RequeteEcriture = 4,
        /// <summary>
        /// Logs qui sont liés aux Fichiers
        /// </summary>
        BRIDATOFile = 5,
        /// <summary>
        /// Logs qui sont liés au Stockage Documentaire incluant les archives (zip).
        /// </summary>
        StockageDocument = 6,
        /// <summary>
        /// Logs liés au cryptage et décryptage de fichier ou Zip.
        /// </summary>
        CrypteZip = 7,
        /// <summary>
        /// Logs liés à l'envoi des Mails.
        /// </summary>
        EnvoiMail = 8,
        /// <summary>
        /// Logs liés à l'iADMIN de Support et/ou Paramétrage.
        /// </summary>
        iADMIN = 9,
        /// <summary>
        /// Informatif
        /// </summary>
        Information = 10,
        /// <summary>
        /// Erreur
        /// </summary>
        Erreur = 11,

        // Autres noms employés par les appelants, chacun selon son sens
        Critical = Erreur, VERDICT = Erreur, ERR = Erreur, ERREUR = Erreur, ERROR = Erreur, ERREURS = Erreur,
        BRIDATO_LOG_CLASSE_ERROR = Erreur,
        INFO = Information, information = Information, INFOS = Information, ShowInfo = Information,
        BRIDATO_LOG_CLASSE_INFO = Information, Trace = Information, Debug = Information, LOG_DEBUG = Information,
        SQL = Requete, ACDTABLE = Requete,
        APPLICATION = General, TECHNI = General, DIA = General, API = General, CLASSE_Inconnu = General,
    }

    /// <summary>
    /// Business area of a log entry. Codes are explicit values that should stay fixed so logged
    /// values keep their meaning.
    /// </summary>
    public enum BRIDATOEnumLogMetier
    {
        /// <summary>
        /// Classe BRIDATOException qui est enrichie de l'instance de la classe qui la lance sauf si celle propagée a déjà été enrichie.
        /// Contient aussi les Classes dérivées de BRIDATOException.
        /// </summary>
        Exception = 0,
        /// <summary>
        /// SQL
        /// </summary>
        SQL = 1,
        /// <summary>
        /// Utilitaires rangés dans \BRIDATO\Util
        /// </summary>
        Util = 2,
        /// <summary>
        /// Sécurité
        /// </summary>
        Sécurité = 3,
        /// <summary>
        /// Ged
        /// </summary>
        Ged = 4,
        /// <summary>
        /// Paniere
        /// </summary>
        Paniere = 5,
        /// <summary>
        /// WebBrowser
        /// </summary>
        WebException = 6,
        /// <summary>
        /// IixviNex
        /// </summary>
        IixviNex = 7,
        /// <summary>
        /// Général
        /// </summary>
        General = 8,
        /// <summary>
        /// Meg
        /// </summary>
        Meg = 9,
        /// <summary>
        /// Xamance.
        /// </summary>
        Xamance = 10,
        /// <summary>
        /// DiaClient.
        /// </summary>
        DiaClient = 11,
        /// <summary>
        /// ICompte
        /// </summary>
        ICompte = 12,
        /// <summary>
        /// ComptaEntrepriseWeb
        /// </summary>
        ComptaEntrepriseWeb = 13,
        /// <summary>
        /// BridatoPaie
        /// </summary>
        BridatoPaie = 14,
        /// <summary>
        /// OutilsSQL
        /// </summary>
        OutilsSQL = 15,
        /// <summary>
        /// Cecurity
        /// </summary>
        Cecurity = 16,
        /// <summary>
        /// JSE
        /// </summary>
        JSE = 17,
        /// <summary>
        /// JeFacture
        /// </summary>
        JeFacture = 18,
        /// <summary>
        /// Lecteur de Pdf
        /// </summary>
        Pdf = 19,

        // Autres noms employés par les appelants, chacun selon son sens
        logErreur = Exception, logERROR = Exception, ERREUR = Exception, Invalide = Exception,
        SELECT = SQL, MajBase = SQL, iErgoTaux = OutilsSQL, LOG_SECURITE = Sécurité, GED = Ged, PANIER = Paniere,
        DIACLIENT = DiaClient, BRIDATO_LOG_METIER_DIACLIENT = DiaClient, ICompteMetier = ICompte,
        ServiceCompta_BRIDATOWebServiceCompta = ComptaEntrepriseWeb, JEFACTURE = JeFacture,
        APP_BRIDATO_IPAIELIB = BridatoPaie, METIER_Paie = BridatoPaie, BRIDATOPaieService = BridatoPaie,
        Methodes = General, Formulaire = General, LOG_API_METIER = General, CI = General, avert_IAcquisition = General,
        IO = General, Verbose = General, Technique = General, SUIVI_FACTURES = General, LGMETIER = General,
        JSON = General, TECH_DEBUG = General, WARNING = General, METIER = General, API = General,
        PAS_DE_METIER = General, LOG_SYSTEME = General, INFORMATION = General, IMPORT = General, BaseSysteme = General
    }
}
