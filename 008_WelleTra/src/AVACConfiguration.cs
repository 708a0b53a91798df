namespace WelleTra
{
    /// <summary>
    /// Configuration d'une instance du service Assistant Virtuel Comptable, enregistrée en XML dans
    /// son param.config.
    /// </summary>
    public class AVACConfiguration
    {
        public string NomService { get; set; }
        public string RepCommun { get; set; }
        public string RepDossier { get; set; }
        public string Utilisateur { get; set; }
        /// <summary>Mot de passe du compte système, chiffré par AZCrypte55.</summary>
        public string MotDePasse { get; set; }
        public bool Tracer { get; set; }
        public string Serveur { get; set; }
        public string Base { get; set; }
    }
}
