/*
 * Names the Avancement family codes with explicit values from 0 to 53, one per member and without
 * gaps, so each code can be held or compared as an integer.
 */
namespace BRIDATO.DiaClient.Metier.Avancement.Enum
{
    public enum BRIDATOCodeFamilleEnum
    {
        /// <summary>
        /// Values 0 to 10 are the CE_EDI_ codes.
        /// </summary>
        CE_EDI_TVA = 0,
        CE_EDI_LIA = 1,
        CE_EDI_TVS = 2,
        CE_EDI_CET = 3,
        CE_EDI_IS = 4,
        CE_EDI_TS = 5,
        CE_EDI_D2 = 6,
        CE_EDI_DIV = 7,
        CE_EDI_TGA = 8,
        CE_EDI_TVV = 9,
        CE_EDI_TIC = 10,
        /// <summary>
        /// Values 11 to 19 are CE_ECR_ codes. The CE_NBE_ codes at 21 and 23 to 29 repeat their
        /// suffixes, with VAL at 19 and MAN at 30 as the exceptions.
        /// </summary>
        CE_ECR = 11,
        CE_ECR_BANQUE = 12,
        CE_ECR_ROBOT = 13,
        CE_ECR_IMP = 14,
        CE_ECR_MEG = 15,
        CE_ECR_DIA = 16,
        CE_ECR_ISUITE = 17,
        CE_ECR_ACDFACT = 18,
        CE_ECR_VAL = 19,
        CE_ACDFACT = 20,
        CE_NBE = 21,
        CE_PA = 22,
        CE_NBE_BANQUE = 23,
        CE_NBE_ROBOT = 24,
        CE_NBE_IMP = 25,
        CE_NBE_MEG = 26,
        CE_NBE_DIA = 27,
        CE_NBE_ISUITE = 28,
        CE_NBE_ACDFACT = 29,
        CE_NBE_MAN = 30,
        CE_PTS_SUS = 31,
        CE_CPT_REV = 32,
        CE_CPT_SUP = 33,
        CE_CYC_REV = 34,
        CE_CYC_SUP = 35,
        CE_CPT_ATT = 36,
        CE_LGN_ATT = 37,
        CE_BQE_TRA = 38,
        CE_LGN_BQE = 39,
        CE_GRQS_TR = 40,
        CE_GRQS_TO = 41,
        CE_CLE_CA = 42,
        CE_CLE_MB = 43,
        CE_CLE_VA = 44,
        CE_CLE_EB = 45,
        CE_CLE_RN = 46,
        CE_CLE_AU = 47,
        CE_CLE_FR = 48,
        /// <summary>
        /// DOS_MAJ_AV, at 49, is the only member without the CE_ prefix.
        /// </summary>
        DOS_MAJ_AV = 49,
        CE_CLOTURE = 50,
        CE_SDE_46 = 51,
        CE_SDE_47 = 52,
        CE_SDE_8 = 53
    }
}
