namespace BRIDATO.Teledeclaration.Metier.JeDeclare
{


    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://jedeclare.com/Avis")]
    public enum typeDeclarationEnum
    {

        AAM,

        AAP,

        AAS,

        ABISDSN,

        ACF,

        ACL,

        ACM,

        ADM,

        ADP,

        ADS,

        AEE,

        AEM,

        AES,

        AFM,

        AFO,

        AFP,

        AFS,

        AGC,

        AGD,

        AGM,

        AGN,

        AGP,

        AIM,

        ALIASBQE,

        AM1,

        ANM,

        ANP,

        ANS,

        APD,

        AP1,

        AQW,

        ARE,

        ARL,

        ARM,

        ARN,

        ARP,

        ARRPM,

        ARS,

        AR1,

        AR2,

        AR3,

        AR4,

        ASM,

        ASS,

        AS01M,

        AS01P,

        AS01S,

        AS02M,

        AS02P,

        AS02S,

        AS03M,

        AS03P,

        AS03S,

        AS04M,

        AS04P,

        AS04S,

        AS05M,

        AS05P,

        AS05S,

        AS06M,

        AS06P,

        AS06S,

        AS07M,

        AS07S,

        AS1,

        ATAUXDSN,

        AUT,

        AYM,

        BAN,

        BB,

        BCG,

        BDD,

        BDP,

        BDT,

        BI,

        BIA,

        BILAN_AED,

        BILAN_CID,

        BILAN_DSIJ,

        BIS,

        BMX,

        BPJ,

        BT1,

        CCO,

        CDC,

        COM,

        CRACOSS,

        CRE,

        CRM,

        CRM_IP,

        CRM1,

        CRM2,

        CRM3,

        CRM4,

        CR1,

        CR2,

        CR3,

        CR4,

        CR5,

        CTL,

        CVA,

        DBP,

        DDJ,

        DEC,

        DEP,

        DFO,

        DIA,

        DIB,

        DIC,

        DIJ,

        DNA,

        DPAE,

        DPJ,

        DPJ_ECCV,

        DPJ_EPS,

        DQR,

        DQW,

        DRP,

        DSA,

        DSC,

        DSI,

        DSJ,

        [System.Xml.Serialization.XmlEnumAttribute("DSN-FP")]
        DSNFP,

        DTS,

        EB,

        EBP,

        ECA,

        ECH,

        ECV,

        EDJ,

        EHM,

        EHP,

        EHS,

        EI,

        ENA,

        ENI,

        ERI,

        ESR_A,

        ESR_P,

        FAC,

        FCO,

        FDO,

        FEC,

        FEN,

        FEX,

        FID,

        FLA,

        GAD,

        HON,

        IAA,

        IAT,

        IBP,

        ICA,

        ICG,

        IDF,

        IDJ,

        IDR,

        IDS,

        IDT,

        IFE,

        IFU,

        ILF,

        INC,

        IPP,

        IPT,

        IP1,

        IR,

        IS,

        ISA,

        ISI,

        ISS,

        IVO,

        JCC,

        JDC,

        LAM,

        LAT,

        LIC,

        LIS,

        LNW,

        LOC,

        LOY,

        MAB,

        MAB_P,

        MBC,

        MBQR,

        MBR,

        MBRECSV,

        MBREXML,

        MBREXMLC,

        MBREXMLI,

        MBREXMLO,

        MBREXMLR,

        NBP,

        NDJ,

        NPE,

        QBY,

        QWY,

        RACPA,

        RBT,

        RCM,

        RDD,

        RDDPNJ,

        RDE,

        REP,

        REV,

        RMA,

        RMR,

        RMT,

        RQR,

        RSAC,

        RSDPM,

        RSIBNS,

        RSIBS,

        RSIBSO,

        RSMENV,

        RSRCA,

        R80,

        R85,

        SUPP,

        TDS,

        TS,

        TYPE_21,

        TYPE_22,

        TYPE_30,

        TYPE_31,

        TYPE_33,

        TYPE_40,

        TYPE_41,

        TYPE_42,

        TYPE_43,

        TYPE_50,

        TYPE_60,

        TYPE_61,

        TYPE_61X,

        TYPE_62,

        TYPE_62X,

        TYPE_70,

        TYPE_71,

        TYPE_72,

        TYPE_73,

        TYPE_74,

        TYPE_75,

        TYPE_76,

        TYPE_77,

        TYPE_80,

        TYPE_82,

        TYPE_83,

        TYPE_84,

        TYPE_86,

        TYPE_93,

        TYPE_94,

        URS,

        URSSAF_TXT,

        U01,

        VAD,

        VID,

        XDM,

        XDS,

        XLS,

        XPM,

        XPS,

        YCA,

        YCE,

        YOR,

        YSA,

        ZOB,

        [System.Xml.Serialization.XmlEnumAttribute("01#01")]
        Item0101,

        [System.Xml.Serialization.XmlEnumAttribute("01#01#11")]
        Item010111,

        [System.Xml.Serialization.XmlEnumAttribute("01#01#12")]
        Item010112,

        [System.Xml.Serialization.XmlEnumAttribute("01#01#21")]
        Item010121,

        [System.Xml.Serialization.XmlEnumAttribute("01#01#22")]
        Item010122,

        [System.Xml.Serialization.XmlEnumAttribute("01#01#23")]
        Item010123,

        [System.Xml.Serialization.XmlEnumAttribute("01#01#24")]
        Item010124,

        [System.Xml.Serialization.XmlEnumAttribute("01#01#25")]
        Item010125,

        [System.Xml.Serialization.XmlEnumAttribute("01#01#26")]
        Item010126,

        [System.Xml.Serialization.XmlEnumAttribute("01#01#27")]
        Item010127,

        [System.Xml.Serialization.XmlEnumAttribute("01#01#28")]
        Item010128,

        [System.Xml.Serialization.XmlEnumAttribute("01#01#29")]
        Item010129,

        [System.Xml.Serialization.XmlEnumAttribute("01#01#30")]
        Item010130,

        [System.Xml.Serialization.XmlEnumAttribute("01#01#31")]
        Item010131,

        [System.Xml.Serialization.XmlEnumAttribute("01#01#32")]
        Item010132,

        [System.Xml.Serialization.XmlEnumAttribute("01#01#33")]
        Item010133,

        [System.Xml.Serialization.XmlEnumAttribute("01#01#34")]
        Item010134,

        [System.Xml.Serialization.XmlEnumAttribute("01#01#35")]
        Item010135,

        [System.Xml.Serialization.XmlEnumAttribute("01#01#36")]
        Item010136,

        [System.Xml.Serialization.XmlEnumAttribute("01#01#37")]
        Item010137,

        [System.Xml.Serialization.XmlEnumAttribute("01#01#38")]
        Item010138,

        [System.Xml.Serialization.XmlEnumAttribute("01#01#39")]
        Item010139,

        [System.Xml.Serialization.XmlEnumAttribute("01#01#40")]
        Item010140,

        [System.Xml.Serialization.XmlEnumAttribute("01#01#41")]
        Item010141,

        [System.Xml.Serialization.XmlEnumAttribute("01#02")]
        Item0102,

        [System.Xml.Serialization.XmlEnumAttribute("01#02#11")]
        Item010211,

        [System.Xml.Serialization.XmlEnumAttribute("01#02#12")]
        Item010212,

        [System.Xml.Serialization.XmlEnumAttribute("01#02#21")]
        Item010221,

        [System.Xml.Serialization.XmlEnumAttribute("01#02#22")]
        Item010222,

        [System.Xml.Serialization.XmlEnumAttribute("01#02#23")]
        Item010223,

        [System.Xml.Serialization.XmlEnumAttribute("01#02#24")]
        Item010224,

        [System.Xml.Serialization.XmlEnumAttribute("01#02#25")]
        Item010225,

        [System.Xml.Serialization.XmlEnumAttribute("01#02#26")]
        Item010226,

        [System.Xml.Serialization.XmlEnumAttribute("01#02#27")]
        Item010227,

        [System.Xml.Serialization.XmlEnumAttribute("01#02#28")]
        Item010228,

        [System.Xml.Serialization.XmlEnumAttribute("01#02#29")]
        Item010229,

        [System.Xml.Serialization.XmlEnumAttribute("01#02#30")]
        Item010230,

        [System.Xml.Serialization.XmlEnumAttribute("01#02#31")]
        Item010231,

        [System.Xml.Serialization.XmlEnumAttribute("01#02#32")]
        Item010232,

        [System.Xml.Serialization.XmlEnumAttribute("01#02#33")]
        Item010233,

        [System.Xml.Serialization.XmlEnumAttribute("01#02#34")]
        Item010234,

        [System.Xml.Serialization.XmlEnumAttribute("01#02#35")]
        Item010235,

        [System.Xml.Serialization.XmlEnumAttribute("01#02#36")]
        Item010236,

        [System.Xml.Serialization.XmlEnumAttribute("01#02#37")]
        Item010237,

        [System.Xml.Serialization.XmlEnumAttribute("01#02#38")]
        Item010238,

        [System.Xml.Serialization.XmlEnumAttribute("01#02#39")]
        Item010239,

        [System.Xml.Serialization.XmlEnumAttribute("01#02#40")]
        Item010240,

        [System.Xml.Serialization.XmlEnumAttribute("01#02#41")]
        Item010241,

        [System.Xml.Serialization.XmlEnumAttribute("01#03")]
        Item0103,

        [System.Xml.Serialization.XmlEnumAttribute("01#03#11")]
        Item010311,

        [System.Xml.Serialization.XmlEnumAttribute("01#03#12")]
        Item010312,

        [System.Xml.Serialization.XmlEnumAttribute("01#03#21")]
        Item010321,

        [System.Xml.Serialization.XmlEnumAttribute("01#03#22")]
        Item010322,

        [System.Xml.Serialization.XmlEnumAttribute("01#03#23")]
        Item010323,

        [System.Xml.Serialization.XmlEnumAttribute("01#03#24")]
        Item010324,

        [System.Xml.Serialization.XmlEnumAttribute("01#03#25")]
        Item010325,

