namespace BRIDATO.DiaClient.Metier.BridatoPaie
{
    /// <summary>
    /// Constantes liées à la section ACDPAIE de la base DIACLIENT
    /// </summary>
    public static class ParametreBridatoPaie
    {
        /// <summary>
        /// Section name under which the entry keys below are looked up in the DIACLIENT settings.
        /// </summary>
        public const string Section = "ACDPAIE";

        /// <summary>
        /// Chemin vers le service de calcul
        /// </summary>
        public const string EntreeServiceCalcul = "ADR_SERVICE_CALCUL";

        /// <summary>
        /// Chemin vers le serveur de dossier
        /// </summary>
        public const string EntreeServeurDossier = "ADR_SERVEUR_DOSSIER";

        /// <summary>
        /// Version du paramétrage BridatoPaie.
        /// </summary>
        public const string VersionParametrage = "VERSION_PARAMETRAGE";
    }
}
