// Types que nomment les types du service WSASP sans que leur définition soit ici : seulement ce que ces types en utilisent.
namespace WSDorviLin {
    using System.Xml.Serialization;

    /// <summary>
    /// Every type carries the same XML namespace. XmlSerializer matches element and xsi:type names
    /// by namespace and class name, so changing either on one type changes what is written and
    /// accepted for it.
    /// </summary>
    [XmlTypeAttribute(Namespace="http://dorvilin.fr/mb/webservices")] public enum DeclarationTypeCode { }
    [XmlTypeAttribute(Namespace="http://dorvilin.fr/mb/webservices")] public enum Civility { }
    [XmlTypeAttribute(Namespace="http://dorvilin.fr/mb/webservices")] public enum TeleProcedure { }
    [XmlTypeAttribute(Namespace="http://dorvilin.fr/mb/webservices")] public class Recipient { }
    [XmlTypeAttribute(Namespace="http://dorvilin.fr/mb/webservices")] public class Address { }
    [XmlTypeAttribute(Namespace="http://dorvilin.fr/mb/webservices")] public class ModificationAccountTeleProcedureSubscriptions { }
    /// <summary>
    /// InscriptionAccount is an Account, and each declaration class below is a Declaration through
    /// its branch: DeclarationDucs through SocialDeclaration, and the fiscal ones through
    /// FiscalDeclaration.
    /// </summary>
    [XmlTypeAttribute(Namespace="http://dorvilin.fr/mb/webservices")] public class InscriptionAccount : Account { }
    [XmlTypeAttribute(Namespace="http://dorvilin.fr/mb/webservices")] public class DeclarationOga : Declaration { }
    [XmlTypeAttribute(Namespace="http://dorvilin.fr/mb/webservices")] public class SocialDeclaration : Declaration { }
    [XmlTypeAttribute(Namespace="http://dorvilin.fr/mb/webservices")] public class DeclarationDucs : SocialDeclaration { }
    [XmlTypeAttribute(Namespace="http://dorvilin.fr/mb/webservices")] public class FiscalDeclaration : Declaration { }
    [XmlTypeAttribute(Namespace="http://dorvilin.fr/mb/webservices")] public class DeclarationIr : FiscalDeclaration { }
    [XmlTypeAttribute(Namespace="http://dorvilin.fr/mb/webservices")] public class DeclarationPart : FiscalDeclaration { }
    [XmlTypeAttribute(Namespace="http://dorvilin.fr/mb/webservices")] public class DeclarationRequete : FiscalDeclaration { }
    [XmlTypeAttribute(Namespace="http://dorvilin.fr/mb/webservices")] public class DeclarationTva : FiscalDeclaration { }
    [XmlTypeAttribute(Namespace="http://dorvilin.fr/mb/webservices")] public class DeclarationPaiement : FiscalDeclaration { }
    [XmlTypeAttribute(Namespace="http://dorvilin.fr/mb/webservices")] public class DeclarationTdfc : FiscalDeclaration { }
}
