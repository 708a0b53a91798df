#pragma warning disable // Disable all warnings

namespace WSDorviLinBRIDATOClients.AccountContracts
{
    using System = global::System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    
  


    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.4.0.0 (NJsonSchema v11.3.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class RestAccountAdmin 
    {
        [JsonProperty("adminAccountId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string AdminAccountId { get; set; }
    
        [JsonProperty("login", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Login { get; set; }
    
        [JsonProperty("label", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Label { get; set; }
    
        [JsonProperty("role", Required = Required.Always)]
        [Required(AllowEmptyStrings = true)]
        [JsonConverter(typeof(StringEnumConverter))]
        public RestAccountAdminRole Role { get; set; }
    
        [JsonProperty("state", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter))]
        public RestAccountAdminState? State { get; set; }
    
        [JsonProperty("mailbox", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Mailbox { get; set; }
    
        [JsonProperty("emailContact", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string EmailContact { get; set; }
    
        [JsonProperty("creationDate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.DateTimeOffset? CreationDate { get; set; }
    
        [JsonProperty("password", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Password { get; set; }
    
        [JsonProperty("passwordExpirationEnabled", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? PasswordExpirationEnabled { get; set; }
    
        [JsonProperty("passwordExpirationForced", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? PasswordExpirationForced { get; set; }
    
        [JsonProperty("lastPasswordResetDate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.DateTimeOffset? LastPasswordResetDate { get; set; }
    
        [JsonProperty("lastPasswordExpirationAlertDate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.DateTimeOffset? LastPasswordExpirationAlertDate { get; set; }
    
        [JsonProperty("lastConnectionSuccessDate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.DateTimeOffset? LastConnectionSuccessDate { get; set; }
    
        [JsonProperty("lastConnectionFailureDate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.DateTimeOffset? LastConnectionFailureDate { get; set; }
    
        [JsonProperty("nbConnectionFailures", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? NbConnectionFailures { get; set; }
    
        [JsonProperty("portals", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<string> Portals { get; set; }
    
    
    }

   

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.4.0.0 (NJsonSchema v11.3.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class RestAccountAdminList 
    {
        [JsonProperty("total", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? Total { get; set; }
    
        [JsonProperty("count", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? Count { get; set; }
    
        [JsonProperty("limit", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? Limit { get; set; }
    
        [JsonProperty("start", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? Start { get; set; }
    
        [JsonProperty("links", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public RestLinks Links { get; set; }
    
        [JsonProperty("admins", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<RestAccountAdmin> Admins { get; set; }
    
    
    }

   

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.4.0.0 (NJsonSchema v11.3.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class RestAccountAdminSearchForm 
    {
        [JsonProperty("portal", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Portal { get; set; }
    
        [JsonProperty("login", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Login { get; set; }
    
        [JsonProperty("role", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter))]
        public RestAccountAdminSearchFormRole? Role { get; set; }
    
        [JsonProperty("state", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter))]
        public RestAccountAdminSearchFormState? State { get; set; }
    
        [JsonProperty("email", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [System.ComponentModel.DataAnnotations.RegularExpression("^[^\\s]{5,}$")]
        public string Email { get; set; }
    
    
    }

   

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.4.0.0 (NJsonSchema v11.3.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class RestAccountAdminStateUpdateForm 
    {
        [JsonProperty("action", Required = Required.Always)]
        [Required(AllowEmptyStrings = true)]
        [JsonConverter(typeof(StringEnumConverter))]
        public RestAccountAdminStateUpdateFormAction Action { get; set; }
    
        [JsonProperty("comments", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [System.ComponentModel.DataAnnotations.StringLength(150)]
        public string Comments { get; set; }
    
    
    }

   

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.4.0.0 (NJsonSchema v11.3.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class RestAccountBilling 
    {
        [JsonProperty("billingProfileId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string BillingProfileId { get; set; }
    
        [JsonProperty("profile", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter))]
        public RestAccountBillingProfile? Profile { get; set; }
    
        [JsonProperty("portal", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Portal { get; set; }
    
        [JsonProperty("startDate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.DateTimeOffset? StartDate { get; set; }
    
        [JsonProperty("quantityPlanned", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? QuantityPlanned { get; set; }
    
        [JsonProperty("quantityMinimum", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? QuantityMinimum { get; set; }
    
        [JsonProperty("quantityEdiReader", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? QuantityEdiReader { get; set; }
    
        [JsonProperty("vatNumber", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [System.ComponentModel.DataAnnotations.RegularExpression("[A-Z]{2}[A-Z0-9\\+\\*]{2,12}")]
        public string VatNumber { get; set; }
    
        [JsonProperty("stepCodes", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<string> StepCodes { get; set; }
    
        [JsonProperty("payment", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public RestAccountPayment Payment { get; set; }
    
        [JsonProperty("mode", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter))]
        public RestAccountBillingMode? Mode { get; set; }
    
        [JsonProperty("contact", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public RestBillingContact Contact { get; set; }
    
        [JsonProperty("address", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public RestFullAddress Address { get; set; }
    
    
    }

   

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.4.0.0 (NJsonSchema v11.3.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class RestAccountClient 
    {
        [JsonProperty("clientAccountId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ClientAccountId { get; set; }
    
        [JsonProperty("parentAccountId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ParentAccountId { get; set; }
    
        [JsonProperty("portal", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Portal { get; set; }
    
        [JsonProperty("login", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Login { get; set; }
    
        [JsonProperty("label", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [System.ComponentModel.DataAnnotations.StringLength(35)]
        public string Label { get; set; }
    
        [JsonProperty("type", Required = Required.Always)]
        [Required(AllowEmptyStrings = true)]
        [JsonConverter(typeof(StringEnumConverter))]
        public RestAccountClientType Type { get; set; }
    
        [JsonProperty("role", Required = Required.Always)]
        [Required(AllowEmptyStrings = true)]
        [JsonConverter(typeof(StringEnumConverter))]
        public RestAccountClientRole Role { get; set; }
    
        [JsonProperty("test", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? Test { get; set; }
    
        [JsonProperty("registrationNumber", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? RegistrationNumber { get; set; }
    
        [JsonProperty("siren", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [System.ComponentModel.DataAnnotations.RegularExpression("[0-9]{9}")]
        public string Siren { get; set; }
    
        [JsonProperty("nic", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [System.ComponentModel.DataAnnotations.RegularExpression("[0-9]{5}")]
        public string Nic { get; set; }
    
        [JsonProperty("state", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter))]
        public RestAccountClientState? State { get; set; }
    
        [JsonProperty("mailbox", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? Mailbox { get; set; }
    
        [JsonProperty("mailboxName", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string MailboxName { get; set; }
    
        [JsonProperty("creationDate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.DateTimeOffset? CreationDate { get; set; }
    
        [JsonProperty("lastConnectionSuccessDate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.DateTimeOffset? LastConnectionSuccessDate { get; set; }
    
        [JsonProperty("autonomous", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? Autonomous { get; set; }
    
        [JsonProperty("pedNumber", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [System.ComponentModel.DataAnnotations.RegularExpression("[0-9]{7}")]
        public string PedNumber { get; set; }
    
        [JsonProperty("ogaNumber", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [System.ComponentModel.DataAnnotations.RegularExpression("[0-9]{4}[0-9A-Z][0-9]")]
        public string OgaNumber { get; set; }
    
        [JsonProperty("accountantNumber", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [System.ComponentModel.DataAnnotations.RegularExpression("(((0[1-9])|([1-9][0-9]))[0-9]{8}((0[1-9])|([1-9][0-9])))|(000000000000)|(999999999999)")]
        public string AccountantNumber { get; set; }
    
        [JsonProperty("fiscalNumber", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [System.ComponentModel.DataAnnotations.RegularExpression("[0-9]{13}")]
        public string FiscalNumber { get; set; }
    
        [JsonProperty("socialAgentName", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [System.ComponentModel.DataAnnotations.StringLength(35)]
        public string SocialAgentName { get; set; }
    
        [JsonProperty("banks", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<RestBankingInstitution> Banks { get; set; }
    
        [JsonProperty("administrativeContact", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public RestSimpleContact AdministrativeContact { get; set; }
    
        [JsonProperty("billing", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public RestAccountBilling Billing { get; set; }
    
        [JsonProperty("subaccounts", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public RestSubaccounts Subaccounts { get; set; }
    
        [JsonProperty("teleprocedures", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<RestTeleprocedure> Teleprocedures { get; set; }
    
        [JsonProperty("options", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public RestAccountOptions Options { get; set; }
    
        [JsonProperty("settings", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public RestAccountSettings Settings { get; set; }
    
        [JsonProperty("password", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Password { get; set; }
    
        [JsonProperty("passwordLockoutEnabled", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? PasswordLockoutEnabled { get; set; }
    
        [JsonProperty("passwordExpirationEnabled", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? PasswordExpirationEnabled { get; set; }
    
        [JsonProperty("passwordExpirationForced", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? PasswordExpirationForced { get; set; }
    
        [JsonProperty("lastPasswordResetDate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.DateTimeOffset? LastPasswordResetDate { get; set; }
    
        [JsonProperty("lastPasswordExpirationAlertDate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.DateTimeOffset? LastPasswordExpirationAlertDate { get; set; }
    
        [JsonProperty("lastConnectionFailureDate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.DateTimeOffset? LastConnectionFailureDate { get; set; }
    
        [JsonProperty("nbConnectionFailures", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? NbConnectionFailures { get; set; }
    
        [JsonProperty("subscriber", Required = Required.Always)]
        [Required]
        public RestFullContact Subscriber { get; set; } = new RestFullContact();
    
        [JsonProperty("address", Required = Required.Always)]
        [Required]
        public RestFullAddress Address { get; set; } = new RestFullAddress();
    
        [JsonProperty("technicalContact", Required = Required.Always)]
        [Required]
        public RestSimpleContact TechnicalContact { get; set; } = new RestSimpleContact();
    
        [JsonProperty("gdprContact", Required = Required.Always)]
        [Required]
        public RestGdprContact GdprContact { get; set; } = new RestGdprContact();
    
    
    }

   

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.4.0.0 (NJsonSchema v11.3.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class RestAccountClientLight 
    {
        [JsonProperty("clientAccountId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ClientAccountId { get; set; }
    
        [JsonProperty("portal", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Portal { get; set; }
    
        [JsonProperty("login", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Login { get; set; }
    
        [JsonProperty("label", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [System.ComponentModel.DataAnnotations.StringLength(35)]
        public string Label { get; set; }
    
        [JsonProperty("type", Required = Required.Always)]
        [Required(AllowEmptyStrings = true)]
        [JsonConverter(typeof(StringEnumConverter))]
        public RestAccountClientLightType Type { get; set; }
    
        [JsonProperty("role", Required = Required.Always)]
        [Required(AllowEmptyStrings = true)]
        [JsonConverter(typeof(StringEnumConverter))]
        public RestAccountClientLightRole Role { get; set; }
    
        [JsonProperty("test", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? Test { get; set; }
    
        [JsonProperty("registrationNumber", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? RegistrationNumber { get; set; }
    
        [JsonProperty("siren", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [System.ComponentModel.DataAnnotations.RegularExpression("[0-9]{9}")]
        public string Siren { get; set; }
    
        [JsonProperty("nic", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [System.ComponentModel.DataAnnotations.RegularExpression("[0-9]{5}")]
        public string Nic { get; set; }
    
        [JsonProperty("state", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter))]
        public RestAccountClientLightState? State { get; set; }
    
        [JsonProperty("mailbox", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? Mailbox { get; set; }
    
        [JsonProperty("mailboxName", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string MailboxName { get; set; }
    
        [JsonProperty("creationDate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.DateTimeOffset? CreationDate { get; set; }
    
        [JsonProperty("lastConnectionSuccessDate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.DateTimeOffset? LastConnectionSuccessDate { get; set; }
    }

   


   


   
}

#pragma warning restore  // Enable all warnings
