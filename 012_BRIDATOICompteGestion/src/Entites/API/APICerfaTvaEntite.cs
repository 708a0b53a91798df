namespace BRIDATO.ICompte.Gestion.Entites.API
{
    /// <summary>
    /// Représente un cerfa de TVA
    /// </summary>
    public class APICerfaTvaEntite
    {
        /// <summary>
        /// Code
        /// </summary>
        public int Code { get; set; }

        /// <summary>
        /// Annee
        /// </summary>
        public int Annee { get; set; }

        /// <summary>
        /// Mois
        /// </summary>
        public int Mois { get; set; }

        /// <summary>
        /// Edite
        /// </summary>
        public bool Edite { get; set; }

        /// <summary>
        /// Transmis
        /// </summary>
        public bool Transmis { get; set; }

        /// <summary>
        /// Compta
        /// </summary>
        public bool Compta { get; set; }

        /// <summary>
        /// CumCaHt
        /// </summary>
        public double CumCaHt { get; set; }

        /// <summary>
        /// CumCaTva
        /// </summary>
        public double CumCaTva { get; set; }

        /// <summary>
        /// DjaDeclHt
        /// </summary>
        public double DjaDeclHt { get; set; }

        /// <summary>
        /// DjaDeclTva
        /// </summary>
        public double DjaDeclTva { get; set; }

        /// <summary>
        /// CumCaHtEnc
        /// </summary>
        public double CumCaHtEnc { get; set; }

        /// <summary>
        /// CumCaTvaEnc
        /// </summary>
        public double CumCaTvaEnc { get; set; }

        /// <summary>
        /// CumCaHtEncSaisie
        /// </summary>
        public double CumCaHtEncSaisie { get; set; }

        /// <summary>
        /// CumCaTvaEncSaisie
        /// </summary>
        public double CumCaTvaEncSaisie { get; set; }

        /// <summary>
        /// SaisieEnc
        /// </summary>
        public string SaisieEnc { get; set; }

        /// <summary>
        /// Remb
        /// </summary>
        public string Remb { get; set; }

        /// <summary>
        /// DaaId
        /// </summary>
        public int DaaId { get; set; }

        /// <summary>
        /// ACompte
        /// </summary>
        public bool ACompte { get; set; }

        /// <summary>
        /// Groupe
        /// </summary>
        public bool Groupe { get; set; }

        /// <summary>
        /// DosReg
        /// </summary>
        public string DosReg { get; set; }

        /// <summary>
        /// CumFHt
        /// </summary>
        public double CumFHt { get; set; }

        /// <summary>
        /// CumFTva
        /// </summary>
        public double CumFTva { get; set; }

        /// <summary>
        /// DejaDeclHtDec
        /// </summary>
        public double DejaDeclHtDec { get; set; }

        /// <summary>
        /// DejaDeclTvaDec
        /// </summary>
        public double DejaDeclTvaDec { get; set; }

        /// <summary>
        /// CumFHtDec
        /// </summary>
        public double CumFHtDec { get; set; }

        /// <summary>
        /// CumFTvaDec
        /// </summary>
        public double CumFTvaDec { get; set; }

        /// <summary>
        /// CumFHtDecSaisie
        /// </summary>
        public double CumFHtDecSaisie { get; set; }

        /// <summary>
        /// CumFTvaDecSaisie
        /// </summary>
        public double CumFTvaDecSaisie { get; set; }

        /// <summary>
        /// SaisieDec
        /// </summary>
        public string SaisieDec { get; set; }

        /// <summary>
        /// Tableau contenant le détail du cerfa
        /// </summary>
        public Dossier.D_Compta.LigneCerfaTva[] DetailCerfa { get; set; }

        /// <summary>
        /// The constructor sets nothing: strings such as SaisieEnc, Remb, DosReg and SaisieDec, and
        /// the DetailCerfa array, stay null until set, unlike the other API entities here, which
        /// default their strings to empty. Code, Annee, Mois and the amounts start at zero and the
        /// flags at false. Callers reading a form built this way must allow for null text and a
        /// null detail array.
        /// </summary>
        public APICerfaTvaEntite()
        {
        }
    }
}
