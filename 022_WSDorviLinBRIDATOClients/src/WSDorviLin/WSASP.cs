namespace WSDorviLin {
    using System;
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Xml.Serialization;
    
    
    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(Namespace="http://dorvilin.fr/mb/webservices")]
    public class Employee {
        
        private string nameField;

        private string firstNameField;

        private string nationalHealthCodeField;

        private System.DateTime employmentDateField;

        private System.DateTime birthDateField;

        private string birthCityField;

        private string birthCountryField;

        [XmlElementAttribute(Order=0)]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [XmlElementAttribute(Order=1)]
        public string firstName {
            get {
                return this.firstNameField;
            }
            set {
                this.firstNameField = value;
            }
        }
        
        [XmlElementAttribute(Order=2)]
        public string nationalHealthCode {
            get {
                return this.nationalHealthCodeField;
            }
            set {
                this.nationalHealthCodeField = value;
            }
        }
        
        [XmlElementAttribute(DataType="date", Order=3)]
        public System.DateTime employmentDate {
            get {
                return this.employmentDateField;
            }
            set {
                this.employmentDateField = value;
            }
        }
        
        [XmlElementAttribute(DataType="date", Order=4)]
        public System.DateTime birthDate {
            get {
                return this.birthDateField;
            }
            set {
                this.birthDateField = value;
            }
        }
        
        [XmlElementAttribute(Order=5)]
        public string birthCity {
            get {
                return this.birthCityField;
            }
            set {
                this.birthCityField = value;
            }
        }
        
        [XmlElementAttribute(Order=6)]
        public string birthCountry {
            get {
                return this.birthCountryField;
            }
            set {
                this.birthCountryField = value;
            }
        }
    }
    
    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(Namespace="http://dorvilin.fr/mb/webservices")]
    public class DeclaredCompany {
        
        private long compagnyIdField;

        private string compagnySiretField;

        private string corporateNameField;

        private long manpower_911_920Field;

        private long manpower_912_921Field;

        private decimal contributionAmountField;

        private string accountOPSField;

        private StateDetail[] stateHistoryField;

        [XmlElementAttribute(Order=0)]
        public long compagnyId {
            get {
                return this.compagnyIdField;
            }
            set {
                this.compagnyIdField = value;
            }
        }
        
        [XmlElementAttribute(Order=1)]
        public string compagnySiret {
            get {
                return this.compagnySiretField;
            }
            set {
                this.compagnySiretField = value;
            }
        }
        
        [XmlElementAttribute(Order=2)]
        public string corporateName {
            get {
                return this.corporateNameField;
            }
            set {
                this.corporateNameField = value;
            }
        }
        
        [XmlElementAttribute(Order=3)]
        public long manpower_911_920 {
            get {
                return this.manpower_911_920Field;
            }
            set {
                this.manpower_911_920Field = value;
            }
        }
        
        [XmlElementAttribute(Order=4)]
        public long manpower_912_921 {
            get {
                return this.manpower_912_921Field;
            }
            set {
                this.manpower_912_921Field = value;
            }
        }
        
        [XmlElementAttribute(Order=5)]
        public decimal contributionAmount {
            get {
                return this.contributionAmountField;
            }
            set {
                this.contributionAmountField = value;
            }
        }
        
        [XmlElementAttribute(Order=6)]
        public string accountOPS {
            get {
                return this.accountOPSField;
            }
            set {
                this.accountOPSField = value;
            }
        }
        
        [XmlArrayAttribute(Order=7)]
        [XmlArrayItemAttribute("stateDetail", IsNullable=false)]
        public StateDetail[] stateHistory {
            get {
                return this.stateHistoryField;
            }
            set {
                this.stateHistoryField = value;
            }
        }
    }
    
    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(Namespace="http://dorvilin.fr/mb/webservices")]
    public class StateDetail : State {
        
        private string detailledLabelField;

        [XmlElementAttribute(Order=0)]
        public string detailledLabel {
            get {
                return this.detailledLabelField;
            }
            set {
                this.detailledLabelField = value;
            }
        }
    }
    
    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(Namespace="http://dorvilin.fr/mb/webservices")]
    [XmlIncludeAttribute(typeof(DeclarationState_base))]
    [XmlIncludeAttribute(typeof(DeclarationStateHistory))]
    [XmlIncludeAttribute(typeof(InterchangeState_base))]
    [XmlIncludeAttribute(typeof(InterchangeStateHistory))]
    [XmlIncludeAttribute(typeof(StateDetail))]
    public class State {
        
        private string nameField;

        private string labelField;

        private bool isErrorField;

        private bool isFinalField;

        private System.DateTime dateField;

        [XmlElementAttribute(Order=0)]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [XmlElementAttribute(Order=1)]
        public string label {
            get {
                return this.labelField;
            }
            set {
                this.labelField = value;
            }
        }
        
        [XmlElementAttribute(Order=2)]
        public bool isError {
            get {
                return this.isErrorField;
            }
            set {
                this.isErrorField = value;
            }
        }
        
        [XmlElementAttribute(Order=3)]
        public bool isFinal {
            get {
                return this.isFinalField;
            }
            set {
                this.isFinalField = value;
            }
        }
        
        [XmlElementAttribute(Order=4)]
        public System.DateTime date {
            get {
                return this.dateField;
            }
            set {
                this.dateField = value;
            }
        }
    }
    
    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(Namespace="http://dorvilin.fr/mb/webservices")]
    [XmlIncludeAttribute(typeof(DeclarationStateHistory))]
    public abstract class DeclarationState_base : State {
    }
    
    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(Namespace="http://dorvilin.fr/mb/webservices")]
    public class DeclarationStateHistory : DeclarationState_base {
        
        private StateDetail[] stateDetailsHistoryField;

        [XmlArrayAttribute(Order=0)]
        [XmlArrayItemAttribute("stateDetail", IsNullable=false)]
        public StateDetail[] stateDetailsHistory {
            get {
                return this.stateDetailsHistoryField;
            }
            set {
                this.stateDetailsHistoryField = value;
            }
        }
    }
    
    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(Namespace="http://dorvilin.fr/mb/webservices")]
    [XmlIncludeAttribute(typeof(InterchangeStateHistory))]
    public abstract class InterchangeState_base : State {
    }
    
    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(Namespace="http://dorvilin.fr/mb/webservices")]
    public class InterchangeStateHistory : InterchangeState_base {
        
        private StateDetail[] stateDetailsHistoryField;

        [XmlArrayAttribute(Order=0)]
        [XmlArrayItemAttribute("stateDetail", IsNullable=false)]
        public StateDetail[] stateDetailsHistory {
            get {
                return this.stateDetailsHistoryField;
            }
            set {
                this.stateDetailsHistoryField = value;
            }
        }
    }
    
    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(Namespace="http://dorvilin.fr/mb/webservices")]
    public class Declarant {
        
        private int positionField;

        private string nameField;

        private string fiscalNumberField;

        private string mailField;

        private string phoneNumberField;

        private string mobilNumberField;

        [XmlElementAttribute(Order=0)]
        public int position {
            get {
                return this.positionField;
            }
            set {
                this.positionField = value;
            }
        }
        
        [XmlElementAttribute(Order=1)]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [XmlElementAttribute(Order=2)]
        public string fiscalNumber {
            get {
                return this.fiscalNumberField;
            }
            set {
                this.fiscalNumberField = value;
            }
        }
        
        [XmlElementAttribute(Order=3)]
        public string mail {
            get {
                return this.mailField;
            }
            set {
                this.mailField = value;
            }
        }
        
        [XmlElementAttribute(Order=4)]
        public string phoneNumber {
            get {
                return this.phoneNumberField;
            }
            set {
                this.phoneNumberField = value;
            }
        }
        
        [XmlElementAttribute(Order=5)]
        public string mobilNumber {
            get {
                return this.mobilNumberField;
            }
            set {
                this.mobilNumberField = value;
            }
        }
    }
    
    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(Namespace="http://dorvilin.fr/mb/webservices")]
    public class PaymentInfosList {
        
        private PaymentInformation[] paymentInformationField;

        [XmlElementAttribute("paymentInformation", Order=0)]
        public PaymentInformation[] paymentInformation {
            get {
                return this.paymentInformationField;
            }
            set {
                this.paymentInformationField = value;
            }
        }
    }
    
    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(Namespace="http://dorvilin.fr/mb/webservices")]
    public class PaymentInformation {
        
        private string paymentReferenceField;

        private decimal amountField;

        private Rib ribField;

        private Iban ibanField;

        private string paymentTypeField;

        private int idField;

        private bool idFieldSpecified;

        [XmlElementAttribute(Order=0)]
        public string paymentReference {
            get {
                return this.paymentReferenceField;
            }
            set {
                this.paymentReferenceField = value;
            }
        }
        
        [XmlElementAttribute(Order=1)]
        public decimal amount {
            get {
                return this.amountField;
            }
            set {
                this.amountField = value;
            }
        }
        
        [XmlElementAttribute(IsNullable=true, Order=2)]
        public Rib rib {
            get {
                return this.ribField;
            }
            set {
                this.ribField = value;
            }
        }
        
        [XmlElementAttribute(IsNullable=true, Order=3)]
        public Iban iban {
            get {
                return this.ibanField;
            }
            set {
                this.ibanField = value;
            }
        }
        
        [XmlElementAttribute(Order=4)]
        public string paymentType {
            get {
                return this.paymentTypeField;
            }
            set {
                this.paymentTypeField = value;
            }
        }
        
        [XmlElementAttribute(Order=5)]
        public int id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool idSpecified {
            get {
                return this.idFieldSpecified;
            }
            set {
                this.idFieldSpecified = value;
            }
        }
    }
    
    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(Namespace="http://dorvilin.fr/mb/webservices")]
    public class Rib {
        
        private string bankCodeField;

        private string branchCodeField;

        private string ribKeyField;

        [XmlElementAttribute(Order=0)]
        public string bankCode {
            get {
                return this.bankCodeField;
            }
            set {
                this.bankCodeField = value;
            }
        }
        
        [XmlElementAttribute(Order=1)]
        public string branchCode {
            get {
                return this.branchCodeField;
            }
            set {
                this.branchCodeField = value;
            }
        }
        
        [XmlElementAttribute(Order=2)]
        public string ribKey {
            get {
                return this.ribKeyField;
            }
            set {
                this.ribKeyField = value;
            }
        }
    }
    
    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(Namespace="http://dorvilin.fr/mb/webservices")]
    public class Iban {
        
        private string countryCodeField;

        private string controlKeyField;

        private string bbanField;

        private string bicCodeField;

        [XmlElementAttribute(Order=0)]
        public string CountryCode {
            get {
                return this.countryCodeField;
            }
            set {
                this.countryCodeField = value;
            }
        }
        
        [XmlElementAttribute(Order=1)]
        public string ControlKey {
            get {
                return this.controlKeyField;
            }
            set {
                this.controlKeyField = value;
            }
        }
        
        [XmlElementAttribute(Order=2)]
        public string Bban {
            get {
                return this.bbanField;
            }
            set {
                this.bbanField = value;
            }
        }
        
        [XmlElementAttribute(Order=3)]
        public string BicCode {
            get {
                return this.bicCodeField;
            }
            set {
                this.bicCodeField = value;
            }
        }
    }
    
    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(Namespace="http://dorvilin.fr/mb/webservices")]
    public class FiscalForm {
        
        private string nameField;

        private int numberOfFiscalFormsField;

        private string versionField;

        [XmlElementAttribute(Order=0)]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [XmlElementAttribute(Order=1)]
        public int numberOfFiscalForms {
            get {
                return this.numberOfFiscalFormsField;
            }
            set {
                this.numberOfFiscalFormsField = value;
            }
        }
        
        [XmlElementAttribute(Order=2)]
        public string version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
    }
    
    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(Namespace="http://dorvilin.fr/mb/webservices")]
    public class DeclarationType {
        
        private DeclarationTypeCode codeField;

        private string libelleField;

        [XmlElementAttribute(Order=0)]
        public DeclarationTypeCode code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
            }
        }
        
        [XmlElementAttribute(Order=1)]
        public string libelle {
            get {
                return this.libelleField;
            }
            set {
                this.libelleField = value;
            }
        }
    }
    
    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(Namespace="http://dorvilin.fr/mb/webservices")]
    [XmlIncludeAttribute(typeof(DeclarationOga))]
    [XmlIncludeAttribute(typeof(SocialDeclaration))]
    [XmlIncludeAttribute(typeof(DeclarationDucs))]
    [XmlIncludeAttribute(typeof(FiscalDeclaration))]
    [XmlIncludeAttribute(typeof(DeclarationIr))]
    [XmlIncludeAttribute(typeof(DeclarationPart))]
    [XmlIncludeAttribute(typeof(DeclarationRequete))]
    [XmlIncludeAttribute(typeof(DeclarationTva))]
    [XmlIncludeAttribute(typeof(DeclarationPaiement))]
    [XmlIncludeAttribute(typeof(DeclarationTdfc))]
    public class Declaration {
        
        private string declarationIdField;

        private string declarantSiretField;

        private string numDossierField;

        private string nameDosierField;

        private Recipient recipientField;

        private System.Nullable<System.DateTime> periodStartField;

        private System.Nullable<System.DateTime> periodEndField;

        private string numInterchangeDestinataireField;

        private Interchange interchangeField;

        private DeclarationStateHistory[] statesHistoryField;

        private DeclarationType declarationTypeField;

        private string declarantSirenField;

        private string referenceClientField;

        private string referencePortailField;

        private string referenceCommuneField;

        private string numDossierDestinataireField;

        private string softwareNameField;

        private string softwareEditorField;

        [XmlElementAttribute(Order=0)]
        public string declarationId {
            get {
                return this.declarationIdField;
            }
            set {
                this.declarationIdField = value;
            }
        }
        
        [XmlElementAttribute(Order=1)]
        public string declarantSiret {
            get {
                return this.declarantSiretField;
            }
            set {
                this.declarantSiretField = value;
            }
        }
        
        [XmlElementAttribute(Order=2)]
        public string numDossier {
            get {
                return this.numDossierField;
            }
            set {
                this.numDossierField = value;
            }
        }
        
        [XmlElementAttribute(Order=3)]
        public string nameDosier {
            get {
                return this.nameDosierField;
            }
            set {
                this.nameDosierField = value;
            }
        }
        
        [XmlElementAttribute(Order=4)]
        public Recipient recipient {
            get {
                return this.recipientField;
            }
            set {
                this.recipientField = value;
            }
        }
        
        [XmlElementAttribute(DataType="date", IsNullable=true, Order=5)]
        public System.Nullable<System.DateTime> periodStart {
            get {
                return this.periodStartField;
            }
            set {
                this.periodStartField = value;
            }
        }
        
        [XmlElementAttribute(DataType="date", IsNullable=true, Order=6)]
        public System.Nullable<System.DateTime> periodEnd {
            get {
                return this.periodEndField;
            }
            set {
                this.periodEndField = value;
            }
        }
        
        [XmlElementAttribute(Order=7)]
        public string numInterchangeDestinataire {
            get {
                return this.numInterchangeDestinataireField;
            }
            set {
                this.numInterchangeDestinataireField = value;
            }
        }
        
        [XmlElementAttribute(Order=8)]
        public Interchange interchange {
            get {
                return this.interchangeField;
            }
            set {
                this.interchangeField = value;
            }
        }
        
        [XmlArrayAttribute(Order=9)]
        [XmlArrayItemAttribute("stateHistory", IsNullable=false)]
        public DeclarationStateHistory[] statesHistory {
            get {
                return this.statesHistoryField;
            }
            set {
                this.statesHistoryField = value;
            }
        }
        
        [XmlElementAttribute(Order=10)]
        public DeclarationType declarationType {
            get {
                return this.declarationTypeField;
            }
            set {
                this.declarationTypeField = value;
            }
        }
        
        [XmlElementAttribute(Order=11)]
        public string declarantSiren {
            get {
                return this.declarantSirenField;
            }
            set {
                this.declarantSirenField = value;
            }
        }
        
        [XmlElementAttribute(Order=12)]
        public string referenceClient {
            get {
                return this.referenceClientField;
            }
            set {
                this.referenceClientField = value;
            }
        }
        
        [XmlElementAttribute(Order=13)]
        public string referencePortail {
            get {
                return this.referencePortailField;
            }
            set {
                this.referencePortailField = value;
            }
        }
        
        [XmlElementAttribute(Order=14)]
        public string referenceCommune {
            get {
                return this.referenceCommuneField;
            }
            set {
                this.referenceCommuneField = value;
            }
        }
        
        [XmlElementAttribute(Order=15)]
        public string numDossierDestinataire {
            get {
                return this.numDossierDestinataireField;
            }
            set {
                this.numDossierDestinataireField = value;
            }
        }
        
        [XmlElementAttribute(Order=16)]
        public string softwareName {
            get {
                return this.softwareNameField;
            }
            set {
                this.softwareNameField = value;
            }
        }
        
        [XmlElementAttribute(Order=17)]
        public string softwareEditor {
            get {
                return this.softwareEditorField;
            }
            set {
                this.softwareEditorField = value;
            }
        }
    }
    
    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(Namespace="http://dorvilin.fr/mb/webservices")]
    public class Interchange {
        
        private string depositIdField;

        private int interchangeIdField;

        private System.DateTime depositDateField;

        private string depositSubjectField;

        private string numADSField;

        private System.DateTime adsDateField;

        private string aliasField;

        private string versionField;

        private bool isTestField;

        private Account deposantAccountField;

        private TeleProcedure teleProcedureField;

        private InterchangeStateHistory[] statesHistoryField;

        private string[] declarationIdsField;

        [XmlElementAttribute(Order=0)]
        public string depositId {
            get {
                return this.depositIdField;
            }
            set {
                this.depositIdField = value;
            }
        }
        
        [XmlElementAttribute(Order=1)]
        public int interchangeId {
            get {
                return this.interchangeIdField;
            }
            set {
                this.interchangeIdField = value;
            }
        }
        
        [XmlElementAttribute(Order=2)]
        public System.DateTime depositDate {
            get {
                return this.depositDateField;
            }
            set {
                this.depositDateField = value;
            }
        }
        
        [XmlElementAttribute(Order=3)]
        public string depositSubject {
            get {
                return this.depositSubjectField;
            }
            set {
                this.depositSubjectField = value;
            }
        }
        
        [XmlElementAttribute(Order=4)]
        public string numADS {
            get {
                return this.numADSField;
            }
            set {
                this.numADSField = value;
            }
        }
        
        [XmlElementAttribute(Order=5)]
        public System.DateTime adsDate {
            get {
                return this.adsDateField;
            }
            set {
                this.adsDateField = value;
            }
        }
        
        [XmlElementAttribute(Order=6)]
        public string alias {
            get {
                return this.aliasField;
            }
            set {
                this.aliasField = value;
            }
        }
        
        [XmlElementAttribute(IsNullable=true, Order=7)]
        public string version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
        
        [XmlElementAttribute(Order=8)]
        public bool isTest {
            get {
                return this.isTestField;
            }
            set {
                this.isTestField = value;
            }
        }
        
        [XmlElementAttribute(Order=9)]
        public Account deposantAccount {
            get {
                return this.deposantAccountField;
            }
            set {
                this.deposantAccountField = value;
            }
        }
        
        [XmlElementAttribute(Order=10)]
        public TeleProcedure teleProcedure {
            get {
                return this.teleProcedureField;
            }
            set {
                this.teleProcedureField = value;
            }
        }
        
        [XmlArrayAttribute(Order=11)]
        [XmlArrayItemAttribute("stateHistory", IsNullable=false)]
        public InterchangeStateHistory[] statesHistory {
            get {
                return this.statesHistoryField;
            }
            set {
                this.statesHistoryField = value;
            }
        }
        
        [XmlArrayAttribute(Order=12)]
        [XmlArrayItemAttribute("declarationId", IsNullable=false)]
        public string[] declarationIds {
            get {
                return this.declarationIdsField;
            }
            set {
                this.declarationIdsField = value;
            }
        }
    }
    
    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(Namespace="http://dorvilin.fr/mb/webservices")]
    [XmlIncludeAttribute(typeof(ModificationAccount))]
    [XmlIncludeAttribute(typeof(InscriptionAccount))]
    public class Account {
        
        private string nameField;

        private string socialAgentNameField;

        private string pedNumberField;

        private string passwordField;

        [XmlElementAttribute(Order=0)]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [XmlElementAttribute(Order=1)]
        public string socialAgentName {
            get {
                return this.socialAgentNameField;
            }
            set {
                this.socialAgentNameField = value;
            }
        }
        
        [XmlElementAttribute(Order=2)]
        public string pedNumber {
            get {
                return this.pedNumberField;
            }
            set {
                this.pedNumberField = value;
            }
        }
        
        [XmlElementAttribute(Order=3)]
        public string password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }
    }
    
    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(Namespace="http://dorvilin.fr/mb/webservices")]
    public class ModificationAccount : Account {
        
        private string compagnyNicField;

        private string corporateNameField;

        private FullContact subscriberField;

        private Address addressField;

        private ModificationAccountTeleProcedureSubscriptions teleProcedureSubscriptionsField;

        private SimpleContact techContactField;

        private SimpleContact mgrContactField;

        private string fiscalNumberField;

        private RgpdContact rgpdContactField;

        [XmlElementAttribute(Order=0)]
        public string compagnyNic {
            get {
                return this.compagnyNicField;
            }
            set {
                this.compagnyNicField = value;
            }
        }
        
        [XmlElementAttribute(Order=1)]
        public string corporateName {
            get {
                return this.corporateNameField;
            }
            set {
                this.corporateNameField = value;
            }
        }
        
        [XmlElementAttribute(Order=2)]
        public FullContact subscriber {
            get {
                return this.subscriberField;
            }
            set {
                this.subscriberField = value;
            }
        }
        
        [XmlElementAttribute(Order=3)]
        public Address address {
            get {
                return this.addressField;
            }
            set {
                this.addressField = value;
            }
        }
        
        [XmlElementAttribute(Order=4)]
        public ModificationAccountTeleProcedureSubscriptions teleProcedureSubscriptions {
            get {
                return this.teleProcedureSubscriptionsField;
            }
            set {
                this.teleProcedureSubscriptionsField = value;
            }
        }
        
        [XmlElementAttribute(Order=5)]
        public SimpleContact techContact {
            get {
                return this.techContactField;
            }
            set {
                this.techContactField = value;
            }
        }
        
        [XmlElementAttribute(Order=6)]
        public SimpleContact mgrContact {
            get {
                return this.mgrContactField;
            }
            set {
                this.mgrContactField = value;
            }
        }
        
        [XmlElementAttribute(Order=7)]
        public string fiscalNumber {
            get {
                return this.fiscalNumberField;
            }
            set {
                this.fiscalNumberField = value;
            }
        }
        
        [XmlElementAttribute(Order=8)]
        public RgpdContact rgpdContact {
            get {
                return this.rgpdContactField;
            }
            set {
                this.rgpdContactField = value;
            }
        }
    }
    
    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(Namespace="http://dorvilin.fr/mb/webservices")]
    public class FullContact : SimpleContact {
        
        private Civility civilityField;

        private string firstNameField;

        private string faxField;

        [XmlElementAttribute(Order=0)]
        public Civility civility {
            get {
                return this.civilityField;
            }
            set {
                this.civilityField = value;
            }
        }
        
        [XmlElementAttribute(Order=1)]
        public string firstName {
            get {
                return this.firstNameField;
            }
            set {
                this.firstNameField = value;
            }
        }
        
        [XmlElementAttribute(Order=2)]
        public string fax {
            get {
                return this.faxField;
            }
            set {
                this.faxField = value;
            }
        }
    }
    
    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(Namespace="http://dorvilin.fr/mb/webservices")]
    [XmlIncludeAttribute(typeof(RgpdContact))]
    [XmlIncludeAttribute(typeof(FullContact))]
    public class SimpleContact {
        
        private string nameField;

        private string phoneField;

        private string emailField;

        [XmlElementAttribute(Order=0)]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [XmlElementAttribute(Order=1)]
        public string phone {
            get {
                return this.phoneField;
            }
            set {
                this.phoneField = value;
            }
        }
        
        [XmlElementAttribute(Order=2)]
        public string email {
            get {
                return this.emailField;
            }
            set {
                this.emailField = value;
            }
        }
    }
    
    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(Namespace="http://dorvilin.fr/mb/webservices")]
    public class RgpdContact : SimpleContact {

        private string firstNameField;

        private string fonctionField;

        [XmlElementAttribute(Order=0)]
        public string firstName {
            get {
                return this.firstNameField;
            }
            set {
                this.firstNameField = value;
            }
        }

        [XmlElementAttribute(Order=1)]
        public string fonction {
            get {
                return this.fonctionField;
            }
            set {
                this.fonctionField = value;
            }
        }
    }
}