        [System.Xml.Serialization.XmlEnumAttribute("01#03#26")]
        Item010326,

        [System.Xml.Serialization.XmlEnumAttribute("01#03#27")]
        Item010327,

        [System.Xml.Serialization.XmlEnumAttribute("01#03#28")]
        Item010328,

        [System.Xml.Serialization.XmlEnumAttribute("01#03#29")]
        Item010329,

        [System.Xml.Serialization.XmlEnumAttribute("01#03#30")]
        Item010330,

        [System.Xml.Serialization.XmlEnumAttribute("01#03#31")]
        Item010331,

        [System.Xml.Serialization.XmlEnumAttribute("01#03#32")]
        Item010332,

        [System.Xml.Serialization.XmlEnumAttribute("01#03#33")]
        Item010333,

        [System.Xml.Serialization.XmlEnumAttribute("01#03#34")]
        Item010334,

        [System.Xml.Serialization.XmlEnumAttribute("01#03#35")]
        Item010335,

        [System.Xml.Serialization.XmlEnumAttribute("01#03#36")]
        Item010336,

        [System.Xml.Serialization.XmlEnumAttribute("01#03#37")]
        Item010337,

        [System.Xml.Serialization.XmlEnumAttribute("01#03#38")]
        Item010338,

        [System.Xml.Serialization.XmlEnumAttribute("01#03#39")]
        Item010339,

        [System.Xml.Serialization.XmlEnumAttribute("01#03#40")]
        Item010340,

        [System.Xml.Serialization.XmlEnumAttribute("01#03#41")]
        Item010341,

        [System.Xml.Serialization.XmlEnumAttribute("01#04")]
        Item0104,

        [System.Xml.Serialization.XmlEnumAttribute("01#04#11")]
        Item010411,

        [System.Xml.Serialization.XmlEnumAttribute("01#04#12")]
        Item010412,

        [System.Xml.Serialization.XmlEnumAttribute("01#04#21")]
        Item010421,

        [System.Xml.Serialization.XmlEnumAttribute("01#04#22")]
        Item010422,

        [System.Xml.Serialization.XmlEnumAttribute("01#04#23")]
        Item010423,

        [System.Xml.Serialization.XmlEnumAttribute("01#04#24")]
        Item010424,

        [System.Xml.Serialization.XmlEnumAttribute("01#04#25")]
        Item010425,

        [System.Xml.Serialization.XmlEnumAttribute("01#04#26")]
        Item010426,

        [System.Xml.Serialization.XmlEnumAttribute("01#04#27")]
        Item010427,

        [System.Xml.Serialization.XmlEnumAttribute("01#04#28")]
        Item010428,

        [System.Xml.Serialization.XmlEnumAttribute("01#04#29")]
        Item010429,

        [System.Xml.Serialization.XmlEnumAttribute("01#04#30")]
        Item010430,

        [System.Xml.Serialization.XmlEnumAttribute("01#04#31")]
        Item010431,

        [System.Xml.Serialization.XmlEnumAttribute("01#04#32")]
        Item010432,

        [System.Xml.Serialization.XmlEnumAttribute("01#04#33")]
        Item010433,

        [System.Xml.Serialization.XmlEnumAttribute("01#04#34")]
        Item010434,

        [System.Xml.Serialization.XmlEnumAttribute("01#04#35")]
        Item010435,

        [System.Xml.Serialization.XmlEnumAttribute("01#04#36")]
        Item010436,

        [System.Xml.Serialization.XmlEnumAttribute("01#04#37")]
        Item010437,

        [System.Xml.Serialization.XmlEnumAttribute("01#04#38")]
        Item010438,

        [System.Xml.Serialization.XmlEnumAttribute("01#04#39")]
        Item010439,

        [System.Xml.Serialization.XmlEnumAttribute("01#04#40")]
        Item010440,

        [System.Xml.Serialization.XmlEnumAttribute("01#04#41")]
        Item010441,

        [System.Xml.Serialization.XmlEnumAttribute("01#05")]
        Item0105,

        [System.Xml.Serialization.XmlEnumAttribute("01#05#11")]
        Item010511,

        [System.Xml.Serialization.XmlEnumAttribute("01#05#12")]
        Item010512,

        [System.Xml.Serialization.XmlEnumAttribute("01#05#21")]
        Item010521,

        [System.Xml.Serialization.XmlEnumAttribute("01#05#22")]
        Item010522,

        [System.Xml.Serialization.XmlEnumAttribute("01#05#23")]
        Item010523,

        [System.Xml.Serialization.XmlEnumAttribute("01#05#24")]
        Item010524,

        [System.Xml.Serialization.XmlEnumAttribute("01#05#25")]
        Item010525,

        [System.Xml.Serialization.XmlEnumAttribute("01#05#26")]
        Item010526,

        [System.Xml.Serialization.XmlEnumAttribute("01#05#27")]
        Item010527,

        [System.Xml.Serialization.XmlEnumAttribute("01#05#28")]
        Item010528,

        [System.Xml.Serialization.XmlEnumAttribute("01#05#29")]
        Item010529,

        [System.Xml.Serialization.XmlEnumAttribute("01#05#30")]
        Item010530,

        [System.Xml.Serialization.XmlEnumAttribute("01#05#31")]
        Item010531,

        [System.Xml.Serialization.XmlEnumAttribute("01#05#32")]
        Item010532,

        [System.Xml.Serialization.XmlEnumAttribute("01#05#33")]
        Item010533,

        [System.Xml.Serialization.XmlEnumAttribute("01#05#34")]
        Item010534,

        [System.Xml.Serialization.XmlEnumAttribute("01#05#35")]
        Item010535,

        [System.Xml.Serialization.XmlEnumAttribute("01#05#36")]
        Item010536,

        [System.Xml.Serialization.XmlEnumAttribute("01#05#37")]
        Item010537,

        [System.Xml.Serialization.XmlEnumAttribute("01#05#38")]
        Item010538,

        [System.Xml.Serialization.XmlEnumAttribute("01#05#39")]
        Item010539,

        [System.Xml.Serialization.XmlEnumAttribute("01#05#40")]
        Item010540,

        [System.Xml.Serialization.XmlEnumAttribute("01#05#41")]
        Item010541,

        [System.Xml.Serialization.XmlEnumAttribute("02#01")]
        Item0201,

        [System.Xml.Serialization.XmlEnumAttribute("02#01#11")]
        Item020111,

        [System.Xml.Serialization.XmlEnumAttribute("02#01#12")]
        Item020112,

        [System.Xml.Serialization.XmlEnumAttribute("02#01#21")]
        Item020121,

        [System.Xml.Serialization.XmlEnumAttribute("02#01#22")]
        Item020122,

        [System.Xml.Serialization.XmlEnumAttribute("02#01#23")]
        Item020123,

        [System.Xml.Serialization.XmlEnumAttribute("02#01#24")]
        Item020124,

        [System.Xml.Serialization.XmlEnumAttribute("02#01#25")]
        Item020125,

        [System.Xml.Serialization.XmlEnumAttribute("02#01#26")]
        Item020126,

        [System.Xml.Serialization.XmlEnumAttribute("02#01#27")]
        Item020127,

        [System.Xml.Serialization.XmlEnumAttribute("02#01#28")]
        Item020128,

        [System.Xml.Serialization.XmlEnumAttribute("02#01#29")]
        Item020129,

        [System.Xml.Serialization.XmlEnumAttribute("02#01#30")]
        Item020130,

        [System.Xml.Serialization.XmlEnumAttribute("02#01#32")]
        Item020132,

        [System.Xml.Serialization.XmlEnumAttribute("02#01#33")]
        Item020133,

        [System.Xml.Serialization.XmlEnumAttribute("02#01#34")]
        Item020134,

        [System.Xml.Serialization.XmlEnumAttribute("02#01#35")]
        Item020135,

        [System.Xml.Serialization.XmlEnumAttribute("02#01#36")]
        Item020136,

        [System.Xml.Serialization.XmlEnumAttribute("02#01#37")]
        Item020137,

        [System.Xml.Serialization.XmlEnumAttribute("02#01#38")]
        Item020138,

        [System.Xml.Serialization.XmlEnumAttribute("02#01#39")]
        Item020139,

        [System.Xml.Serialization.XmlEnumAttribute("02#01#40")]
        Item020140,

        [System.Xml.Serialization.XmlEnumAttribute("02#01#41")]
        Item020141,

        [System.Xml.Serialization.XmlEnumAttribute("02#02")]
        Item0202,

        [System.Xml.Serialization.XmlEnumAttribute("02#02#11")]
        Item020211,

        [System.Xml.Serialization.XmlEnumAttribute("02#02#12")]
        Item020212,

        [System.Xml.Serialization.XmlEnumAttribute("02#02#21")]
        Item020221,

        [System.Xml.Serialization.XmlEnumAttribute("02#02#22")]
        Item020222,

        [System.Xml.Serialization.XmlEnumAttribute("02#02#23")]
        Item020223,

        [System.Xml.Serialization.XmlEnumAttribute("02#02#24")]
        Item020224,

        [System.Xml.Serialization.XmlEnumAttribute("02#02#25")]
        Item020225,

        [System.Xml.Serialization.XmlEnumAttribute("02#02#26")]
        Item020226,

        [System.Xml.Serialization.XmlEnumAttribute("02#02#27")]
        Item020227,

        [System.Xml.Serialization.XmlEnumAttribute("02#02#28")]
        Item020228,

        [System.Xml.Serialization.XmlEnumAttribute("02#02#29")]
        Item020229,

        [System.Xml.Serialization.XmlEnumAttribute("02#02#30")]
        Item020230,

        [System.Xml.Serialization.XmlEnumAttribute("02#02#32")]
        Item020232,

        [System.Xml.Serialization.XmlEnumAttribute("02#02#33")]
        Item020233,

        [System.Xml.Serialization.XmlEnumAttribute("02#02#34")]
        Item020234,

        [System.Xml.Serialization.XmlEnumAttribute("02#02#35")]
        Item020235,

