namespace BRIDATO.ICompte.Gestion.Entites.Dossier.D_Compta
{
    /// <summary>
    /// A business premises record for tax filing, with occupant, rent, surfaces and land-registry
    /// reference.
    /// </summary>
    public interface ILocaux
    {
        /// <summary>
        /// Identifiant unique du local
        /// </summary>
        string Id { get; set; }

        /// <summary>
        /// Reference du local
        /// </summary>
        string Reference { get; set; }

        /// <summary>
        /// Occupation du local
        /// </summary>
        string Occupation { get; set; }

        /// <summary>
        /// Indicateur places stationnement
        /// </summary>
        bool Parking { get; set; }

        /// <summary>
        /// Indicateur sous-sol
        /// </summary>
        bool Soussol { get; set; }

        /// <summary>
        /// 1ère ligne adresse identification local
        /// </summary>
        string Adr1 { get; set; }

        /// <summary>
        /// 2ème ligne adresse identification local
        /// </summary>
        string Adr2 { get; set; }

        /// <summary>
        /// Designation du local
        /// </summary>
        string DescrLot { get; set; }

        /// <summary>
        /// siren de l'occupant
        /// </summary>
        string Siren { get; set; }

        /// <summary>
        /// Nom_denomination de l'occupant
        /// </summary>
        string NomDenom { get; set; }

        /// <summary>
        /// Prenom ou suite de la denomination de l'occupant
        /// </summary>
        string PrenomSuite { get; set; }

        /// <summary>
        /// Titre de propriété Locataire Gérant, Propriétaire
        /// </summary>
        string TitreFj { get; set; }

        /// <summary>
        /// Pour savoir si le local doit être envoyé aux FIBs
        /// </summary>
        bool TrfEdi { get; set; }

        /// <summary>
        /// Mode Occupation du local
        /// </summary>
        string ModeOccup { get; set; }

        /// <summary>
        /// Loyer
        /// </summary>
        double MontantLoyer { get; set; }

        /// <summary>
        /// date Fin Occupation
        /// </summary>
        System.DateTime DateFinOccup { get; set; }

        /// <summary>
        /// code de l'entreprise dans le fichier ROF
        /// </summary>
        string OcfiRof { get; set; }

        /// <summary>
        /// code activite du local de l'organisme
        /// </summary>
        string OcfiActivite { get; set; }

        /// <summary>
        /// Numéro et voie de l'adresse de l'organisme ou le local est loué
        /// </summary>
        string OcfiAdrNumvoie { get; set; }

        /// <summary>
        /// Complement d'adresse et code bureau du local de l'organisme
        /// </summary>
        string OcfiAdrCompl { get; set; }

        /// <summary>
        /// Ville du local de l'organisme
        /// </summary>
        string OcfiAdrVille { get; set; }

        /// <summary>
        /// Surface de l'activite principale
        /// </summary>
        double SurfPrinc { get; set; }

        /// <summary>
        /// Surface couverte secondaire
        /// </summary>
        double SurfSecCouv { get; set; }

        /// <summary>
        /// Surface non couverte secondaire
        /// </summary>
        double SurfSecNonCouv { get; set; }

        /// <summary>
        /// Surface couverte de place de stationnement
        /// </summary>
        double SurfParkCouv { get; set; }

        /// <summary>
        /// Surface non couverte de location place stationnement
        /// </summary>
        double SurfParkNonCouv { get; set; }

        /// <summary>
        /// Categorie de l'activite du locataire CFC ONBDV
        /// </summary>
        string CategDevise { get; set; }

        /// <summary>
        /// Reference du locaux identification cadastrale :code du departement
        /// </summary>
        string CadastralDepart { get; set; }

        /// <summary>
        /// Reference du locaux identification cadastrale :code de la commune
        /// </summary>
        string CadastralCommune { get; set; }

        /// <summary>
        /// Reference du locaux identification cadastrale :prefixe de la section
        /// </summary>
        string CadastralPrefixeSec { get; set; }

        /// <summary>
        /// Reference du locaux identification cadastrale :code de la section
        /// </summary>
        string CadastralSec { get; set; }

        /// <summary>
        /// Reference du locaux identification cadastrale :numero du plan
        /// </summary>
        string CadastralNumPlan { get; set; }
    }
}
