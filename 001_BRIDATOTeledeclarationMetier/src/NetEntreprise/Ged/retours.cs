using System.Collections.Generic;
using System.Xml.Serialization;

namespace BRIDATO.Teledeclaration.Metier.NetEntreprise.Ged {

    /// <summary>
    /// Liste des retours des flux déposés (lister-retours-declarant / lister-retours-flux).
    /// </summary>
    [XmlRoot("retours")]
    public class retours {
        [XmlElement("flux")]
        public ListeNE<retoursFlux> Items { get; set; }
    }

    /// <summary>
    /// Fiches de paramétrage des organismes complémentaires d'un SIREN (lister-fiches-siren).
    /// </summary>
    [XmlRoot("fiches")]
    public class fiches {
        [XmlElement("declarant")]
        public ListeNE<fichesDeclarant> Items { get; set; }
    }

    /// <summary>
    /// Liste lue comme un tableau (Length) dont on retire les éléments traités (RemoveAt).
    /// </summary>
    public class ListeNE<T> : List<T> {
        public int Length => Count;
    }
}

namespace BRIDATO.Teledeclaration.Metier.NetEntreprise {

    public class retoursFlux {
        [XmlAttribute] public string id { get; set; }
        [XmlElement("retour")]
        public retoursFluxRetour[] retour { get; set; }
    }

    /// <summary>
    /// Un retour d'un flux : organisme (ops), délégataire, nature ("11" certificat de conformité),
    /// statut, dates de production et de publication (AAAAMMJJHHMMSS) et adresse du fichier.
    /// </summary>
    public class retoursFluxRetour {
        [XmlAttribute] public string id { get; set; }
        [XmlAttribute] public string statut { get; set; }
        [XmlAttribute] public string ops { get; set; }
        [XmlAttribute] public string delegataire { get; set; }
        [XmlAttribute] public string nature { get; set; }
        [XmlAttribute] public string production { get; set; }
        [XmlAttribute] public string publication { get; set; }
        [XmlAttribute] public string url { get; set; }
    }

    public class fichesDeclarant {
        [XmlElement("fiche")]
        public fichesDeclarantFiche[] fiche { get; set; }
    }

    public class fichesDeclarantFiche {
        [XmlAttribute] public string id { get; set; }
        [XmlAttribute] public string siren { get; set; }
        [XmlAttribute] public string producteur { get; set; }
        [XmlAttribute] public string production { get; set; }
        [XmlAttribute] public string publication { get; set; }
        [XmlAttribute] public string urlxml { get; set; }
        [XmlAttribute] public string urlpdf { get; set; }
    }
}