        [System.Xml.Serialization.XmlEnumAttribute("02#02#36")]
        Item020236,

        [System.Xml.Serialization.XmlEnumAttribute("02#02#37")]
        Item020237,

        [System.Xml.Serialization.XmlEnumAttribute("02#02#38")]
        Item020238,

        [System.Xml.Serialization.XmlEnumAttribute("02#02#39")]
        Item020239,

        [System.Xml.Serialization.XmlEnumAttribute("02#02#40")]
        Item020240,

        [System.Xml.Serialization.XmlEnumAttribute("02#02#41")]
        Item020241,

        [System.Xml.Serialization.XmlEnumAttribute("02#03")]
        Item0203,

        [System.Xml.Serialization.XmlEnumAttribute("02#03#11")]
        Item020311,

        [System.Xml.Serialization.XmlEnumAttribute("02#03#12")]
        Item020312,

        [System.Xml.Serialization.XmlEnumAttribute("02#03#21")]
        Item020321,

        [System.Xml.Serialization.XmlEnumAttribute("02#03#22")]
        Item020322,

        [System.Xml.Serialization.XmlEnumAttribute("02#03#23")]
        Item020323,

        [System.Xml.Serialization.XmlEnumAttribute("02#03#24")]
        Item020324,

        [System.Xml.Serialization.XmlEnumAttribute("02#03#25")]
        Item020325,

        [System.Xml.Serialization.XmlEnumAttribute("02#03#26")]
        Item020326,

        [System.Xml.Serialization.XmlEnumAttribute("02#03#27")]
        Item020327,

        [System.Xml.Serialization.XmlEnumAttribute("02#03#28")]
        Item020328,

        [System.Xml.Serialization.XmlEnumAttribute("02#03#29")]
        Item020329,

        [System.Xml.Serialization.XmlEnumAttribute("02#03#30")]
        Item020330,

        [System.Xml.Serialization.XmlEnumAttribute("02#03#32")]
        Item020332,

        [System.Xml.Serialization.XmlEnumAttribute("02#03#33")]
        Item020333,

        [System.Xml.Serialization.XmlEnumAttribute("02#03#34")]
        Item020334,

        [System.Xml.Serialization.XmlEnumAttribute("02#03#35")]
        Item020335,

        [System.Xml.Serialization.XmlEnumAttribute("02#03#36")]
        Item020336,

        [System.Xml.Serialization.XmlEnumAttribute("02#03#37")]
        Item020337,

        [System.Xml.Serialization.XmlEnumAttribute("02#03#38")]
        Item020338,

        [System.Xml.Serialization.XmlEnumAttribute("02#03#39")]
        Item020339,

        [System.Xml.Serialization.XmlEnumAttribute("02#03#40")]
        Item020340,

        [System.Xml.Serialization.XmlEnumAttribute("02#03#41")]
        Item020341,

        [System.Xml.Serialization.XmlEnumAttribute("02#04")]
        Item0204,

        [System.Xml.Serialization.XmlEnumAttribute("02#04#11")]
        Item020411,

        [System.Xml.Serialization.XmlEnumAttribute("02#04#12")]
        Item020412,

        [System.Xml.Serialization.XmlEnumAttribute("02#04#21")]
        Item020421,

        [System.Xml.Serialization.XmlEnumAttribute("02#04#22")]
        Item020422,

        [System.Xml.Serialization.XmlEnumAttribute("02#04#23")]
        Item020423,

        [System.Xml.Serialization.XmlEnumAttribute("02#04#24")]
        Item020424,

        [System.Xml.Serialization.XmlEnumAttribute("02#04#25")]
        Item020425,

        [System.Xml.Serialization.XmlEnumAttribute("02#04#26")]
        Item020426,

        [System.Xml.Serialization.XmlEnumAttribute("02#04#27")]
        Item020427,

        [System.Xml.Serialization.XmlEnumAttribute("02#04#28")]
        Item020428,

        [System.Xml.Serialization.XmlEnumAttribute("02#04#29")]
        Item020429,

        [System.Xml.Serialization.XmlEnumAttribute("02#04#30")]
        Item020430,

        [System.Xml.Serialization.XmlEnumAttribute("02#04#32")]
        Item020432,

        [System.Xml.Serialization.XmlEnumAttribute("02#04#33")]
        Item020433,

        [System.Xml.Serialization.XmlEnumAttribute("02#04#34")]
        Item020434,

        [System.Xml.Serialization.XmlEnumAttribute("02#04#35")]
        Item020435,

        [System.Xml.Serialization.XmlEnumAttribute("02#04#36")]
        Item020436,

        [System.Xml.Serialization.XmlEnumAttribute("02#04#37")]
        Item020437,

        [System.Xml.Serialization.XmlEnumAttribute("02#04#38")]
        Item020438,

        [System.Xml.Serialization.XmlEnumAttribute("02#04#39")]
        Item020439,

        [System.Xml.Serialization.XmlEnumAttribute("02#04#40")]
        Item020440,

        [System.Xml.Serialization.XmlEnumAttribute("02#04#41")]
        Item020441,

        [System.Xml.Serialization.XmlEnumAttribute("02#05")]
        Item0205,

        [System.Xml.Serialization.XmlEnumAttribute("02#05#11")]
        Item020511,

        [System.Xml.Serialization.XmlEnumAttribute("02#05#12")]
        Item020512,

        [System.Xml.Serialization.XmlEnumAttribute("02#05#21")]
        Item020521,

        [System.Xml.Serialization.XmlEnumAttribute("02#05#22")]
        Item020522,

        [System.Xml.Serialization.XmlEnumAttribute("02#05#23")]
        Item020523,

        [System.Xml.Serialization.XmlEnumAttribute("02#05#24")]
        Item020524,

        [System.Xml.Serialization.XmlEnumAttribute("02#05#25")]
        Item020525,

        [System.Xml.Serialization.XmlEnumAttribute("02#05#26")]
        Item020526,

        [System.Xml.Serialization.XmlEnumAttribute("02#05#27")]
        Item020527,

        [System.Xml.Serialization.XmlEnumAttribute("02#05#28")]
        Item020528,

        [System.Xml.Serialization.XmlEnumAttribute("02#05#29")]
        Item020529,

        [System.Xml.Serialization.XmlEnumAttribute("02#05#30")]
        Item020530,

        [System.Xml.Serialization.XmlEnumAttribute("02#05#32")]
        Item020532,

        [System.Xml.Serialization.XmlEnumAttribute("02#05#33")]
        Item020533,

        [System.Xml.Serialization.XmlEnumAttribute("02#05#34")]
        Item020534,

        [System.Xml.Serialization.XmlEnumAttribute("02#05#35")]
        Item020535,

        [System.Xml.Serialization.XmlEnumAttribute("02#05#36")]
        Item020536,

        [System.Xml.Serialization.XmlEnumAttribute("02#05#37")]
        Item020537,

        [System.Xml.Serialization.XmlEnumAttribute("02#05#38")]
        Item020538,

        [System.Xml.Serialization.XmlEnumAttribute("02#05#39")]
        Item020539,

        [System.Xml.Serialization.XmlEnumAttribute("02#05#40")]
        Item020540,

        [System.Xml.Serialization.XmlEnumAttribute("02#05#41")]
        Item020541,

        [System.Xml.Serialization.XmlEnumAttribute("04#01")]
        Item0401,

        [System.Xml.Serialization.XmlEnumAttribute("04#01#11")]
        Item040111,

        [System.Xml.Serialization.XmlEnumAttribute("04#01#12")]
        Item040112,

        [System.Xml.Serialization.XmlEnumAttribute("04#01#21")]
        Item040121,

        [System.Xml.Serialization.XmlEnumAttribute("04#01#22")]
        Item040122,

        [System.Xml.Serialization.XmlEnumAttribute("04#01#23")]
        Item040123,

        [System.Xml.Serialization.XmlEnumAttribute("04#01#24")]
        Item040124,

        [System.Xml.Serialization.XmlEnumAttribute("04#01#25")]
        Item040125,

        [System.Xml.Serialization.XmlEnumAttribute("04#01#26")]
        Item040126,

        [System.Xml.Serialization.XmlEnumAttribute("04#01#27")]
        Item040127,

        [System.Xml.Serialization.XmlEnumAttribute("04#01#28")]
        Item040128,

        [System.Xml.Serialization.XmlEnumAttribute("04#01#29")]
        Item040129,

        [System.Xml.Serialization.XmlEnumAttribute("04#01#30")]
        Item040130,

        [System.Xml.Serialization.XmlEnumAttribute("04#01#32")]
        Item040132,

        [System.Xml.Serialization.XmlEnumAttribute("04#01#33")]
        Item040133,

        [System.Xml.Serialization.XmlEnumAttribute("04#01#34")]
        Item040134,

        [System.Xml.Serialization.XmlEnumAttribute("04#01#35")]
        Item040135,

        [System.Xml.Serialization.XmlEnumAttribute("04#01#36")]
        Item040136,

        [System.Xml.Serialization.XmlEnumAttribute("04#01#37")]
        Item040137,

        [System.Xml.Serialization.XmlEnumAttribute("04#01#38")]
        Item040138,

        [System.Xml.Serialization.XmlEnumAttribute("04#01#39")]
        Item040139,

        [System.Xml.Serialization.XmlEnumAttribute("04#01#40")]
        Item040140,

        [System.Xml.Serialization.XmlEnumAttribute("04#01#41")]
        Item040141,

        [System.Xml.Serialization.XmlEnumAttribute("04#02")]
        Item0402,

        [System.Xml.Serialization.XmlEnumAttribute("04#02#11")]
        Item040211,

        [System.Xml.Serialization.XmlEnumAttribute("04#02#12")]
        Item040212,

        [System.Xml.Serialization.XmlEnumAttribute("04#02#21")]
        Item040221,

        [System.Xml.Serialization.XmlEnumAttribute("04#02#22")]
        Item040222,

        [System.Xml.Serialization.XmlEnumAttribute("04#02#23")]
        Item040223,

        [System.Xml.Serialization.XmlEnumAttribute("04#02#24")]
        Item040224,

