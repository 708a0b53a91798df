using System;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace BRIDATO.Teledeclaration.Metier.NetEntreprise {

    /// <summary>
    /// Envoi du rapport de dépôt Net-Entreprises : identifiant du flux et date d'enregistrement.
    /// </summary>
    [XmlType(Namespace = "http://www.gip-mds.fr/")]
    public class envoi_type {
        /// <summary>
        /// Unqualified means child elements carry no namespace, while the type itself sits in the
        /// gip-mds namespace.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public envoi_identification_type envoi_identification { get; set; }
    }

    [XmlType(Namespace = "http://www.gip-mds.fr/")]
    public class envoi_identification_type {
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string idflux { get; set; }
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public DateTime date_enregistrement { get; set; }
    }

    [XmlType(Namespace = "http://www.gip-mds.fr/")]
    public class bordereau_identification_type { }

    [XmlType(Namespace = "http://www.gip-mds.fr/")]
    public class declaration_type { }
}
