using System;

namespace BRIDATO.SQL
{
    /// <summary>
    /// Représente le contexte du métier.
    /// </summary>
    public abstract class ContexteDonnees : BRIDATOMetier, IDisposable
    {
        /// <summary>
        /// When true, this context owns the connection and disposes of it itself.
        /// </summary>
        private readonly bool disposeCnx;

        /// <summary>
        /// Exécute le script à exécuter avant une mise à jour de la base de données par le dossier SHEMA
        /// </summary>
        public abstract void ExecuterScriptDossierAvantMiseAJour();

        /// <summary>
        /// Exécute le script à exécuter après une mise à jour de la base de données par le dossier TRANS des versions plus récente que "numVersionAvantMaj"
        /// </summary>
        /// <param name="numVersionAvantMaj">numéro de version de la base de données avant mise à jour</param>
        public abstract void ExecuterScriptDossierApresMiseAJour(int numVersionAvantMaj);


        public ContexteDonnees(bool disposeCnx)
        {
            this.disposeCnx = disposeCnx;
        }

        /// <summary>
        /// A connection passed in is never disposed by this context.
        /// </summary>
        public ContexteDonnees(BRIDATOBddCnx cnx)
            : base(cnx)
        {
            disposeCnx = false;
        }

        /// <summary>
        /// The finalizer disposes of an owned connection that was never disposed of explicitly.
        /// </summary>
        ~ContexteDonnees()
        {
            InternalDispose();
        }

        public void Dispose()
        {
            InternalDispose();
            // Once disposed of, the finalizer must not run the disposal again.
            GC.SuppressFinalize(this);
        }

        private void InternalDispose()
        {
            if (disposeCnx && cnx != null)
            {
                cnx.Dispose();
            }
        }

        /// <summary>
        /// A context holds only one connection at a time; ClearConnexion must be called before it
        /// can take another.
        /// </summary>
        internal void SetConnexion(BRIDATOBddCnx newCnx)
        {
            if (cnx != null)
            {
                throw new Exception("Ce contexte est déjà liée à une connexion.");
            }

            cnx = newCnx;
        }

        /// <summary>
        /// Only drops the reference; the connection is neither closed nor disposed of.
        /// </summary>
        internal void ClearConnexion()
        {
            cnx = null;
        }
    }
}
