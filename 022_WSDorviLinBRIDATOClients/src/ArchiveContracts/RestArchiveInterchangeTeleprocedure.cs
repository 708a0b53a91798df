namespace WSDorviLinBRIDATOClients.ArchiveContracts
{
    using System = global::System;

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.4.0.0 (NJsonSchema v11.3.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum RestArchiveInterchangeTeleprocedure
    {

        [System.Runtime.Serialization.EnumMember(Value = @"TDFC")]
        TDFC = 0,

        [System.Runtime.Serialization.EnumMember(Value = @"TVA")]
        TVA = 1,

        [System.Runtime.Serialization.EnumMember(Value = @"PAIEMENT")]
        PAIEMENT = 2,

        [System.Runtime.Serialization.EnumMember(Value = @"REQUETE")]
        REQUETE = 3,

        [System.Runtime.Serialization.EnumMember(Value = @"PART")]
        PART = 4,

        [System.Runtime.Serialization.EnumMember(Value = @"IR")]
        IR = 5,

        [System.Runtime.Serialization.EnumMember(Value = @"DSI")]
        DSI = 6,

        [System.Runtime.Serialization.EnumMember(Value = @"DRP")]
        DRP = 7,

        [System.Runtime.Serialization.EnumMember(Value = @"OGA")]
        OGA = 8,

        [System.Runtime.Serialization.EnumMember(Value = @"TICPE")]
        TICPE = 9,

        [System.Runtime.Serialization.EnumMember(Value = @"AED")]
        AED = 10,

        [System.Runtime.Serialization.EnumMember(Value = @"DADSU")]
        DADSU = 11,

        [System.Runtime.Serialization.EnumMember(Value = @"DPAE")]
        DPAE = 12,

        [System.Runtime.Serialization.EnumMember(Value = @"DSN")]
        DSN = 13,

        [System.Runtime.Serialization.EnumMember(Value = @"DUCS")]
        DUCS = 14,
    }

}
