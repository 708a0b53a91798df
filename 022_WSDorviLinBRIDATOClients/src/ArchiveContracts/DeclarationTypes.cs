namespace WSDorviLinBRIDATOClients.ArchiveContracts
{
    using System = global::System;

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.4.0.0 (NJsonSchema v11.3.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum DeclarationTypes
    {

        [System.Runtime.Serialization.EnumMember(Value = @"IDT")]
        IDT = 0,

        [System.Runtime.Serialization.EnumMember(Value = @"RBT")]
        RBT = 1,

        [System.Runtime.Serialization.EnumMember(Value = @"RAU")]
        RAU = 2,

        [System.Runtime.Serialization.EnumMember(Value = @"IAT")]
        IAT = 3,

        [System.Runtime.Serialization.EnumMember(Value = @"IDF")]
        IDF = 4,

        [System.Runtime.Serialization.EnumMember(Value = @"IDR")]
        IDR = 5,

        [System.Runtime.Serialization.EnumMember(Value = @"ILF")]
        ILF = 6,

        [System.Runtime.Serialization.EnumMember(Value = @"LIS")]
        LIS = 7,

        [System.Runtime.Serialization.EnumMember(Value = @"IAA")]
        IAA = 8,

        [System.Runtime.Serialization.EnumMember(Value = @"ICA")]
        ICA = 9,

        [System.Runtime.Serialization.EnumMember(Value = @"ICG")]
        ICG = 10,

        [System.Runtime.Serialization.EnumMember(Value = @"CAN")]
        CAN = 11,

        [System.Runtime.Serialization.EnumMember(Value = @"LAC")]
        LAC = 12,

        [System.Runtime.Serialization.EnumMember(Value = @"CRM")]
        CRM = 13,

        [System.Runtime.Serialization.EnumMember(Value = @"BCG")]
        BCG = 14,

        [System.Runtime.Serialization.EnumMember(Value = @"LOY")]
        LOY = 15,

        [System.Runtime.Serialization.EnumMember(Value = @"IPT")]
        IPT = 16,

        [System.Runtime.Serialization.EnumMember(Value = @"IPP")]
        IPP = 17,

        [System.Runtime.Serialization.EnumMember(Value = @"IS")]
        IS = 18,

        [System.Runtime.Serialization.EnumMember(Value = @"TS")]
        TS = 19,

        [System.Runtime.Serialization.EnumMember(Value = @"RCM")]
        RCM = 20,

        [System.Runtime.Serialization.EnumMember(Value = @"TAP")]
        TAP = 21,

        [System.Runtime.Serialization.EnumMember(Value = @"TVI")]
        TVI = 22,

        [System.Runtime.Serialization.EnumMember(Value = @"TIC")]
        TIC = 23,

        [System.Runtime.Serialization.EnumMember(Value = @"TCA")]
        TCA = 24,

        [System.Runtime.Serialization.EnumMember(Value = @"PIM")]
        PIM = 25,

        [System.Runtime.Serialization.EnumMember(Value = @"CVA")]
        CVA = 26,

        [System.Runtime.Serialization.EnumMember(Value = @"LOC")]
        LOC = 27,

        [System.Runtime.Serialization.EnumMember(Value = @"IR")]
        IR = 28,

        [System.Runtime.Serialization.EnumMember(Value = @"IFU")]
        IFU = 29,

        [System.Runtime.Serialization.EnumMember(Value = @"HON")]
        HON = 30,

        [System.Runtime.Serialization.EnumMember(Value = @"DEC")]
        DEC = 31,

        [System.Runtime.Serialization.EnumMember(Value = @"DPP")]
        DPP = 32,

        [System.Runtime.Serialization.EnumMember(Value = @"DPV")]
        DPV = 33,

        [System.Runtime.Serialization.EnumMember(Value = @"DQR")]
        DQR = 34,

        [System.Runtime.Serialization.EnumMember(Value = @"FEC")]
        FEC = 35,

        [System.Runtime.Serialization.EnumMember(Value = @"REP")]
        REP = 36,

        [System.Runtime.Serialization.EnumMember(Value = @"REV")]
        REV = 37,

        [System.Runtime.Serialization.EnumMember(Value = @"RQR")]
        RQR = 38,

        [System.Runtime.Serialization.EnumMember(Value = @"DUCS_901")]
        DUCS_901 = 39,

        [System.Runtime.Serialization.EnumMember(Value = @"DUCS_902")]
        DUCS_902 = 40,

        [System.Runtime.Serialization.EnumMember(Value = @"DUCS_903")]
        DUCS_903 = 41,

        [System.Runtime.Serialization.EnumMember(Value = @"DADSU_01")]
        DADSU_01 = 42,

        [System.Runtime.Serialization.EnumMember(Value = @"DADSU_02")]
        DADSU_02 = 43,

        [System.Runtime.Serialization.EnumMember(Value = @"DADSU_03")]
        DADSU_03 = 44,

        [System.Runtime.Serialization.EnumMember(Value = @"DADSU_04")]
        DADSU_04 = 45,

        [System.Runtime.Serialization.EnumMember(Value = @"DADSU_07")]
        DADSU_07 = 46,

        [System.Runtime.Serialization.EnumMember(Value = @"DADSU_08")]
        DADSU_08 = 47,

        [System.Runtime.Serialization.EnumMember(Value = @"DADSU_12")]
        DADSU_12 = 48,

        [System.Runtime.Serialization.EnumMember(Value = @"AED_15")]
        AED_15 = 49,

        [System.Runtime.Serialization.EnumMember(Value = @"DPAE")]
        DPAE = 50,

        [System.Runtime.Serialization.EnumMember(Value = @"DSN_01")]
        DSN_01 = 51,

        [System.Runtime.Serialization.EnumMember(Value = @"DSN_02")]
        DSN_02 = 52,

        [System.Runtime.Serialization.EnumMember(Value = @"DSN_04")]
        DSN_04 = 53,

        [System.Runtime.Serialization.EnumMember(Value = @"DSN_05")]
        DSN_05 = 54,

        [System.Runtime.Serialization.EnumMember(Value = @"DSN_06")]
        DSN_06 = 55,

        [System.Runtime.Serialization.EnumMember(Value = @"DSN_07")]
        DSN_07 = 56,

        [System.Runtime.Serialization.EnumMember(Value = @"DSN_08")]
        DSN_08 = 57,

        [System.Runtime.Serialization.EnumMember(Value = @"DSI")]
        DSI = 58,

        [System.Runtime.Serialization.EnumMember(Value = @"DRP")]
        DRP = 59,

        [System.Runtime.Serialization.EnumMember(Value = @"PPE")]
        PPE = 60,
    }

}
