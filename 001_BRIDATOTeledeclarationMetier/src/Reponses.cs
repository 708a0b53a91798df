namespace BRIDATO.Teledeclaration.Metier {

    /// <summary>
    /// Type de document demandé au service de télédéclaration.
    /// </summary>
    public enum TypeDoc {
        DSN,
        FicheParam
    }

    /// <summary>
    /// Réponse d'un dépôt : code retour ("00" succès, "99" échec), libellé et fichier de l'avis.
    /// </summary>
    public class ReponseDepot {
        public string Coderetour { get; set; }
        public string Intituleretour { get; set; }
        public string Fichier { get; set; }
    }

    /// <summary>
    /// Réponse d'une recherche : code retour et libellé.
    /// </summary>
    public class ReponseListe {
        public string Coderetour { get; set; }
        public string Intituleretour { get; set; }
    }

    /// <summary>
    /// Réponse d'une demande de pièce : code retour, libellé et fichier téléchargé.
    /// </summary>
    public class ReponseDemande {
        public string Coderetour { get; set; }
        public string Intituleretour { get; set; }
        public string Fichier { get; set; }
    }
}
