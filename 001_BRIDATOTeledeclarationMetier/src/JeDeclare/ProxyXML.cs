using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace BRIDATO.Teledeclaration.Metier.JeDeclare
{
    /// <summary>
    /// Classe de l'erreur DADSU
    /// </summary>
    [GeneratedCode("xsd", "4.8.3928.0")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://jedeclare.com/ErreurDadsu")]
    [XmlRoot("crDadsu", Namespace = "http://jedeclare.com/ErreurDadsu", IsNullable = false)]
    public class crDadsuErreur
    {
        private bool reelField;

        /// <remarks />
        private bool reelFieldSpecified;

        private referenceMatching refField;

        private dossierComptable dossierField;

        private string codeOrganismeField;

        private gestionnaire gestionnaireField;

        private erreur[] itemsField;

        /// <remarks />
        public bool reel
        {
            get
            {
                return this.reelField;
            }
            set
            {
                this.reelField = value;
            }
        }

        /// <remarks />
        [XmlIgnore()]
        public bool reelSpecified
        {
            get
            {
                return this.reelFieldSpecified;
            }
            set
            {
                this.reelFieldSpecified = value;
            }
        }

        /// <remarks />
        public referenceMatching @ref
        {
            get
            {
                return this.refField;
            }
            set
            {
                this.refField = value;
            }
        }

        /// <remarks />
        public dossierComptable dossier
        {
            get
            {
                return this.dossierField;
            }
            set
            {
                this.dossierField = value;
            }
        }

        /// <remarks />
        public string codeOrganisme
        {
            get
            {
                return this.codeOrganismeField;
            }
            set
            {
                this.codeOrganismeField = value;
            }
        }

        /// <remarks />
        public gestionnaire gestionnaire
        {
            get
            {
                return this.gestionnaireField;
            }
            set
            {
                this.gestionnaireField = value;
            }
        }

        /// <remarks />
        [XmlElement("erreurEntreprise", typeof(erreurEntreprise))]
        [XmlElement("erreurEtablissement", typeof(erreurEtablissement))]
        [XmlElement("erreurHonoraire", typeof(erreurHonoraire))]
        [XmlElement("erreurLot", typeof(erreurLot))]
        [XmlElement("erreurSalarie", typeof(erreurSalarie))]
        public erreur[] Items
        {
            get
            {
                return this.itemsField;
            }
            set
            {
                this.itemsField = value;
            }
        }
    }

    /// <summary>
    /// Classe de la reference matching
    /// </summary>
    [GeneratedCode("xsd", "4.8.3928.0")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://jedeclare.com/ErreurDadsu")]
    public class referenceMatching
    {
        private string dmsField;

        private string referenceEnvoiField;

        /// <remarks />
        public string dms
        {
            get
            {
                return this.dmsField;
            }
            set
            {
                this.dmsField = value;
            }
        }

        /// <remarks />
        public string referenceEnvoi
        {
            get
            {
                return this.referenceEnvoiField;
            }
            set
            {
                this.referenceEnvoiField = value;
            }
        }
    }

    /// <summary>
    /// Classe de l'honoraire de l'erreur DADSU
    /// </summary>
    [GeneratedCode("xsd", "4.8.3928.0")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://jedeclare.com/ErreurDadsu")]
    public class honoraire
    {
        private string sirenField;

        private string nicField;

        private string rsField;

        private rubrique[] rubriquesField;

        /// <remarks />
        public string siren
        {
            get
            {
                return this.sirenField;
            }
            set
            {
                this.sirenField = value;
            }
        }

        /// <remarks />
        public string nic
        {
            get
            {
                return this.nicField;
            }
            set
            {
                this.nicField = value;
            }
        }

        /// <remarks />
        public string rs
        {
            get
            {
                return this.rsField;
            }
            set
            {
                this.rsField = value;
            }
        }

        /// <remarks />
        [XmlElement("rubriques")]
        public rubrique[] rubriques
        {
            get
            {
                return this.rubriquesField;
            }
            set
            {
                this.rubriquesField = value;
            }
        }
    }

    /// <summary>
    /// Classe de la rubrique de l'erreur DADSU
    /// </summary>
    [GeneratedCode("xsd", "4.8.3928.0")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://jedeclare.com/ErreurDadsu")]
    public class rubrique
    {
        private string nomField;

        private string codeField;

        private string valeurField;

        /// <remarks />
        public string nom
        {
            get
            {
                return this.nomField;
            }
            set
            {
                this.nomField = value;
            }
        }

        /// <remarks />
        public string code
        {
            get
            {
                return this.codeField;
            }
            set
            {
                this.codeField = value;
            }
        }

        /// <remarks />
        public string valeur
        {
            get
            {
                return this.valeurField;
            }
            set
            {
                this.valeurField = value;
            }
        }
    }

    /// <summary>
    /// Classe de l'employé de l'erreur DADSU
    /// </summary>
    [GeneratedCode("xsd", "4.8.3928.0")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://jedeclare.com/ErreurDadsu")]
    public class salarie
    {
        private string nomField;

        private string prenomField;

        private string nirField;

        private string matriculeField;

        private DateTime periodeDebField;

        private DateTime periodeFinField;

        private rubrique[] rubriquesField;

        /// <remarks />
        public string nom
        {
            get
            {
                return this.nomField;
            }
            set
            {
                this.nomField = value;
            }
        }

        /// <remarks />
        public string prenom
        {
            get
            {
                return this.prenomField;
            }
            set
            {
                this.prenomField = value;
            }
        }

        /// <remarks />
        public string nir
        {
            get
            {
                return this.nirField;
            }
            set
            {
                this.nirField = value;
            }
        }

        /// <remarks />
        public string matricule
        {
            get
            {
                return this.matriculeField;
            }
            set
            {
                this.matriculeField = value;
            }
        }

        /// <remarks />
        [XmlElement(DataType = "date")]
        public DateTime periodeDeb
        {
            get
            {
                return this.periodeDebField;
            }
            set
            {
                this.periodeDebField = value;
            }
        }

        /// <remarks />
        [XmlElement(DataType = "date")]
        public DateTime periodeFin
        {
            get
            {
                return this.periodeFinField;
            }
            set
            {
                this.periodeFinField = value;
            }
        }

        /// <remarks />
        [XmlElement("rubriques")]
        public rubrique[] rubriques
        {
            get
            {
                return this.rubriquesField;
            }
            set
            {
                this.rubriquesField = value;
            }
        }
    }

    /// <summary>
    /// Classe de l'établissement de l'erreur DADSU
    /// </summary>
    [GeneratedCode("xsd", "4.8.3928.0")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://jedeclare.com/ErreurDadsu")]
    public class etablissement
    {
        private string nicField;

        private rubrique[] rubriquesField;

        /// <remarks />
        public string nic
        {
            get
            {
                return this.nicField;
            }
            set
            {
                this.nicField = value;
            }
        }

        /// <remarks />
        [XmlElement("rubriques")]
        public rubrique[] rubriques
        {
            get
            {
                return this.rubriquesField;
            }
            set
            {
                this.rubriquesField = value;
            }
        }
    }

    [GeneratedCode("xsd", "4.8.3928.0")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://jedeclare.com/ErreurDadsu")]
    [XmlInclude(typeof(erreurHonoraire))]
    [XmlInclude(typeof(erreurSalarie))]
    [XmlInclude(typeof(erreurEtablissement))]
    [XmlInclude(typeof(erreurEntreprise))]
    [XmlInclude(typeof(erreurLot))]
    public class erreur
    {
        private string codeField;

        private string libelleField;

        private string statutField;

        private string[] libComplementaireField;

        public string code
        {
            get
            {
                return this.codeField;
            }
            set
            {
                this.codeField = value;
            }
        }

        public string libelle
        {
            get
            {
                return this.libelleField;
            }
            set
            {
                this.libelleField = value;
            }
        }

        public string statut
        {
            get
            {
                return this.statutField;
            }
            set
            {
                this.statutField = value;
            }
        }

        [XmlElement("libComplementaire")]
        public string[] libComplementaire
        {
            get
            {
                return this.libComplementaireField;
            }
            set
            {
                this.libComplementaireField = value;
            }
        }
    }

    [GeneratedCode("xsd", "4.8.3928.0")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://jedeclare.com/ErreurDadsu")]
    public class erreurHonoraire : erreur
    {
        private honoraire[] honorairesField;

        /// <remarks />
        [XmlElement("honoraires")]
        public honoraire[] honoraires
        {
            get
            {
                return this.honorairesField;
            }
            set
            {
                this.honorairesField = value;
            }
        }
    }

    [GeneratedCode("xsd", "4.8.3928.0")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://jedeclare.com/ErreurDadsu")]
    public class erreurSalarie : erreur
    {
        private salarie[] salariesField;

        /// <remarks />
        [XmlElement("salaries")]
        public salarie[] salaries
        {
            get
            {
                return this.salariesField;
            }
            set
            {
                this.salariesField = value;
            }
        }
    }

    [GeneratedCode("xsd", "4.8.3928.0")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://jedeclare.com/ErreurDadsu")]
    public class erreurEtablissement : erreur
    {
        private etablissement[] etablissementsField;

        /// <remarks />
        [XmlElement("etablissements")]
        public etablissement[] etablissements
        {
            get
            {
                return this.etablissementsField;
            }
            set
            {
                this.etablissementsField = value;
            }
        }
    }

    [GeneratedCode("xsd", "4.8.3928.0")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://jedeclare.com/ErreurDadsu")]
    public class erreurEntreprise : erreur
    {
        private rubrique[] rubriquesField;

        /// <remarks />
        [XmlElement("rubriques")]
        public rubrique[] rubriques
        {
            get
            {
                return this.rubriquesField;
            }
            set
            {
                this.rubriquesField = value;
            }
        }
    }

    /// <summary>
    /// Classe de du lot de l'erreur DADSU
    /// </summary>
    [GeneratedCode("xsd", "4.8.3928.0")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://jedeclare.com/ErreurDadsu")]
    public class erreurLot : erreur
    {
        private rubrique[] rubriquesField;

        /// <remarks />
        [XmlElement("rubriques")]
        public rubrique[] rubriques
        {
            get
            {
                return this.rubriquesField;
            }
            set
            {
                this.rubriquesField = value;
            }
        }
    }

    /// <summary>
    /// Classe du gestionnaire de l'erreur DADSU
    /// </summary>
    [GeneratedCode("xsd", "4.8.3928.0")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://jedeclare.com/ErreurDadsu")]
    public class gestionnaire
    {
        private string nomField;

        private string telField;

        private string faxField;

        private string[] mailField;

        /// <remarks />
        public string nom
        {
            get
            {
                return this.nomField;
            }
            set
            {
                this.nomField = value;
            }
        }

        /// <remarks />
        public string tel
        {
            get
            {
                return this.telField;
            }
            set
            {
                this.telField = value;
            }
        }

        /// <remarks />
        public string fax
        {
            get
            {
                return this.faxField;
            }
            set
            {
                this.faxField = value;
            }
        }

        /// <remarks />
        [XmlElement("mail")]
        public string[] mail
        {
            get
            {
                return this.mailField;
            }
            set
            {
                this.mailField = value;
            }
        }
    }

    /// <summary>
    /// Classe du dossier comptable de l'erreur DADSU
    /// </summary>
    [GeneratedCode("xsd", "4.8.3928.0")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://jedeclare.com/ErreurDadsu")]
    public class dossierComptable
    {
        private string sirenField;

        private string rsField;

        public string siren
        {
            get
            {
                return this.sirenField;
            }
            set
            {
                this.sirenField = value;
            }
        }

        public string rs
        {
            get
            {
                return this.rsField;
            }
            set
            {
                this.rsField = value;
            }
        }
    }

    #region ErreurArsCommune

    [GeneratedCode("xsd", "4.8.3928.0")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://jedeclare.com/ErreurArsCommune")]
    [XmlRoot(Namespace = "http://jedeclare.com/ErreurArsCommune", IsNullable = false)]
    public class ErreurArsCommune
    {
        private depot depotField;

        private dossierComptable1 dossierComptableField;

        private compteRendu compteRenduField;

        private gestionnaire1 gestionnaireField;

        private erreurDepot[] erreurDepotField;

        private erreurTD[] erreurTeledeclarationField;

        private erreurTP[] erreurTelepaiementField;

        private erreurFormulaire[] erreurFormulaireField;

        private erreurEntreprise1[] erreurEntrepriseField;

        private erreurEtablissement1[] erreurEtablissementField;

        private erreurSalarie1[] erreurSalarieField;

        private erreurHonoraire1[] erreurHonoraireField;

        private erreurDSN[] erreurDSNField;

        private erreurSansType[] erreurSansTypeField;

        /// <remarks />
        public depot depot
        {
            get
            {
                return this.depotField;
            }
            set
            {
                this.depotField = value;
            }
        }

        /// <remarks />
        public dossierComptable1 dossierComptable
        {
            get
            {
                return this.dossierComptableField;
            }
            set
            {
                this.dossierComptableField = value;
            }
        }

        /// <remarks />
        public compteRendu compteRendu
        {
            get
            {
                return this.compteRenduField;
            }
            set
            {
                this.compteRenduField = value;
            }
        }

        /// <remarks />
        public gestionnaire1 gestionnaire
        {
            get
            {
                return this.gestionnaireField;
            }
            set
            {
                this.gestionnaireField = value;
            }
        }

        /// <remarks />
        [XmlElement("erreurDepot")]
        public erreurDepot[] erreurDepot
        {
            get
            {
                return this.erreurDepotField;
            }
            set
            {
                this.erreurDepotField = value;
            }
        }

        /// <remarks />
        [XmlElement("erreurTeledeclaration")]
        public erreurTD[] erreurTeledeclaration
        {
            get
            {
                return this.erreurTeledeclarationField;
            }
            set
            {
                this.erreurTeledeclarationField = value;
            }
        }

        /// <remarks />
        [XmlElement("erreurTelepaiement")]
        public erreurTP[] erreurTelepaiement
        {
            get
            {
                return this.erreurTelepaiementField;
            }
            set
            {
                this.erreurTelepaiementField = value;
            }
        }

        /// <remarks />
        [XmlElement("erreurFormulaire")]
        public erreurFormulaire[] erreurFormulaire
        {
            get
            {
                return this.erreurFormulaireField;
            }
            set
            {
                this.erreurFormulaireField = value;
            }
        }

        /// <remarks />
        [XmlElement("erreurEntreprise")]
        public erreurEntreprise1[] erreurEntreprise
        {
            get
            {
                return this.erreurEntrepriseField;
            }
            set
            {
                this.erreurEntrepriseField = value;
            }
        }

        /// <remarks />
        [XmlElement("erreurEtablissement")]
        public erreurEtablissement1[] erreurEtablissement
        {
            get
            {
                return this.erreurEtablissementField;
            }
            set
            {
                this.erreurEtablissementField = value;
            }
        }

        /// <remarks />
        [XmlElement("erreurSalarie")]
        public erreurSalarie1[] erreurSalarie
        {
            get
            {
                return this.erreurSalarieField;
            }
            set
            {
                this.erreurSalarieField = value;
            }
        }

        /// <remarks />
        [XmlElement("erreurHonoraire")]
        public erreurHonoraire1[] erreurHonoraire
        {
            get
            {
                return this.erreurHonoraireField;
            }
            set
            {
                this.erreurHonoraireField = value;
            }
        }

        /// <remarks />
        [XmlElement("erreurDSN")]
        public erreurDSN[] erreurDSN
        {
            get
            {
                return this.erreurDSNField;
            }
            set
            {
                this.erreurDSNField = value;
            }
        }

        /// <remarks />
        [XmlElement("erreurSansType")]
        public erreurSansType[] erreurSansType
        {
            get
            {
                return this.erreurSansTypeField;
            }
            set
            {
                this.erreurSansTypeField = value;
            }
        }
    }

    #endregion
}
