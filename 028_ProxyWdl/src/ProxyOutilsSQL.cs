using System;
using System.Linq;
using BRIDATO.Log;
using BRIDATO.SQL;
using BRIDATO.Util;
using System.IO;

namespace ProxyWdl
{
    /// <summary>
    /// Cette classe permet d'accéder aux outils MySQL (restauration partielle, vérification de structure)
    /// </summary>
    public class ProxyOutilsSQL : ProxyBase
    {
        private BRIDATOOutilsMySql oOutilsSQL;
        private string _sbase;

        /// <summary>
        /// message d'erreur a remonté vers windev 
        /// </summary>
        internal string _errmsg;

        /// <summary>
        /// message d'erreur a remonté vers windev 
        /// </summary>
        internal string _errmsgcomplet;

        /// <summary>
        /// Construteur
        /// </summary>
        public ProxyOutilsSQL(string psUser, string psPass, string psServeur, string psBase)
        {
            try
            {
                _errmsgcomplet = "";
                _sbase = psBase;
                // The database name is not given to the tool here; it is kept in _sbase and used
                // by VerifStructure.
                oOutilsSQL = new BRIDATOOutilsMySql(psUser, psPass, psServeur);
                // Added to a static event and removed in Quit.
                BRIDATOLog.callbackLog += ecritLog;
            }
            catch (Exception e)
            {
                _errmsgcomplet = e.ToString();
                _errmsg = "Erreur au constructeur : ProxyOutilsSQL";
                // The constructor throws again because the client cannot use a half-built
                // instance; both messages go into the new exception text.
                throw new Exception(_errmsg + "\n" + _errmsgcomplet);
            }
        }

        /// <summary>
        /// Retourne le message d'erreur de haut niveau
        /// En cas d'erreur, c'est ce message qu'il faut afficher en priorité à l'utilisateur
        /// </summary>
        public string errmsg
        {
            get { return _errmsg; }
        }
       
        /// <summary>
        /// Retourne le message d'erreur détaillé
        /// A n'afficher à l'utilisateur que sur demande
        /// </summary>
        public string errmsgcomplet
        {
            get { return _errmsgcomplet; }
        }

        /// <summary>
        /// méthode pour remonté vers wlanguage les messages d'errors
        /// remplace le errLog
        /// </summary>
        /// <param name="metier"></param>
        /// <param name="classe"></param>
        /// <param name="message"></param>
        private void ecritLog(BRIDATOEnumLogMetier metier, BRIDATOEnumLogClasse classe, string message)
        {
            // Only iErgoTaux VERDICT messages reach _errmsg, and they are appended.
            if (metier == BRIDATOEnumLogMetier.iErgoTaux && !string.IsNullOrEmpty(message) && classe == BRIDATOEnumLogClasse.VERDICT)
            {
                _errmsg += message + "\r\n";
            }
        }


       
        public bool RestaurationPartielle(string sFichGZ, string listeTables, string sBase)
        {
            _errmsg = "";
            _errmsgcomplet = "";

            BRIDATOLog.Log("restauration partielle");
            try
            {
                if (!File.Exists(sFichGZ))
                {
                    _errmsg = "Erreur Lors de la restauration partielle: Fichier inxistant : " + sFichGZ;
                    _errmsgcomplet = _errmsg;
                    return false;
                }

                var fichier = new FileInfo(sFichGZ);
                // The list is split only on commas with no trimming, so "a, b" gives a second name
                // that starts with a space; an empty string gives one empty name.
                var aTables = listeTables.Split(',');

                // This uses the sBase parameter, not the _sbase from the constructor, so the
                // database can differ from the one given to the constructor.
                oOutilsSQL.RestaurationPartielle(fichier, aTables, sBase);

            }
            catch (Exception ex)
            {
                _errmsgcomplet = ex.ToString();
                // The summary ends with a colon and no detail; the exception text is only in
                // _errmsgcomplet.
                _errmsg = "Erreur Lors de la restauration partielle: ";
                return false;
            }
            return true;
        }


        public ErreurTable[] VerifStructure(string sFichierIni)
        {
            _errmsg = "";
            _errmsgcomplet = "";

            BRIDATOLog.Log("vérification structure");
            try
            {
                if (!File.Exists(sFichierIni))
                {
                    // The text refers to restoration although this is the structure check; the
                    // user will see that wording.
                    _errmsg = "Erreur Lors de la restauration partielle: Fichier inxistant : " + sFichierIni;
                    _errmsgcomplet = _errmsg;
                    return null;
                }


                var fichierIni = new BRIDATOFichierIni(sFichierIni);
                // Each result is copied into an ErreurTable so the client receives plain public
                // fields.
                return oOutilsSQL.verifStructure(fichierIni, _sbase)
                            .Select(T => new ErreurTable(T.table, T.erreur))
                            .ToArray();
            }
            catch (Exception ex)
            {
                _errmsgcomplet = ex.ToString();
                _errmsg = "Erreur Lors de la vérification de la structure : ";
                return null;
            }
        }

        public override void Quit()
        {
            BRIDATOLog.callbackLog -= ecritLog;
            // The base connection is closed first, then the MySQL tool is released and set to null
            // so that calling Quit twice is harmless.
            base.Quit();
            if (oOutilsSQL != null)
            {
                oOutilsSQL.Dispose();
                oOutilsSQL = null;
            }
        }

        public override void Dispose()
        {
            Quit();
        }

        public class ErreurTable
        {
            public string table;
            public string erreur;

            public ErreurTable(string table, string erreur)
            {
                this.table = table;
                this.erreur = erreur;
            }
        }
    }
}