        [System.Xml.Serialization.XmlEnumAttribute("04#02#25")]
        Item040225,

        [System.Xml.Serialization.XmlEnumAttribute("04#02#26")]
        Item040226,

        [System.Xml.Serialization.XmlEnumAttribute("04#02#27")]
        Item040227,

        [System.Xml.Serialization.XmlEnumAttribute("04#02#28")]
        Item040228,

        [System.Xml.Serialization.XmlEnumAttribute("04#02#29")]
        Item040229,

        [System.Xml.Serialization.XmlEnumAttribute("04#02#30")]
        Item040230,

        [System.Xml.Serialization.XmlEnumAttribute("04#02#32")]
        Item040232,

        [System.Xml.Serialization.XmlEnumAttribute("04#02#33")]
        Item040233,

        [System.Xml.Serialization.XmlEnumAttribute("04#02#34")]
        Item040234,

        [System.Xml.Serialization.XmlEnumAttribute("04#02#35")]
        Item040235,

        [System.Xml.Serialization.XmlEnumAttribute("04#02#36")]
        Item040236,

        [System.Xml.Serialization.XmlEnumAttribute("04#02#37")]
        Item040237,

        [System.Xml.Serialization.XmlEnumAttribute("04#02#38")]
        Item040238,

        [System.Xml.Serialization.XmlEnumAttribute("04#02#39")]
        Item040239,

        [System.Xml.Serialization.XmlEnumAttribute("04#02#40")]
        Item040240,

        [System.Xml.Serialization.XmlEnumAttribute("04#02#41")]
        Item040241,

        [System.Xml.Serialization.XmlEnumAttribute("04#03")]
        Item0403,

        [System.Xml.Serialization.XmlEnumAttribute("04#03#11")]
        Item040311,

        [System.Xml.Serialization.XmlEnumAttribute("04#03#12")]
        Item040312,

        [System.Xml.Serialization.XmlEnumAttribute("04#03#21")]
        Item040321,

        [System.Xml.Serialization.XmlEnumAttribute("04#03#22")]
        Item040322,

        [System.Xml.Serialization.XmlEnumAttribute("04#03#23")]
        Item040323,

        [System.Xml.Serialization.XmlEnumAttribute("04#03#24")]
        Item040324,

        [System.Xml.Serialization.XmlEnumAttribute("04#03#25")]
        Item040325,

        [System.Xml.Serialization.XmlEnumAttribute("04#03#26")]
        Item040326,

        [System.Xml.Serialization.XmlEnumAttribute("04#03#27")]
        Item040327,

        [System.Xml.Serialization.XmlEnumAttribute("04#03#28")]
        Item040328,

        [System.Xml.Serialization.XmlEnumAttribute("04#03#29")]
        Item040329,

        [System.Xml.Serialization.XmlEnumAttribute("04#03#30")]
        Item040330,

        [System.Xml.Serialization.XmlEnumAttribute("04#03#32")]
        Item040332,

        [System.Xml.Serialization.XmlEnumAttribute("04#03#33")]
        Item040333,

        [System.Xml.Serialization.XmlEnumAttribute("04#03#34")]
        Item040334,

        [System.Xml.Serialization.XmlEnumAttribute("04#03#35")]
        Item040335,

        [System.Xml.Serialization.XmlEnumAttribute("04#03#36")]
        Item040336,

        [System.Xml.Serialization.XmlEnumAttribute("04#03#37")]
        Item040337,

        [System.Xml.Serialization.XmlEnumAttribute("04#03#38")]
        Item040338,

        [System.Xml.Serialization.XmlEnumAttribute("04#03#39")]
        Item040339,

        [System.Xml.Serialization.XmlEnumAttribute("04#03#40")]
        Item040340,

        [System.Xml.Serialization.XmlEnumAttribute("04#03#41")]
        Item040341,

        [System.Xml.Serialization.XmlEnumAttribute("04#04")]
        Item0404,

        [System.Xml.Serialization.XmlEnumAttribute("04#04#11")]
        Item040411,

        [System.Xml.Serialization.XmlEnumAttribute("04#04#12")]
        Item040412,

        [System.Xml.Serialization.XmlEnumAttribute("04#04#21")]
        Item040421,

        [System.Xml.Serialization.XmlEnumAttribute("04#04#22")]
        Item040422,

        [System.Xml.Serialization.XmlEnumAttribute("04#04#23")]
        Item040423,

        [System.Xml.Serialization.XmlEnumAttribute("04#04#24")]
        Item040424,

        [System.Xml.Serialization.XmlEnumAttribute("04#04#25")]
        Item040425,

        [System.Xml.Serialization.XmlEnumAttribute("04#04#26")]
        Item040426,

        [System.Xml.Serialization.XmlEnumAttribute("04#04#27")]
        Item040427,

        [System.Xml.Serialization.XmlEnumAttribute("04#04#28")]
        Item040428,

        [System.Xml.Serialization.XmlEnumAttribute("04#04#29")]
        Item040429,

        [System.Xml.Serialization.XmlEnumAttribute("04#04#30")]
        Item040430,

        [System.Xml.Serialization.XmlEnumAttribute("04#04#32")]
        Item040432,

        [System.Xml.Serialization.XmlEnumAttribute("04#04#33")]
        Item040433,

        [System.Xml.Serialization.XmlEnumAttribute("04#04#34")]
        Item040434,

        [System.Xml.Serialization.XmlEnumAttribute("04#04#35")]
        Item040435,

        [System.Xml.Serialization.XmlEnumAttribute("04#04#36")]
        Item040436,

        [System.Xml.Serialization.XmlEnumAttribute("04#04#37")]
        Item040437,

        [System.Xml.Serialization.XmlEnumAttribute("04#04#38")]
        Item040438,

        [System.Xml.Serialization.XmlEnumAttribute("04#04#39")]
        Item040439,

        [System.Xml.Serialization.XmlEnumAttribute("04#04#40")]
        Item040440,

        [System.Xml.Serialization.XmlEnumAttribute("04#04#41")]
        Item040441,

        [System.Xml.Serialization.XmlEnumAttribute("04#05")]
        Item0405,

        [System.Xml.Serialization.XmlEnumAttribute("04#05#11")]
        Item040511,

        [System.Xml.Serialization.XmlEnumAttribute("04#05#12")]
        Item040512,

        [System.Xml.Serialization.XmlEnumAttribute("04#05#21")]
        Item040521,

        [System.Xml.Serialization.XmlEnumAttribute("04#05#22")]
        Item040522,

        [System.Xml.Serialization.XmlEnumAttribute("04#05#23")]
        Item040523,

        [System.Xml.Serialization.XmlEnumAttribute("04#05#24")]
        Item040524,

        [System.Xml.Serialization.XmlEnumAttribute("04#05#25")]
        Item040525,

        [System.Xml.Serialization.XmlEnumAttribute("04#05#26")]
        Item040526,

        [System.Xml.Serialization.XmlEnumAttribute("04#05#27")]
        Item040527,

        [System.Xml.Serialization.XmlEnumAttribute("04#05#28")]
        Item040528,

        [System.Xml.Serialization.XmlEnumAttribute("04#05#29")]
        Item040529,

        [System.Xml.Serialization.XmlEnumAttribute("04#05#30")]
        Item040530,

        [System.Xml.Serialization.XmlEnumAttribute("04#05#32")]
        Item040532,

        [System.Xml.Serialization.XmlEnumAttribute("04#05#33")]
        Item040533,

        [System.Xml.Serialization.XmlEnumAttribute("04#05#34")]
        Item040534,

        [System.Xml.Serialization.XmlEnumAttribute("04#05#35")]
        Item040535,

        [System.Xml.Serialization.XmlEnumAttribute("04#05#36")]
        Item040536,

        [System.Xml.Serialization.XmlEnumAttribute("04#05#37")]
        Item040537,

        [System.Xml.Serialization.XmlEnumAttribute("04#05#38")]
        Item040538,

        [System.Xml.Serialization.XmlEnumAttribute("04#05#39")]
        Item040539,

        [System.Xml.Serialization.XmlEnumAttribute("04#05#40")]
        Item040540,

        [System.Xml.Serialization.XmlEnumAttribute("04#05#41")]
        Item040541,

        [System.Xml.Serialization.XmlEnumAttribute("05#01")]
        Item0501,

        [System.Xml.Serialization.XmlEnumAttribute("05#01#11")]
        Item050111,

        [System.Xml.Serialization.XmlEnumAttribute("05#01#12")]
        Item050112,

        [System.Xml.Serialization.XmlEnumAttribute("05#01#21")]
        Item050121,

        [System.Xml.Serialization.XmlEnumAttribute("05#01#22")]
        Item050122,

        [System.Xml.Serialization.XmlEnumAttribute("05#01#23")]
        Item050123,

        [System.Xml.Serialization.XmlEnumAttribute("05#01#24")]
        Item050124,

        [System.Xml.Serialization.XmlEnumAttribute("05#01#25")]
        Item050125,

        [System.Xml.Serialization.XmlEnumAttribute("05#01#26")]
        Item050126,

        [System.Xml.Serialization.XmlEnumAttribute("05#01#27")]
        Item050127,

        [System.Xml.Serialization.XmlEnumAttribute("05#01#28")]
        Item050128,

        [System.Xml.Serialization.XmlEnumAttribute("05#01#29")]
        Item050129,

        [System.Xml.Serialization.XmlEnumAttribute("05#01#30")]
        Item050130,

        [System.Xml.Serialization.XmlEnumAttribute("05#01#32")]
        Item050132,

        [System.Xml.Serialization.XmlEnumAttribute("05#01#33")]
        Item050133,

        [System.Xml.Serialization.XmlEnumAttribute("05#01#34")]
        Item050134,

        [System.Xml.Serialization.XmlEnumAttribute("05#01#35")]
        Item050135,

        [System.Xml.Serialization.XmlEnumAttribute("05#01#36")]
        Item050136,

        [System.Xml.Serialization.XmlEnumAttribute("05#01#37")]
        Item050137,

        [System.Xml.Serialization.XmlEnumAttribute("05#01#38")]
        Item050138,

