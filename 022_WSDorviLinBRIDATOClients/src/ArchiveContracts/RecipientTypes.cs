namespace WSDorviLinBRIDATOClients.ArchiveContracts
{
    using System = global::System;

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.4.0.0 (NJsonSchema v11.3.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum RecipientTypes
    {

        [System.Runtime.Serialization.EnumMember(Value = @"OGA")]
        OGA = 0,

        [System.Runtime.Serialization.EnumMember(Value = @"GPA")]
        GPA = 1,

        [System.Runtime.Serialization.EnumMember(Value = @"BANK")]
        BANK = 2,

        [System.Runtime.Serialization.EnumMember(Value = @"COMPANY")]
        COMPANY = 3,

        [System.Runtime.Serialization.EnumMember(Value = @"INDIVIDUAL")]
        INDIVIDUAL = 4,

        [System.Runtime.Serialization.EnumMember(Value = @"THIRD_PARTY_DECLARANT")]
        THIRD_PARTY_DECLARANT = 5,

        [System.Runtime.Serialization.EnumMember(Value = @"TAX_ADMINISTRATION")]
        TAX_ADMINISTRATION = 6,

        [System.Runtime.Serialization.EnumMember(Value = @"NET_ENTREPRISES")]
        NET_ENTREPRISES = 7,

        [System.Runtime.Serialization.EnumMember(Value = @"FRANCE_TRAVAIL")]
        FRANCE_TRAVAIL = 8,

        [System.Runtime.Serialization.EnumMember(Value = @"AGIRC_ARRCO")]
        AGIRC_ARRCO = 9,

        [System.Runtime.Serialization.EnumMember(Value = @"UCF_CIBTP")]
        UCF_CIBTP = 10,

        [System.Runtime.Serialization.EnumMember(Value = @"URSSAF")]
        URSSAF = 11,

        [System.Runtime.Serialization.EnumMember(Value = @"CNAV")]
        CNAV = 12,

        [System.Runtime.Serialization.EnumMember(Value = @"MSA")]
        MSA = 13,

        [System.Runtime.Serialization.EnumMember(Value = @"PED")]
        PED = 14,
    }

}
