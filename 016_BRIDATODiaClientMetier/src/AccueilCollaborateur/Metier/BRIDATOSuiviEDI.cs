/*
 * Classifies EDI follow-up items into four kinds plus a default. Each kind except Autre carries a
 * SuiviEDIRelations attribute listing the BRIDATOCodeFamilleEnum family codes that belong to it;
 * for example, TVA groups CE_EDI_TVA and CE_EDI_TVS.
 */
using System;

namespace BRIDATO.DiaClient.Metier.AccueilCollaborateur.Metier
{
    /// <summary>
    /// Autre is 0, so an unset field of this type reads as Autre, which is the only member with no
    /// family codes attached.
    /// </summary>
    public enum BRIDATOSuiviEDI
    {
        /// <summary>
        /// Autre
        /// </summary>
        Autre = 0,

        /// <summary>
        /// TVA déclarée
        /// </summary>
        [SuiviEDIRelations(Avancement.Enum.BRIDATOCodeFamilleEnum.CE_EDI_TVA, Avancement.Enum.BRIDATOCodeFamilleEnum.CE_EDI_TVS)]
        TVA = 1,

        /// <summary>
        /// Paiement reçu
        /// </summary>
        [SuiviEDIRelations(Avancement.Enum.BRIDATOCodeFamilleEnum.CE_EDI_CET, Avancement.Enum.BRIDATOCodeFamilleEnum.CE_EDI_IS, Avancement.Enum.BRIDATOCodeFamilleEnum.CE_EDI_TS, Avancement.Enum.BRIDATOCodeFamilleEnum.CE_EDI_TVV, Avancement.Enum.BRIDATOCodeFamilleEnum.CE_EDI_TGA)]
        Paiement = 2,

        /// <summary>
        /// Annonce de versement de part
        /// </summary>
        [SuiviEDIRelations(Avancement.Enum.BRIDATOCodeFamilleEnum.CE_EDI_D2, Avancement.Enum.BRIDATOCodeFamilleEnum.CE_EDI_DIV)]
        Part = 3,

        /// <summary>
        /// TDFC
        /// </summary>
        [SuiviEDIRelations(Avancement.Enum.BRIDATOCodeFamilleEnum.CE_EDI_LIA)]
        TDFC = 4
    }
}