        [System.Xml.Serialization.XmlEnumAttribute("05#01#39")]
        Item050139,

        [System.Xml.Serialization.XmlEnumAttribute("05#01#40")]
        Item050140,

        [System.Xml.Serialization.XmlEnumAttribute("05#01#41")]
        Item050141,

        [System.Xml.Serialization.XmlEnumAttribute("05#02")]
        Item0502,

        [System.Xml.Serialization.XmlEnumAttribute("05#02#11")]
        Item050211,

        [System.Xml.Serialization.XmlEnumAttribute("05#02#12")]
        Item050212,

        [System.Xml.Serialization.XmlEnumAttribute("05#02#21")]
        Item050221,

        [System.Xml.Serialization.XmlEnumAttribute("05#02#22")]
        Item050222,

        [System.Xml.Serialization.XmlEnumAttribute("05#02#23")]
        Item050223,

        [System.Xml.Serialization.XmlEnumAttribute("05#02#24")]
        Item050224,

        [System.Xml.Serialization.XmlEnumAttribute("05#02#25")]
        Item050225,

        [System.Xml.Serialization.XmlEnumAttribute("05#02#26")]
        Item050226,

        [System.Xml.Serialization.XmlEnumAttribute("05#02#27")]
        Item050227,

        [System.Xml.Serialization.XmlEnumAttribute("05#02#28")]
        Item050228,

        [System.Xml.Serialization.XmlEnumAttribute("05#02#29")]
        Item050229,

        [System.Xml.Serialization.XmlEnumAttribute("05#02#30")]
        Item050230,

        [System.Xml.Serialization.XmlEnumAttribute("05#02#32")]
        Item050232,

        [System.Xml.Serialization.XmlEnumAttribute("05#02#33")]
        Item050233,

        [System.Xml.Serialization.XmlEnumAttribute("05#02#34")]
        Item050234,

        [System.Xml.Serialization.XmlEnumAttribute("05#02#35")]
        Item050235,

        [System.Xml.Serialization.XmlEnumAttribute("05#02#36")]
        Item050236,

        [System.Xml.Serialization.XmlEnumAttribute("05#02#37")]
        Item050237,

        [System.Xml.Serialization.XmlEnumAttribute("05#02#38")]
        Item050238,

        [System.Xml.Serialization.XmlEnumAttribute("05#02#39")]
        Item050239,

        [System.Xml.Serialization.XmlEnumAttribute("05#02#40")]
        Item050240,

        [System.Xml.Serialization.XmlEnumAttribute("05#02#41")]
        Item050241,

        [System.Xml.Serialization.XmlEnumAttribute("05#03")]
        Item0503,

        [System.Xml.Serialization.XmlEnumAttribute("05#03#11")]
        Item050311,

        [System.Xml.Serialization.XmlEnumAttribute("05#03#12")]
        Item050312,

        [System.Xml.Serialization.XmlEnumAttribute("05#03#21")]
        Item050321,

        [System.Xml.Serialization.XmlEnumAttribute("05#03#22")]
        Item050322,

        [System.Xml.Serialization.XmlEnumAttribute("05#03#23")]
        Item050323,

        [System.Xml.Serialization.XmlEnumAttribute("05#03#24")]
        Item050324,

        [System.Xml.Serialization.XmlEnumAttribute("05#03#25")]
        Item050325,

        [System.Xml.Serialization.XmlEnumAttribute("05#03#26")]
        Item050326,

        [System.Xml.Serialization.XmlEnumAttribute("05#03#27")]
        Item050327,

        [System.Xml.Serialization.XmlEnumAttribute("05#03#28")]
        Item050328,

        [System.Xml.Serialization.XmlEnumAttribute("05#03#29")]
        Item050329,

        [System.Xml.Serialization.XmlEnumAttribute("05#03#30")]
        Item050330,

        [System.Xml.Serialization.XmlEnumAttribute("05#03#32")]
        Item050332,

        [System.Xml.Serialization.XmlEnumAttribute("05#03#33")]
        Item050333,

        [System.Xml.Serialization.XmlEnumAttribute("05#03#34")]
        Item050334,

        [System.Xml.Serialization.XmlEnumAttribute("05#03#35")]
        Item050335,

        [System.Xml.Serialization.XmlEnumAttribute("05#03#36")]
        Item050336,

        [System.Xml.Serialization.XmlEnumAttribute("05#03#37")]
        Item050337,

        [System.Xml.Serialization.XmlEnumAttribute("05#03#38")]
        Item050338,

        [System.Xml.Serialization.XmlEnumAttribute("05#03#39")]
        Item050339,

        [System.Xml.Serialization.XmlEnumAttribute("05#03#40")]
        Item050340,

        [System.Xml.Serialization.XmlEnumAttribute("05#03#41")]
        Item050341,

        [System.Xml.Serialization.XmlEnumAttribute("05#04")]
        Item0504,

        [System.Xml.Serialization.XmlEnumAttribute("05#04#11")]
        Item050411,

        [System.Xml.Serialization.XmlEnumAttribute("05#04#12")]
        Item050412,

        [System.Xml.Serialization.XmlEnumAttribute("05#04#21")]
        Item050421,

        [System.Xml.Serialization.XmlEnumAttribute("05#04#22")]
        Item050422,

        [System.Xml.Serialization.XmlEnumAttribute("05#04#23")]
        Item050423,

        [System.Xml.Serialization.XmlEnumAttribute("05#04#24")]
        Item050424,

        [System.Xml.Serialization.XmlEnumAttribute("05#04#25")]
        Item050425,

        [System.Xml.Serialization.XmlEnumAttribute("05#04#26")]
        Item050426,

        [System.Xml.Serialization.XmlEnumAttribute("05#04#27")]
        Item050427,

        [System.Xml.Serialization.XmlEnumAttribute("05#04#28")]
        Item050428,

        [System.Xml.Serialization.XmlEnumAttribute("05#04#29")]
        Item050429,

        [System.Xml.Serialization.XmlEnumAttribute("05#04#30")]
        Item050430,

        [System.Xml.Serialization.XmlEnumAttribute("05#04#32")]
        Item050432,

        [System.Xml.Serialization.XmlEnumAttribute("05#04#33")]
        Item050433,

        [System.Xml.Serialization.XmlEnumAttribute("05#04#34")]
        Item050434,

        [System.Xml.Serialization.XmlEnumAttribute("05#04#35")]
        Item050435,

        [System.Xml.Serialization.XmlEnumAttribute("05#04#36")]
        Item050436,

        [System.Xml.Serialization.XmlEnumAttribute("05#04#37")]
        Item050437,

        [System.Xml.Serialization.XmlEnumAttribute("05#04#38")]
        Item050438,

        [System.Xml.Serialization.XmlEnumAttribute("05#04#39")]
        Item050439,

        [System.Xml.Serialization.XmlEnumAttribute("05#04#40")]
        Item050440,

        [System.Xml.Serialization.XmlEnumAttribute("05#04#41")]
        Item050441,

        [System.Xml.Serialization.XmlEnumAttribute("05#05")]
        Item0505,

        [System.Xml.Serialization.XmlEnumAttribute("05#05#11")]
        Item050511,

        [System.Xml.Serialization.XmlEnumAttribute("05#05#12")]
        Item050512,

        [System.Xml.Serialization.XmlEnumAttribute("05#05#21")]
        Item050521,

        [System.Xml.Serialization.XmlEnumAttribute("05#05#22")]
        Item050522,

        [System.Xml.Serialization.XmlEnumAttribute("05#05#23")]
        Item050523,

        [System.Xml.Serialization.XmlEnumAttribute("05#05#24")]
        Item050524,

        [System.Xml.Serialization.XmlEnumAttribute("05#05#25")]
        Item050525,

        [System.Xml.Serialization.XmlEnumAttribute("05#05#26")]
        Item050526,

        [System.Xml.Serialization.XmlEnumAttribute("05#05#27")]
        Item050527,

        [System.Xml.Serialization.XmlEnumAttribute("05#05#28")]
        Item050528,

        [System.Xml.Serialization.XmlEnumAttribute("05#05#29")]
        Item050529,

        [System.Xml.Serialization.XmlEnumAttribute("05#05#30")]
        Item050530,

        [System.Xml.Serialization.XmlEnumAttribute("05#05#32")]
        Item050532,

        [System.Xml.Serialization.XmlEnumAttribute("05#05#33")]
        Item050533,

        [System.Xml.Serialization.XmlEnumAttribute("05#05#34")]
        Item050534,

        [System.Xml.Serialization.XmlEnumAttribute("05#05#35")]
        Item050535,

        [System.Xml.Serialization.XmlEnumAttribute("05#05#36")]
        Item050536,

        [System.Xml.Serialization.XmlEnumAttribute("05#05#37")]
        Item050537,

        [System.Xml.Serialization.XmlEnumAttribute("05#05#38")]
        Item050538,

        [System.Xml.Serialization.XmlEnumAttribute("05#05#39")]
        Item050539,

        [System.Xml.Serialization.XmlEnumAttribute("05#05#40")]
        Item050540,

        [System.Xml.Serialization.XmlEnumAttribute("05#05#41")]
        Item050541,

        [System.Xml.Serialization.XmlEnumAttribute("06#01")]
        Item0601,

        [System.Xml.Serialization.XmlEnumAttribute("06#01#11")]
        Item060111,

        [System.Xml.Serialization.XmlEnumAttribute("06#01#12")]
        Item060112,

        [System.Xml.Serialization.XmlEnumAttribute("06#01#21")]
        Item060121,

        [System.Xml.Serialization.XmlEnumAttribute("06#01#22")]
        Item060122,

        [System.Xml.Serialization.XmlEnumAttribute("06#01#23")]
        Item060123,

        [System.Xml.Serialization.XmlEnumAttribute("06#01#24")]
        Item060124,

        [System.Xml.Serialization.XmlEnumAttribute("06#01#25")]
        Item060125,

        [System.Xml.Serialization.XmlEnumAttribute("06#01#26")]
        Item060126,

        [System.Xml.Serialization.XmlEnumAttribute("06#01#27")]
        Item060127,

