/*
 * Lists the Avancement product codes. Only DEFAUT (0) and CODE_PROD_TVA_3310CA3 (1) have explicit
 * values, and every later member takes the previous value plus one, so inserting or removing a
 * member shifts the number of every member after it. Members with a Description attribute carry a
 * display label; the rest carry none.
 */
using System;
using System.ComponentModel;

namespace BRIDATO.DiaClient.Metier.Avancement.Enum
{
    public enum BRIDATOCodeProduitEnum
    {
        DEFAUT = 0,

        /// <summary>
        /// Counting on from 1 gives CODE_PROD_TVA_3514 = 2, CODE_PROD_TVA_3517B = 5 and
        /// CODE_PROD_LIA_2065 = 6.
        /// </summary>
        [Description("TVA (3310-CA3)")] CODE_PROD_TVA_3310CA3 = 1,
        [Description("TVA (3514 Acompte)")] CODE_PROD_TVA_3514,
        CODE_PROD_TVA_3525,
        [Description("TVA (3517-S)")] CODE_PROD_TVA_3517S,
        CODE_PROD_TVA_3517B,

        [Description("Liasse fiscale(2065)")] CODE_PROD_LIA_2065,
        CODE_PROD_LIA_2031,
        CODE_PROD_LIA_2143,
        CODE_PROD_LIA_2139,
        CODE_PROD_LIA_2036,
        CODE_PROD_LIA_2036_2031,
        [Description("Liasse fiscale(2035)")] CODE_PROD_LIA_2035,
        CODE_PROD_LIA_2072C,
        CODE_PROD_LIA_2072S,

        [Description("Tableaux OG")] CODE_PROD_TAB_OG,

        [Description("TVS (2855)")] CODE_PROD_TVS_2855,

        [Description("CET (1329AC 1er acompte)")] CODE_PROD_CET_1329AC1,
        [Description("CET (1329AC 2nd acompte)")] CODE_PROD_CET_1329AC2,
        [Description("CET (1329DEF)")] CODE_PROD_CET_1329DEF,
        [Description("CET (1330CVAE)")] CODE_PROD_CET_1330,
        [Description("CET (1447/1447S)")] CODE_PROD_CET_1447,
        [Description("CET (1327/1327S)")] CODE_PROD_CET_1327,
        [Description("CET (1332/1332S)")] CODE_PROD_CET_1332,

        [Description("IS (2571 1er acompte)")] CODE_PROD_IS_2571_1,
        [Description("IS (2571 2ème acompte)")] CODE_PROD_IS_2571_2,
        [Description("IS (2571 3ème acompte)")] CODE_PROD_IS_2571_3,
        [Description("IS (2571 4ème acompte)")] CODE_PROD_IS_2571_4,
        [Description("IS (2572)")] CODE_PROD_IS_2572,

        [Description("TS (2501 Mensuel)")] CODE_PROD_TS_2501M,
        CODE_PROD_TS_2501T,
        [Description("TS (2502 Annuel)")] CODE_PROD_TS_2502,

        [Description("DAS2")] CODE_PROD_DAS2,

        [Description("Dividendes 2561")] CODE_PROD_DIV_2561,
        [Description("Dividendes 2777D")] CODE_PROD_DIV_2777,

        [Description("Acompte TGAP")] CODE_PROD_TGAPA,
        [Description("Déclaration TGAP")] CODE_PROD_TGAPD,

        /// <summary>
        /// CODE_PROD_TVVI is 37 and is the last member with a Description.
        /// </summary>
        [Description("Déclaration TVVI")] CODE_PROD_TVVI,

        /// <summary>
        /// NB_BRIDATO_FACT is 38, and none of the members from here to the end has a Description.
        /// </summary>
        NB_BRIDATO_FACT,
        NBECR,
        NBECRBQE,
        NBECRROBOT,
        NBECRIMP,
        NBECRMEG,
        NBECRDIA,
        NBECRISUITE,
        NBECRACDFACT,
        NB_ECR_VALID,
        NB_COMPTE_SUSP,
        NB_COMPTE_REV,
        NB_COMPTE_SUP,
        NB_CYCLE_NON_REV,
        NB_CYCLE_NON_SUP,
        NB_COMPTE_ATT,
        NB_BQE_TRAIT,
        NB_LGN_BQE,
        NB_GRQS_TRAIT,
        NB_PA,
        CLE_CA,
        CLE_MB,
        CLE_VA,
        CLE_EB,
        CLE_RN,
        CLE_AUTO,
        CLE_F_ROUL,
        DATE_CLOTURE,
        /// <summary>
        /// By counting, DOS_MAJ_AV is 66, whereas DOS_MAJ_AV in BRIDATOCodeFamilleEnum is 49, so a
        /// cast between the two enums by integer value does not match the names.
        /// </summary>
        DOS_MAJ_AV
    }
}
