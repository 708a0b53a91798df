using System.Xml.Serialization;

// 
// Ce code source a été généré automatiquement par xsd.
// 

namespace BRIDATO.Teledeclaration.Metier.NetEntreprise
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.gip-mds.fr/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.gip-mds.fr/", IsNullable=false)]
    public class rapport : rapport_comp_type {
        
        private string identifiantField;
        
        private string typeField;
        
        private string profilField;
        
        private string versionField;

        private string messageField;

        /// <remarks/>
        public rapport() {
            this.versionField = "v01r09";
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string identifiant {
            get {
                return this.identifiantField;
            }
            set {
                this.identifiantField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string profil {
            get {
                return this.profilField;
            }
            set {
                this.profilField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute("v01r09")]
        public string version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.gip-mds.fr/")]
    public class rapport_comp_type {
        
        private object itemField;
        
        private declaration_type[] declarationField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("bordereau", typeof(bordereau_type), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("envoi", typeof(envoi_type), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("declaration", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public declaration_type[] declaration {
            get {
                return this.declarationField;
            }
            set {
                this.declarationField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.gip-mds.fr/")]
    public class bordereau_type {
        
        private bordereau_identification_type bordereau_identificationField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bordereau_identification_type bordereau_identification {
            get {
                return this.bordereau_identificationField;
            }
            set {
                this.bordereau_identificationField = value;
            }
        }
    }
}
