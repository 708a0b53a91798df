namespace WSDorviLinBRIDATOClients.ArchiveContracts
{
    using System = global::System;

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.4.0.0 (NJsonSchema v11.3.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum RestArchiveDocumentType
    {

        [System.Runtime.Serialization.EnumMember(Value = @"DEPOSIT")]
        DEPOSIT = 0,

        [System.Runtime.Serialization.EnumMember(Value = @"INTERCHANGE")]
        INTERCHANGE = 1,

        [System.Runtime.Serialization.EnumMember(Value = @"DECLARATION")]
        DECLARATION = 2,

        [System.Runtime.Serialization.EnumMember(Value = @"GROUPING")]
        GROUPING = 3,

        [System.Runtime.Serialization.EnumMember(Value = @"REPORT")]
        REPORT = 4,

        [System.Runtime.Serialization.EnumMember(Value = @"BANK_STATEMENT")]
        BANK_STATEMENT = 5,

        [System.Runtime.Serialization.EnumMember(Value = @"DSN_BPIJ_SHEET")]
        DSN_BPIJ_SHEET = 6,

        [System.Runtime.Serialization.EnumMember(Value = @"DSN_PARAM_SHEET")]
        DSN_PARAM_SHEET = 7,
    }

}
