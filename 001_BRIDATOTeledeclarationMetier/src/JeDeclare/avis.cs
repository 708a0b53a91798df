namespace BRIDATO.Teledeclaration.Metier.JeDeclare {

    /// <summary>Avis de dépôt signé (ADS) de JeDéclare.</summary>
    public class avisDepotSigne {
        public string numeroAds { get; set; }
    }

    /// <summary>Avis de conformité signé (ACS) de JeDéclare.</summary>
    public class avisConformiteSigne {
        public string numeroAds { get; set; }
    }

    /// <summary>Avis de réception signé (ARS) de JeDéclare.</summary>
    public class avisReceptionSigne {
        public string numeroAds { get; set; }
    }
}