        [System.Xml.Serialization.XmlEnumAttribute("06#01#28")]
        Item060128,

        [System.Xml.Serialization.XmlEnumAttribute("06#01#29")]
        Item060129,

        [System.Xml.Serialization.XmlEnumAttribute("06#01#30")]
        Item060130,

        [System.Xml.Serialization.XmlEnumAttribute("06#02")]
        Item0602,

        [System.Xml.Serialization.XmlEnumAttribute("06#02#11")]
        Item060211,

        [System.Xml.Serialization.XmlEnumAttribute("06#02#12")]
        Item060212,

        [System.Xml.Serialization.XmlEnumAttribute("06#02#21")]
        Item060221,

        [System.Xml.Serialization.XmlEnumAttribute("06#02#22")]
        Item060222,

        [System.Xml.Serialization.XmlEnumAttribute("06#02#23")]
        Item060223,

        [System.Xml.Serialization.XmlEnumAttribute("06#02#24")]
        Item060224,

        [System.Xml.Serialization.XmlEnumAttribute("06#02#25")]
        Item060225,

        [System.Xml.Serialization.XmlEnumAttribute("06#02#26")]
        Item060226,

        [System.Xml.Serialization.XmlEnumAttribute("06#02#27")]
        Item060227,

        [System.Xml.Serialization.XmlEnumAttribute("06#02#28")]
        Item060228,

        [System.Xml.Serialization.XmlEnumAttribute("06#02#29")]
        Item060229,

        [System.Xml.Serialization.XmlEnumAttribute("06#02#30")]
        Item060230,

        [System.Xml.Serialization.XmlEnumAttribute("06#03")]
        Item0603,

        [System.Xml.Serialization.XmlEnumAttribute("06#03#11")]
        Item060311,

        [System.Xml.Serialization.XmlEnumAttribute("06#03#12")]
        Item060312,

        [System.Xml.Serialization.XmlEnumAttribute("06#03#21")]
        Item060321,

        [System.Xml.Serialization.XmlEnumAttribute("06#03#22")]
        Item060322,

        [System.Xml.Serialization.XmlEnumAttribute("06#03#23")]
        Item060323,

        [System.Xml.Serialization.XmlEnumAttribute("06#03#24")]
        Item060324,

        [System.Xml.Serialization.XmlEnumAttribute("06#03#25")]
        Item060325,

        [System.Xml.Serialization.XmlEnumAttribute("06#03#26")]
        Item060326,

        [System.Xml.Serialization.XmlEnumAttribute("06#03#27")]
        Item060327,

        [System.Xml.Serialization.XmlEnumAttribute("06#03#28")]
        Item060328,

        [System.Xml.Serialization.XmlEnumAttribute("06#03#29")]
        Item060329,

        [System.Xml.Serialization.XmlEnumAttribute("06#03#30")]
        Item060330,

        [System.Xml.Serialization.XmlEnumAttribute("06#04")]
        Item0604,

        [System.Xml.Serialization.XmlEnumAttribute("06#04#11")]
        Item060411,

        [System.Xml.Serialization.XmlEnumAttribute("06#04#12")]
        Item060412,

        [System.Xml.Serialization.XmlEnumAttribute("06#04#21")]
        Item060421,

        [System.Xml.Serialization.XmlEnumAttribute("06#04#22")]
        Item060422,

        [System.Xml.Serialization.XmlEnumAttribute("06#04#23")]
        Item060423,

        [System.Xml.Serialization.XmlEnumAttribute("06#04#24")]
        Item060424,

        [System.Xml.Serialization.XmlEnumAttribute("06#04#25")]
        Item060425,

        [System.Xml.Serialization.XmlEnumAttribute("06#04#26")]
        Item060426,

        [System.Xml.Serialization.XmlEnumAttribute("06#04#27")]
        Item060427,

        [System.Xml.Serialization.XmlEnumAttribute("06#04#28")]
        Item060428,

        [System.Xml.Serialization.XmlEnumAttribute("06#04#29")]
        Item060429,

        [System.Xml.Serialization.XmlEnumAttribute("06#04#30")]
        Item060430,

        [System.Xml.Serialization.XmlEnumAttribute("06#05")]
        Item0605,

        [System.Xml.Serialization.XmlEnumAttribute("06#05#11")]
        Item060511,

        [System.Xml.Serialization.XmlEnumAttribute("06#05#12")]
        Item060512,

        [System.Xml.Serialization.XmlEnumAttribute("06#05#21")]
        Item060521,

        [System.Xml.Serialization.XmlEnumAttribute("06#05#22")]
        Item060522,

        [System.Xml.Serialization.XmlEnumAttribute("06#05#23")]
        Item060523,

        [System.Xml.Serialization.XmlEnumAttribute("06#05#24")]
        Item060524,

        [System.Xml.Serialization.XmlEnumAttribute("06#05#25")]
        Item060525,

        [System.Xml.Serialization.XmlEnumAttribute("06#05#26")]
        Item060526,

        [System.Xml.Serialization.XmlEnumAttribute("06#05#27")]
        Item060527,

        [System.Xml.Serialization.XmlEnumAttribute("06#05#28")]
        Item060528,

        [System.Xml.Serialization.XmlEnumAttribute("06#05#29")]
        Item060529,

        [System.Xml.Serialization.XmlEnumAttribute("06#05#30")]
        Item060530,

        [System.Xml.Serialization.XmlEnumAttribute("07#01#11")]
        Item070111,

        [System.Xml.Serialization.XmlEnumAttribute("07#01#12")]
        Item070112,

        [System.Xml.Serialization.XmlEnumAttribute("07#01#21")]
        Item070121,

        [System.Xml.Serialization.XmlEnumAttribute("07#01#22")]
        Item070122,

        [System.Xml.Serialization.XmlEnumAttribute("07#01#23")]
        Item070123,

        [System.Xml.Serialization.XmlEnumAttribute("07#01#24")]
        Item070124,

        [System.Xml.Serialization.XmlEnumAttribute("07#01#25")]
        Item070125,

        [System.Xml.Serialization.XmlEnumAttribute("07#01#26")]
        Item070126,

        [System.Xml.Serialization.XmlEnumAttribute("07#01#27")]
        Item070127,

        [System.Xml.Serialization.XmlEnumAttribute("07#01#28")]
        Item070128,

        [System.Xml.Serialization.XmlEnumAttribute("07#01#29")]
        Item070129,

        [System.Xml.Serialization.XmlEnumAttribute("07#01#30")]
        Item070130,

        [System.Xml.Serialization.XmlEnumAttribute("07#01#32")]
        Item070132,

        [System.Xml.Serialization.XmlEnumAttribute("07#01#33")]
        Item070133,

        [System.Xml.Serialization.XmlEnumAttribute("07#01#34")]
        Item070134,

        [System.Xml.Serialization.XmlEnumAttribute("07#01#35")]
        Item070135,

        [System.Xml.Serialization.XmlEnumAttribute("07#01#36")]
        Item070136,

        [System.Xml.Serialization.XmlEnumAttribute("07#01#37")]
        Item070137,

        [System.Xml.Serialization.XmlEnumAttribute("07#01#38")]
        Item070138,

        [System.Xml.Serialization.XmlEnumAttribute("07#01#39")]
        Item070139,

        [System.Xml.Serialization.XmlEnumAttribute("07#01#40")]
        Item070140,

        [System.Xml.Serialization.XmlEnumAttribute("07#01#41")]
        Item070141,

        [System.Xml.Serialization.XmlEnumAttribute("07#02#11")]
        Item070211,

        [System.Xml.Serialization.XmlEnumAttribute("07#02#12")]
        Item070212,

        [System.Xml.Serialization.XmlEnumAttribute("07#02#21")]
        Item070221,

        [System.Xml.Serialization.XmlEnumAttribute("07#02#22")]
        Item070222,

        [System.Xml.Serialization.XmlEnumAttribute("07#02#23")]
        Item070223,

        [System.Xml.Serialization.XmlEnumAttribute("07#02#24")]
        Item070224,

        [System.Xml.Serialization.XmlEnumAttribute("07#02#25")]
        Item070225,

        [System.Xml.Serialization.XmlEnumAttribute("07#02#26")]
        Item070226,

        [System.Xml.Serialization.XmlEnumAttribute("07#02#27")]
        Item070227,

        [System.Xml.Serialization.XmlEnumAttribute("07#02#28")]
        Item070228,

        [System.Xml.Serialization.XmlEnumAttribute("07#02#29")]
        Item070229,

        [System.Xml.Serialization.XmlEnumAttribute("07#02#30")]
        Item070230,

        [System.Xml.Serialization.XmlEnumAttribute("07#02#32")]
        Item070232,

        [System.Xml.Serialization.XmlEnumAttribute("07#02#33")]
        Item070233,

        [System.Xml.Serialization.XmlEnumAttribute("07#02#34")]
        Item070234,

        [System.Xml.Serialization.XmlEnumAttribute("07#02#35")]
        Item070235,

        [System.Xml.Serialization.XmlEnumAttribute("07#02#36")]
        Item070236,

        [System.Xml.Serialization.XmlEnumAttribute("07#02#37")]
        Item070237,

        [System.Xml.Serialization.XmlEnumAttribute("07#02#38")]
        Item070238,

        [System.Xml.Serialization.XmlEnumAttribute("07#02#39")]
        Item070239,

        [System.Xml.Serialization.XmlEnumAttribute("07#02#40")]
        Item070240,

        [System.Xml.Serialization.XmlEnumAttribute("07#02#41")]
        Item070241,

        [System.Xml.Serialization.XmlEnumAttribute("07#03#11")]
        Item070311,

        [System.Xml.Serialization.XmlEnumAttribute("07#03#12")]
        Item070312,

        [System.Xml.Serialization.XmlEnumAttribute("07#03#21")]
        Item070321,

        [System.Xml.Serialization.XmlEnumAttribute("07#03#22")]
        Item070322,

        [System.Xml.Serialization.XmlEnumAttribute("07#03#23")]
        Item070323,

