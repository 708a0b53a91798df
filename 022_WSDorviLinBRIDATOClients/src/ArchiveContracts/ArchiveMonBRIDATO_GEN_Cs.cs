namespace WSDorviLinBRIDATOClients.ArchiveContracts {
    using System = global::System;
    using Teleprocedures = WSDorviLinBRIDATOClients.TeleprocedureContracts.Teleprocedures;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.4.0.0 (NJsonSchema v11.3.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class RestArchiveDeclarationBasic {
        
        [Newtonsoft.Json.JsonPropertyAttribute("archiveId", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ArchiveId { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("archiveDate", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<System.DateTimeOffset> ArchiveDate { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("deletionDate", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<System.DateTimeOffset> DeletionDate { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("state", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public System.Nullable<RestArchiveDeclarationBasicState> State { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("test", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<bool> Test { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("teleprocedure", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public System.Nullable<RestArchiveDeclarationBasicTeleprocedure> Teleprocedure { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("declarationType", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public RestDeclarationType DeclarationType { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("periodStartDate", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<System.DateTimeOffset> PeriodStartDate { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("periodEndDate", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<System.DateTimeOffset> PeriodEndDate { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("dueDate", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<System.DateTimeOffset> DueDate { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("declarant", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public RestArchiveDeclarant Declarant { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("recipient", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public RestArchiveRecipient Recipient { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("deposit", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public RestArchiveDepositBasic Deposit { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.4.0.0 (NJsonSchema v11.3.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class RestArchiveDeclarationList {
        
        [Newtonsoft.Json.JsonPropertyAttribute("total", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<int> Total { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("count", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<int> Count { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("limit", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<int> Limit { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("start", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<int> Start { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("links", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public RestLinks Links { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("archives", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<RestArchiveDeclarationBasic> Archives { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.4.0.0 (NJsonSchema v11.3.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class RestArchiveDeclarationSearchForm {
        
        [Newtonsoft.Json.JsonPropertyAttribute("depositStartDate", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<System.DateTimeOffset> DepositStartDate { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("depositEndDate", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<System.DateTimeOffset> DepositEndDate { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("siren", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Siren { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("nic", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Nic { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("rof", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Rof { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("spi", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        [System.ComponentModel.DataAnnotations.RegularExpressionAttribute("[0-9]{13}")]
        public string Spi { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("nir", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        [System.ComponentModel.DataAnnotations.RegularExpressionAttribute("([0-9]{13}|[0-9]{15})")]
        public string Nir { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("adsNumber", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AdsNumber { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("referenceSender", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ReferenceSender { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("test", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<bool> Test { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("teleprocedures", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore, ItemConverterType=typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public System.Collections.Generic.ICollection<Teleprocedures> Teleprocedures { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("declarationTypes", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore, ItemConverterType=typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public System.Collections.Generic.ICollection<DeclarationTypes> DeclarationTypes { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("recipientTypes", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore, ItemConverterType=typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public System.Collections.Generic.ICollection<RecipientTypes> RecipientTypes { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.4.0.0 (NJsonSchema v11.3.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class RestArchiveDeposit {
        
        [Newtonsoft.Json.JsonPropertyAttribute("uuid", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Uuid { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("archiveDate", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<System.DateTimeOffset> ArchiveDate { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("deletionDate", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<System.DateTimeOffset> DeletionDate { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("depositDate", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<System.DateTimeOffset> DepositDate { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("depositId", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DepositId { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("adsNumber", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AdsNumber { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("subject", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Subject { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("type", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Type { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("method", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Method { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("depositor", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public RestArchiveAccountClient Depositor { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.4.0.0 (NJsonSchema v11.3.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class RestArchiveDepositBasic {
        
        [Newtonsoft.Json.JsonPropertyAttribute("depositDate", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<System.DateTimeOffset> DepositDate { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("adsNumber", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AdsNumber { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("type", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Type { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("method", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Method { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("depositor", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public RestArchiveAccountClient Depositor { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.4.0.0 (NJsonSchema v11.3.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class RestArchiveDocument {
        
        [Newtonsoft.Json.JsonPropertyAttribute("documentId", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DocumentId { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("creationDate", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<System.DateTimeOffset> CreationDate { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("archiveDate", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<System.DateTimeOffset> ArchiveDate { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("deletionDate", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<System.DateTimeOffset> DeletionDate { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("type", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        [Newtonsoft.Json.JsonConverterAttribute(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public System.Nullable<RestArchiveDocumentType> Type { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("label", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Label { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("filename", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Filename { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("format", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Format { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("size", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Size { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("checksum", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public RestChecksum Checksum { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.4.0.0 (NJsonSchema v11.3.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class RestArchiveDocumentList {
        
        [Newtonsoft.Json.JsonPropertyAttribute("total", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<int> Total { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("documents", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<RestArchiveDocument> Documents { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.4.0.0 (NJsonSchema v11.3.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class RestArchiveDsnBpijSheet {
        
        [Newtonsoft.Json.JsonPropertyAttribute("archiveId", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ArchiveId { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("uuid", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Uuid { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("archiveDate", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<System.DateTimeOffset> ArchiveDate { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("deletionDate", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<System.DateTimeOffset> DeletionDate { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("publicationDate", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<System.DateTimeOffset> PublicationDate { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("reference", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Reference { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("company", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public RestDsnSheetCompany Company { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("declarant", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public RestDsnSheetDeclarant Declarant { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("cpam", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public RestDsnBpijSheetCpam Cpam { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("employee", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public RestDsnBpijSheetEmployee Employee { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("account", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public RestArchiveAccountClient Account { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.4.0.0 (NJsonSchema v11.3.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class RestArchiveDsnBpijSheetList {
        
        [Newtonsoft.Json.JsonPropertyAttribute("total", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<int> Total { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("count", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<int> Count { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("limit", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<int> Limit { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("start", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<int> Start { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("links", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public RestLinks Links { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("dsnBpijSheets", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<RestArchiveDsnBpijSheet> DsnBpijSheets { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.4.0.0 (NJsonSchema v11.3.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class RestArchiveDsnBpijSheetSearchForm {
        
        [Newtonsoft.Json.JsonPropertyAttribute("publicationStartDate", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<System.DateTimeOffset> PublicationStartDate { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("publicationEndDate", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<System.DateTimeOffset> PublicationEndDate { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("sirenDeclarant", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        [System.ComponentModel.DataAnnotations.RegularExpressionAttribute("[0-9]{9}")]
        public string SirenDeclarant { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("nicDeclarant", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        [System.ComponentModel.DataAnnotations.RegularExpressionAttribute("[0-9]{5}")]
        public string NicDeclarant { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("sirenCompany", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        [System.ComponentModel.DataAnnotations.RegularExpressionAttribute("[0-9]{9}")]
        public string SirenCompany { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("nicCompany", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        [System.ComponentModel.DataAnnotations.RegularExpressionAttribute("[0-9]{5}")]
        public string NicCompany { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("nir", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        [System.ComponentModel.DataAnnotations.RegularExpressionAttribute("([0-9]{13}|[0-9]{15})")]
        public string Nir { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("name", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("firstName", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string FirstName { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.4.0.0 (NJsonSchema v11.3.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class RestArchiveDsnParamSheet {
        
        [Newtonsoft.Json.JsonPropertyAttribute("archiveId", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ArchiveId { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("uuid", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Uuid { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("archiveDate", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<System.DateTimeOffset> ArchiveDate { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("deletionDate", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<System.DateTimeOffset> DeletionDate { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("publicationDate", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<System.DateTimeOffset> PublicationDate { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("reference", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Reference { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("company", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public RestDsnSheetCompany Company { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("declarant", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public RestDsnSheetDeclarant Declarant { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("producer", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public RestDsnSheetProducer Producer { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("account", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public RestArchiveAccountClient Account { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.4.0.0 (NJsonSchema v11.3.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class RestArchiveDsnParamSheetList {
        
        [Newtonsoft.Json.JsonPropertyAttribute("total", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<int> Total { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("count", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<int> Count { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("limit", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<int> Limit { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("start", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<int> Start { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("links", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public RestLinks Links { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("dsnParamSheets", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<RestArchiveDsnParamSheet> DsnParamSheets { get; set; }

    }

}
