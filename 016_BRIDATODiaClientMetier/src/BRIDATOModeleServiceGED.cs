namespace BRIDATO.DiaClient.Metier
{
    /// <summary>
    /// Statut d'un service GED tel qu'il est enregistré en JSON dans le paramètre
    /// ACDSERVICEGED/SERVICES (un service par poste).
    /// </summary>
    public class BRIDATOModeleServiceGED
    {
        public string Serveur { get; set; }
        public string Version { get; set; }
        public bool Demarre { get; set; }
        public bool OCRGED { get; set; }
        public bool OCRIdepot { get; set; }
        public BRIDATOModeleServiceIAcquisition IAcquisition { get; set; }
    }

    /// <summary>
    /// Partie i-Acquisition d'un service GED.
    /// </summary>
    public class BRIDATOModeleServiceIAcquisition
    {
        public bool Demarre { get; set; }
        public int Port { get; set; }
    }
}
