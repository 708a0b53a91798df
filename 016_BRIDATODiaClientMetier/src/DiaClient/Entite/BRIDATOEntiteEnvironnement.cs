/*
 * Wraps one environment record: the code, label and server properties read and write straight
 * through to the record's fields. The extra settings stored as JSON in sJsnSup are deserialized
 * once, at construction, into a separate BRIDATOEntiteConfigurationEnvironnement. Changes made
 * through Configuration stay in that object, and nothing here writes them back to sJsnSup.
 */
using BRIDATO.DiaClient.Gestion;
using Newtonsoft.Json;
using static BRIDATO.DiaClient.Metier.DiaClient.Entite.BRIDATOEntiteEnvironnement;

namespace BRIDATO.DiaClient.Metier.DiaClient.Entite
{
    public class BRIDATOEntiteEnvironnement : BRIDATO.DiaClient.Metier.Entite.BRIDATOEntiteDia
    {
        private BRIDATOEnrEnvironnement _environnement;
        private BRIDATOEntiteConfigurationEnvironnement _configuration;

        public BRIDATOEntiteEnvironnement(BRIDATOBddDiaClientCnx cnxDia, BRIDATOEnrEnvironnement environnement) : base(cnxDia)
        {
            _environnement = environnement;
            // A null or empty sJsnSup gives a default object with null strings, false flags and
            // ProgrammeGED 0; a property missing from the JSON keeps its default, the JSON text
            // null yields a null Configuration, and malformed JSON makes the constructor throw.
            _configuration = string.IsNullOrEmpty(environnement.sJsnSup) ? new BRIDATOEntiteConfigurationEnvironnement() : JsonConvert.DeserializeObject<BRIDATOEntiteConfigurationEnvironnement>(environnement.sJsnSup);
        }

        public string Code
        {
            get { return _environnement.sCode; }
            set { _environnement.sCode = value; }
        }

        public string Libelle
        {
            get { return _environnement.sLibelle; }
            set { _environnement.sLibelle = value; }
        }

        public string ServeurCommuns
        {
            get { return _environnement.sSrvcommun; }
            set { _environnement.sSrvcommun = value; }
        }

        public string ServeurDonneesCompta
        {
            get { return _environnement.sSrvdata; }
            set { _environnement.sSrvdata = value; }
        }

        /// <summary>
        /// Replacing it only swaps the object; sJsnSup keeps the JSON read at construction.
        /// </summary>
        public BRIDATOEntiteConfigurationEnvironnement Configuration
        {
            get { return _configuration; }
            set { _configuration = value; }
        }

        /// <summary>
        /// Plain property bag that Newtonsoft fills by matching JSON keys to property names,
        /// without regard to case, so renaming a property stops it being read from existing sJsnSup
        /// values.
        /// </summary>
        public class BRIDATOEntiteConfigurationEnvironnement
        {
            public string WinProgramme { get; set; }

            public string WinCommun { get; set; }

            public string WinCompta { get; set; }

            public string WinPaie { get; set; }

            public string WinGestCab { get; set; }

            public string WinEtats { get; set; }

            public string WinImages { get; set; }

            public string WinTransfert { get; set; }

            public string WinTemporaire { get; set; }

            public string WinScanBank { get; set; }

            public bool WinConfigMaj { get; set; }

            public bool WinRecupParamPerso { get; set; }

            public string DOSProgramme { get; set; }

            public string DOSCompta { get; set; }

            public string DOSPaie { get; set; }

            public string DOSGestCab { get; set; }

            public string DOSTemporaire { get; set; }

            public string DOSRevAO { get; set; }

            public int ProgrammeGED { get; set; }

            public string NovaxelDossier { get; set; }

            public string NovaxelUtilMdp { get; set; }

            public string NovaxelRechercheDossier { get; set; }

            public string NovaxelNovaPilote { get; set; }

            public string NovaxelSQL { get; set; }

            public string GedExpertServeur { get; set; }

            public string GedExpertBase { get; set; }

            public bool GedExpertForcerCodeCabinet { get; set; }

            public string Libelle { get; set; }

            public string ImageDeFond { get; set; }

            public bool VerifierMiseAJour { get; set; }

            public string ServeurICompte { get; set; }
        }
    }
}
