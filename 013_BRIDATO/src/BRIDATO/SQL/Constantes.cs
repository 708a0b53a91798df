namespace BRIDATO.SQL
{
    /// <summary>
    /// Noms des fichiers de description de la base DSN, cherchés dans le répertoire des fichiers Ini.
    /// </summary>
    public static class Constantes
    {
        /// <summary>
        /// Description des tables de la base (lue par BRIDATODescriptionModele).
        /// </summary>
        public const string D_DsnIni = "D_Dsn.ini";

        /// <summary>
        /// Script SQL exécuté après la création des tables (fonctions stockées).
        /// </summary>
        public const string D_DsnSql = "D_Dsn.sql";
    }
}
