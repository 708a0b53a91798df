namespace BRIDATO.Log
{
    /// <summary>
    /// Gestion du Log
    /// </summary>
    public class BRIDATOLog
    {
        /// <summary>
        /// Chemin fichier pour la gestion du log
        /// </summary>
        private static string sCheminFichierLog;

        #region Déléguate

        public delegate void ecritLog(BRIDATOEnumLogMetier metier, BRIDATOEnumLogClasse classe, string message);

        #endregion

        #region Callback

        /// <summary>
        /// si non affecté : pas de trace d'exécution.
        /// </summary>
        public static ecritLog callbackLog;

        /// <summary>
        /// Traces supplémentaires, une par UUID de session : chacune reçoit aussi chaque log.
        /// </summary>
        public static System.Collections.Concurrent.ConcurrentDictionary<string, ecritLog> callbackLogParUuid;

        #endregion

        /// <summary>
        /// Définie le chemin du fichier à utiliser
        /// </summary>
        /// <param name="sCheminFichierLog">Cheminde fichier</param>
        public static void setCheminFichierLog(string sCheminFichierLog)
        {
            BRIDATOLog.sCheminFichierLog = sCheminFichierLog;
        }

        #region API de Log

        /// <summary>
        /// Log de type message d'exécution
        /// </summary>
        /// <param name="message">message à trassé</param>
        public static void Log(BRIDATOEnumLogMetier metier, BRIDATOEnumLogClasse classe, string message)
        {
            // Every callback runs inside this try. An exception from one per-UUID callback skips
            // the remaining callbacks and callbackLog, and it is swallowed, so logging never
            // throws to the caller.
            try
            {
                // Per-UUID callbacks run first, then callbackLog. A null dictionary or a null
                // callbackLog simply skips that target.
                if (callbackLogParUuid != null)
                    foreach (ecritLog callback in callbackLogParUuid.Values) callback(metier, classe, message);
                if (callbackLog == null) return;
                callbackLog(metier, classe, message);
            }
            catch
            {
            }
        }

        public static void Log(BRIDATOEnumLogMetier metier, string message)
        {
            try
            {
                Log(metier, BRIDATOEnumLogClasse.Information, message);
            }
            catch
            {
            }
        }

        public static void Log(string message)
        {
            try
            {
                Log(BRIDATOEnumLogMetier.General, BRIDATOEnumLogClasse.Information, message);
            }
            catch
            {
            }

        }

        #endregion
    }
}
