namespace BRIDATO.SQL
{
    /// <summary>
    /// Contexte du métier qui ne fait rien dans les script de MAJ de la base de données.
    /// </summary>
    public class ContexteDonneesVide : ContexteDonnees
    {
        /// <summary>
        /// Used where a context is needed but no script has to run before or after the update.
        /// </summary>
        public ContexteDonneesVide(bool disposeCnx)
            : base(disposeCnx)
        { }

        public override void ExecuterScriptDossierAvantMiseAJour()
        { }

        public override void ExecuterScriptDossierApresMiseAJour(int numVersionAvantMaj)
        { }
    }
}
