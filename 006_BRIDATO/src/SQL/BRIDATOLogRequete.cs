using System;

namespace BRIDATO.SQL
{
    /// <summary>
    /// Class (new) regroupant les différentes delegations liées au log des requetes
    /// </summary>
    public class BRIDATOLogRequete
    {

        /// <summary>
        /// evenement sur les requetes de lectures sql à envoyer
        /// </summary>
        /// <param name="psRequete"></param>
        public delegate void SQLRqLectureEnvoi(string psRequete);

        /// <summary>
        /// evenement sur les requetes de lectures sql traitées
        /// </summary>
        /// <param name="psRequete"></param>
        public delegate void SQLRqLectureEnvoye(string psRequete);

        /// <summary>
        /// evenement sur les requetes d'ecriture sql à envoyer
        /// </summary>
        /// <param name="psRequete"></param>
        public delegate void SQLRqEcritureEnvoi(string psRequete);

        /// <summary>
        /// evenement sur les requetes d'ecriture sql traitées
        /// </summary>
        /// <param name="psRequete"></param>
        public delegate void SQLRqEcritureEnvoye(string psRequete);

        /// <summary>
        /// evenement sur les requetes de lectures sql à envoyer
        /// </summary>
        public event SQLRqLectureEnvoi eveSQLRqLectureEnvoi;

        /// <summary>
        /// evenement sur les requetes de lectures sql traitées
        /// </summary>
        public event SQLRqLectureEnvoye eveSQLRqLectureEnvoye;

        /// <summary>
        /// evenement sur les requetes d'ecriture sql à envoyer
        /// </summary>
        public event SQLRqEcritureEnvoi eveSQLRqEcritureEnvoi;

        /// <summary>
        /// evenement sur les requetes d'ecriture sql traitées
        /// </summary>
        public event SQLRqEcritureEnvoye eveSQLRqEcritureEnvoye;

        /// <summary>
        /// pour invoquer l'evenement traitement de requete de lecture en cours
        /// </summary>
        /// <param name="psRequete"></param>
        internal void requeteLectureEnvoi(string psRequete)
        {
            // The events are raised by the connection before and after each read or write query. A
            // null check is needed because an event with no handlers is null.
            if (eveSQLRqLectureEnvoi != null)
                eveSQLRqLectureEnvoi(psRequete);
        }

        /// <summary>
        /// pour invoquer l'evenement traitement de requete de lecture terminé
        /// </summary>
        /// <param name="psRequete"></param>
        internal void requeteLectureEnvoye(string psRequete)
        {
            if (eveSQLRqLectureEnvoye != null)
                eveSQLRqLectureEnvoye(psRequete);
        }

        /// <summary>
        /// pour invoquer l'evenement traitement de requete d'ecriture en cours
        /// </summary>
        /// <param name="psRequete"></param>
        internal void requeteEcritureEnvoi(string psRequete)
        {
            if (eveSQLRqEcritureEnvoi != null)
                eveSQLRqEcritureEnvoi(psRequete);
        }

        /// <summary>
        /// pour invoquer l'evenement traitement de requete d'ecriture terminé
        /// </summary>
        /// <param name="psRequete"></param>
        internal void requeteEcritureEnvoye(string psRequete)
        {
            if (eveSQLRqEcritureEnvoye != null)
                eveSQLRqEcritureEnvoye.Invoke(psRequete);
        }

        /// <summary>
        /// permet de loguer les requetes en fichier si activé
        /// </summary>
        private bool _bLogRequetes;

        // <summary>
        /// permet de loguer les requetes en fichier si activé
        /// </summary>
        public bool bLogRequetes
        {

            get
            {
                return _bLogRequetes;
            }
            set
            {
                // Handlers are only added or removed when the value actually changes, so setting
                // true twice never attaches the file logger twice.
                if (value != _bLogRequetes)
                {
                    _bLogRequetes = value;
                    if (_bLogRequetes)
                    {
                        this.eveSQLRqEcritureEnvoi += new SQLRqEcritureEnvoi(logRequeteDansFichier);
                        this.eveSQLRqLectureEnvoi += new SQLRqLectureEnvoi(logRequeteDansFichier);
                    }
                    else
                    {
                        // Removing works with a new delegate instance because delegates that
                        // target the same method on the same object compare equal.
                        this.eveSQLRqEcritureEnvoi -= new SQLRqEcritureEnvoi(logRequeteDansFichier);
                        this.eveSQLRqLectureEnvoi -= new SQLRqLectureEnvoi(logRequeteDansFichier);
                    }
                }
            }

        }

        /// <summary>
        /// Ajoute la requete dans le fichier sql.log dans le dossier mes documents de l'environnement windows.
        /// </summary>
        private void logRequeteDansFichier(string psRequete)
        {
            System.IO.StreamWriter writerLog;
            // The file is opened in append mode once per query and closed right after. An
            // exception thrown before Close leaves the writer open.
            writerLog = new System.IO.StreamWriter(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\sql.log", true);
            string sheure = DateTime.Now.ToString("dd/MM/yy - HH:mm:ss:ff");
            writerLog.WriteLine(sheure + " # SQL .NET " + "\r\n" + sheure + " : " + psRequete);
            writerLog.Close();
        }


    }
}