        [System.Xml.Serialization.XmlEnumAttribute("07#03#24")]
        Item070324,

        [System.Xml.Serialization.XmlEnumAttribute("07#03#25")]
        Item070325,

        [System.Xml.Serialization.XmlEnumAttribute("07#03#26")]
        Item070326,

        [System.Xml.Serialization.XmlEnumAttribute("07#03#27")]
        Item070327,

        [System.Xml.Serialization.XmlEnumAttribute("07#03#28")]
        Item070328,

        [System.Xml.Serialization.XmlEnumAttribute("07#03#29")]
        Item070329,

        [System.Xml.Serialization.XmlEnumAttribute("07#03#30")]
        Item070330,

        [System.Xml.Serialization.XmlEnumAttribute("07#03#32")]
        Item070332,

        [System.Xml.Serialization.XmlEnumAttribute("07#03#33")]
        Item070333,

        [System.Xml.Serialization.XmlEnumAttribute("07#03#34")]
        Item070334,

        [System.Xml.Serialization.XmlEnumAttribute("07#03#35")]
        Item070335,

        [System.Xml.Serialization.XmlEnumAttribute("07#03#36")]
        Item070336,

        [System.Xml.Serialization.XmlEnumAttribute("07#03#37")]
        Item070337,

        [System.Xml.Serialization.XmlEnumAttribute("07#03#38")]
        Item070338,

        [System.Xml.Serialization.XmlEnumAttribute("07#03#39")]
        Item070339,

        [System.Xml.Serialization.XmlEnumAttribute("07#03#40")]
        Item070340,

        [System.Xml.Serialization.XmlEnumAttribute("07#03#41")]
        Item070341,

        [System.Xml.Serialization.XmlEnumAttribute("07#04#11")]
        Item070411,

        [System.Xml.Serialization.XmlEnumAttribute("07#04#12")]
        Item070412,

        [System.Xml.Serialization.XmlEnumAttribute("07#04#21")]
        Item070421,

        [System.Xml.Serialization.XmlEnumAttribute("07#04#22")]
        Item070422,

        [System.Xml.Serialization.XmlEnumAttribute("07#04#23")]
        Item070423,

        [System.Xml.Serialization.XmlEnumAttribute("07#04#24")]
        Item070424,

        [System.Xml.Serialization.XmlEnumAttribute("07#04#25")]
        Item070425,

        [System.Xml.Serialization.XmlEnumAttribute("07#04#26")]
        Item070426,

        [System.Xml.Serialization.XmlEnumAttribute("07#04#27")]
        Item070427,

        [System.Xml.Serialization.XmlEnumAttribute("07#04#28")]
        Item070428,

        [System.Xml.Serialization.XmlEnumAttribute("07#04#29")]
        Item070429,

        [System.Xml.Serialization.XmlEnumAttribute("07#04#30")]
        Item070430,

        [System.Xml.Serialization.XmlEnumAttribute("07#04#32")]
        Item070432,

        [System.Xml.Serialization.XmlEnumAttribute("07#04#33")]
        Item070433,

        [System.Xml.Serialization.XmlEnumAttribute("07#04#34")]
        Item070434,

        [System.Xml.Serialization.XmlEnumAttribute("07#04#35")]
        Item070435,

        [System.Xml.Serialization.XmlEnumAttribute("07#04#36")]
        Item070436,

        [System.Xml.Serialization.XmlEnumAttribute("07#04#37")]
        Item070437,

        [System.Xml.Serialization.XmlEnumAttribute("07#04#38")]
        Item070438,

        [System.Xml.Serialization.XmlEnumAttribute("07#04#39")]
        Item070439,

        [System.Xml.Serialization.XmlEnumAttribute("07#04#40")]
        Item070440,

        [System.Xml.Serialization.XmlEnumAttribute("07#04#41")]
        Item070441,

        [System.Xml.Serialization.XmlEnumAttribute("07#05#11")]
        Item070511,

        [System.Xml.Serialization.XmlEnumAttribute("07#05#12")]
        Item070512,

        [System.Xml.Serialization.XmlEnumAttribute("07#05#21")]
        Item070521,

        [System.Xml.Serialization.XmlEnumAttribute("07#05#22")]
        Item070522,

        [System.Xml.Serialization.XmlEnumAttribute("07#05#23")]
        Item070523,

        [System.Xml.Serialization.XmlEnumAttribute("07#05#24")]
        Item070524,

        [System.Xml.Serialization.XmlEnumAttribute("07#05#25")]
        Item070525,

        [System.Xml.Serialization.XmlEnumAttribute("07#05#26")]
        Item070526,

        [System.Xml.Serialization.XmlEnumAttribute("07#05#27")]
        Item070527,

        [System.Xml.Serialization.XmlEnumAttribute("07#05#28")]
        Item070528,

        [System.Xml.Serialization.XmlEnumAttribute("07#05#29")]
        Item070529,

        [System.Xml.Serialization.XmlEnumAttribute("07#05#30")]
        Item070530,

        [System.Xml.Serialization.XmlEnumAttribute("07#05#32")]
        Item070532,

        [System.Xml.Serialization.XmlEnumAttribute("07#05#33")]
        Item070533,

        [System.Xml.Serialization.XmlEnumAttribute("07#05#34")]
        Item070534,

        [System.Xml.Serialization.XmlEnumAttribute("07#05#35")]
        Item070535,

        [System.Xml.Serialization.XmlEnumAttribute("07#05#36")]
        Item070536,

        [System.Xml.Serialization.XmlEnumAttribute("07#05#37")]
        Item070537,

        [System.Xml.Serialization.XmlEnumAttribute("07#05#38")]
        Item070538,

        [System.Xml.Serialization.XmlEnumAttribute("07#05#39")]
        Item070539,

        [System.Xml.Serialization.XmlEnumAttribute("07#05#40")]
        Item070540,

        [System.Xml.Serialization.XmlEnumAttribute("07#05#41")]
        Item070541,

        [System.Xml.Serialization.XmlEnumAttribute("08#01#11")]
        Item080111,

        [System.Xml.Serialization.XmlEnumAttribute("08#01#12")]
        Item080112,

        [System.Xml.Serialization.XmlEnumAttribute("08#01#21")]
        Item080121,

        [System.Xml.Serialization.XmlEnumAttribute("08#01#22")]
        Item080122,

        [System.Xml.Serialization.XmlEnumAttribute("08#01#23")]
        Item080123,

        [System.Xml.Serialization.XmlEnumAttribute("08#01#24")]
        Item080124,

        [System.Xml.Serialization.XmlEnumAttribute("08#01#25")]
        Item080125,

        [System.Xml.Serialization.XmlEnumAttribute("08#01#26")]
        Item080126,

        [System.Xml.Serialization.XmlEnumAttribute("08#01#27")]
        Item080127,

        [System.Xml.Serialization.XmlEnumAttribute("08#01#28")]
        Item080128,

        [System.Xml.Serialization.XmlEnumAttribute("08#01#29")]
        Item080129,

        [System.Xml.Serialization.XmlEnumAttribute("08#01#30")]
        Item080130,

        [System.Xml.Serialization.XmlEnumAttribute("08#01#32")]
        Item080132,

        [System.Xml.Serialization.XmlEnumAttribute("08#01#33")]
        Item080133,

        [System.Xml.Serialization.XmlEnumAttribute("08#01#34")]
        Item080134,

        [System.Xml.Serialization.XmlEnumAttribute("08#01#35")]
        Item080135,

        [System.Xml.Serialization.XmlEnumAttribute("08#01#36")]
        Item080136,

        [System.Xml.Serialization.XmlEnumAttribute("08#01#37")]
        Item080137,

        [System.Xml.Serialization.XmlEnumAttribute("08#01#38")]
        Item080138,

        [System.Xml.Serialization.XmlEnumAttribute("08#01#39")]
        Item080139,

        [System.Xml.Serialization.XmlEnumAttribute("08#01#40")]
        Item080140,

        [System.Xml.Serialization.XmlEnumAttribute("08#01#41")]
        Item080141,

        [System.Xml.Serialization.XmlEnumAttribute("08#02#11")]
        Item080211,

        [System.Xml.Serialization.XmlEnumAttribute("08#02#12")]
        Item080212,

        [System.Xml.Serialization.XmlEnumAttribute("08#02#21")]
        Item080221,

        [System.Xml.Serialization.XmlEnumAttribute("08#02#22")]
        Item080222,

        [System.Xml.Serialization.XmlEnumAttribute("08#02#23")]
        Item080223,

        [System.Xml.Serialization.XmlEnumAttribute("08#02#24")]
        Item080224,

        [System.Xml.Serialization.XmlEnumAttribute("08#02#25")]
        Item080225,

        [System.Xml.Serialization.XmlEnumAttribute("08#02#26")]
        Item080226,

        [System.Xml.Serialization.XmlEnumAttribute("08#02#27")]
        Item080227,

        [System.Xml.Serialization.XmlEnumAttribute("08#02#28")]
        Item080228,

        [System.Xml.Serialization.XmlEnumAttribute("08#02#29")]
        Item080229,

        [System.Xml.Serialization.XmlEnumAttribute("08#02#30")]
        Item080230,

        [System.Xml.Serialization.XmlEnumAttribute("08#02#32")]
        Item080232,

        [System.Xml.Serialization.XmlEnumAttribute("08#02#33")]
        Item080233,

        [System.Xml.Serialization.XmlEnumAttribute("08#02#34")]
        Item080234,

        [System.Xml.Serialization.XmlEnumAttribute("08#02#35")]
        Item080235,

        [System.Xml.Serialization.XmlEnumAttribute("08#02#36")]
        Item080236,

        [System.Xml.Serialization.XmlEnumAttribute("08#02#37")]
        Item080237,

        [System.Xml.Serialization.XmlEnumAttribute("08#02#38")]
        Item080238,

        [System.Xml.Serialization.XmlEnumAttribute("08#02#39")]
        Item080239,

        [System.Xml.Serialization.XmlEnumAttribute("08#02#40")]
        Item080240,

        [System.Xml.Serialization.XmlEnumAttribute("08#02#41")]
        Item080241,

        [System.Xml.Serialization.XmlEnumAttribute("08#03#11")]
        Item080311,

        [System.Xml.Serialization.XmlEnumAttribute("08#03#12")]
        Item080312,

        [System.Xml.Serialization.XmlEnumAttribute("08#03#21")]
        Item080321,

        [System.Xml.Serialization.XmlEnumAttribute("08#03#22")]
        Item080322,

        [System.Xml.Serialization.XmlEnumAttribute("08#03#23")]
        Item080323,

        [System.Xml.Serialization.XmlEnumAttribute("08#03#24")]
        Item080324,

        [System.Xml.Serialization.XmlEnumAttribute("08#03#25")]
        Item080325,

        [System.Xml.Serialization.XmlEnumAttribute("08#03#26")]
        Item080326,

        [System.Xml.Serialization.XmlEnumAttribute("08#03#27")]
        Item080327,

        [System.Xml.Serialization.XmlEnumAttribute("08#03#28")]
        Item080328,

        [System.Xml.Serialization.XmlEnumAttribute("08#03#29")]
        Item080329,

        [System.Xml.Serialization.XmlEnumAttribute("08#03#30")]
        Item080330,

        [System.Xml.Serialization.XmlEnumAttribute("08#03#32")]
        Item080332,

        [System.Xml.Serialization.XmlEnumAttribute("08#03#33")]
        Item080333,

        [System.Xml.Serialization.XmlEnumAttribute("08#03#34")]
        Item080334,

        [System.Xml.Serialization.XmlEnumAttribute("08#03#35")]
        Item080335,

        [System.Xml.Serialization.XmlEnumAttribute("08#03#36")]
        Item080336,

        [System.Xml.Serialization.XmlEnumAttribute("08#03#37")]
        Item080337,

        [System.Xml.Serialization.XmlEnumAttribute("08#03#38")]
        Item080338,

        [System.Xml.Serialization.XmlEnumAttribute("08#03#39")]
        Item080339,

        [System.Xml.Serialization.XmlEnumAttribute("08#03#40")]
        Item080340,

        [System.Xml.Serialization.XmlEnumAttribute("08#03#41")]
        Item080341,

        [System.Xml.Serialization.XmlEnumAttribute("08#04#11")]
        Item080411,

        [System.Xml.Serialization.XmlEnumAttribute("08#04#12")]
        Item080412,

        [System.Xml.Serialization.XmlEnumAttribute("08#04#21")]
        Item080421,

        [System.Xml.Serialization.XmlEnumAttribute("08#04#22")]
        Item080422,

        [System.Xml.Serialization.XmlEnumAttribute("08#04#23")]
        Item080423,

        [System.Xml.Serialization.XmlEnumAttribute("08#04#24")]
        Item080424,

        [System.Xml.Serialization.XmlEnumAttribute("08#04#25")]
        Item080425,

        [System.Xml.Serialization.XmlEnumAttribute("08#04#26")]
        Item080426,

        [System.Xml.Serialization.XmlEnumAttribute("08#04#27")]
        Item080427,

        [System.Xml.Serialization.XmlEnumAttribute("08#04#28")]
        Item080428,

        [System.Xml.Serialization.XmlEnumAttribute("08#04#29")]
        Item080429,

        [System.Xml.Serialization.XmlEnumAttribute("08#04#30")]
        Item080430,

        [System.Xml.Serialization.XmlEnumAttribute("08#04#32")]
        Item080432,

        [System.Xml.Serialization.XmlEnumAttribute("08#04#33")]
        Item080433,

        [System.Xml.Serialization.XmlEnumAttribute("08#04#34")]
        Item080434,

        [System.Xml.Serialization.XmlEnumAttribute("08#04#35")]
        Item080435,

        [System.Xml.Serialization.XmlEnumAttribute("08#04#36")]
        Item080436,

        [System.Xml.Serialization.XmlEnumAttribute("08#04#37")]
        Item080437,

        [System.Xml.Serialization.XmlEnumAttribute("08#04#38")]
        Item080438,

        [System.Xml.Serialization.XmlEnumAttribute("08#04#39")]
        Item080439,

        [System.Xml.Serialization.XmlEnumAttribute("08#04#40")]
        Item080440,

        [System.Xml.Serialization.XmlEnumAttribute("08#04#41")]
        Item080441,

        [System.Xml.Serialization.XmlEnumAttribute("08#05#11")]
        Item080511,

        [System.Xml.Serialization.XmlEnumAttribute("08#05#12")]
        Item080512,

        [System.Xml.Serialization.XmlEnumAttribute("08#05#21")]
        Item080521,

        [System.Xml.Serialization.XmlEnumAttribute("08#05#22")]
        Item080522,

        [System.Xml.Serialization.XmlEnumAttribute("08#05#23")]
        Item080523,

        [System.Xml.Serialization.XmlEnumAttribute("08#05#24")]
        Item080524,

        [System.Xml.Serialization.XmlEnumAttribute("08#05#25")]
        Item080525,

        [System.Xml.Serialization.XmlEnumAttribute("08#05#26")]
        Item080526,

        [System.Xml.Serialization.XmlEnumAttribute("08#05#27")]
        Item080527,

        [System.Xml.Serialization.XmlEnumAttribute("08#05#28")]
        Item080528,

        [System.Xml.Serialization.XmlEnumAttribute("08#05#29")]
        Item080529,

        [System.Xml.Serialization.XmlEnumAttribute("08#05#30")]
        Item080530,

        [System.Xml.Serialization.XmlEnumAttribute("08#05#32")]
        Item080532,

        [System.Xml.Serialization.XmlEnumAttribute("08#05#33")]
        Item080533,

        [System.Xml.Serialization.XmlEnumAttribute("08#05#34")]
        Item080534,

        [System.Xml.Serialization.XmlEnumAttribute("08#05#35")]
        Item080535,

        [System.Xml.Serialization.XmlEnumAttribute("08#05#36")]
        Item080536,

        [System.Xml.Serialization.XmlEnumAttribute("08#05#37")]
        Item080537,

        [System.Xml.Serialization.XmlEnumAttribute("08#05#38")]
        Item080538,

        [System.Xml.Serialization.XmlEnumAttribute("08#05#39")]
        Item080539,

        [System.Xml.Serialization.XmlEnumAttribute("08#05#40")]
        Item080540,

        [System.Xml.Serialization.XmlEnumAttribute("08#05#41")]
        Item080541,

        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,

        [System.Xml.Serialization.XmlEnumAttribute("2")]
        Item2,

        [System.Xml.Serialization.XmlEnumAttribute("3")]
        Item3,

        [System.Xml.Serialization.XmlEnumAttribute("5")]
        Item5,

        [System.Xml.Serialization.XmlEnumAttribute("51")]
        Item51,

        [System.Xml.Serialization.XmlEnumAttribute("51A")]
        Item51A,

        [System.Xml.Serialization.XmlEnumAttribute("51D")]
        Item51D,

        [System.Xml.Serialization.XmlEnumAttribute("51E")]
        Item51E,

        [System.Xml.Serialization.XmlEnumAttribute("52")]
        Item52,

        [System.Xml.Serialization.XmlEnumAttribute("52A")]
        Item52A,

        [System.Xml.Serialization.XmlEnumAttribute("52D")]
        Item52D,

        [System.Xml.Serialization.XmlEnumAttribute("53")]
        Item53,

        [System.Xml.Serialization.XmlEnumAttribute("55")]
        Item55,

        [System.Xml.Serialization.XmlEnumAttribute("56")]
        Item56,

        [System.Xml.Serialization.XmlEnumAttribute("59")]
        Item59,

        [System.Xml.Serialization.XmlEnumAttribute("59D")]
        Item59D,

        [System.Xml.Serialization.XmlEnumAttribute("59E")]
        Item59E,

        [System.Xml.Serialization.XmlEnumAttribute("60")]
        Item60,

        [System.Xml.Serialization.XmlEnumAttribute("60D")]
        Item60D,

        [System.Xml.Serialization.XmlEnumAttribute("61E")]
        Item61E,

        [System.Xml.Serialization.XmlEnumAttribute("70")]
        Item70,

        [System.Xml.Serialization.XmlEnumAttribute("70R")]
        Item70R,

        [System.Xml.Serialization.XmlEnumAttribute("71R")]
        Item71R,

        [System.Xml.Serialization.XmlEnumAttribute("80")]
        Item80,

        [System.Xml.Serialization.XmlEnumAttribute("801")]
        Item801,

        [System.Xml.Serialization.XmlEnumAttribute("85")]
        Item85,

        [System.Xml.Serialization.XmlEnumAttribute("90")]
        Item90,

        [System.Xml.Serialization.XmlEnumAttribute("913")]
        Item913,

        [System.Xml.Serialization.XmlEnumAttribute("914")]
        Item914,

        [System.Xml.Serialization.XmlEnumAttribute("915")]
        Item915,

        [System.Xml.Serialization.XmlEnumAttribute("916")]
        Item916,

        [System.Xml.Serialization.XmlEnumAttribute("920")]
        Item920,

        [System.Xml.Serialization.XmlEnumAttribute("921")]
        Item921,

        [System.Xml.Serialization.XmlEnumAttribute("922")]
        Item922,

        [System.Xml.Serialization.XmlEnumAttribute("923")]
        Item923,

        [System.Xml.Serialization.XmlEnumAttribute("924")]
        Item924,

        [System.Xml.Serialization.XmlEnumAttribute("925")]
        Item925,

        [System.Xml.Serialization.XmlEnumAttribute("927")]
        Item927,

        [System.Xml.Serialization.XmlEnumAttribute("929")]
        Item929,

        [System.Xml.Serialization.XmlEnumAttribute("930")]
        Item930,

        [System.Xml.Serialization.XmlEnumAttribute("931")]
        Item931,

        [System.Xml.Serialization.XmlEnumAttribute("932")]
        Item932,

        [System.Xml.Serialization.XmlEnumAttribute("95")]
        Item95,

        [System.Xml.Serialization.XmlEnumAttribute("96")]
        Item96,
    }
}
