/*
 * Enumerates the visual groups that gather indicators for display, each labelled by a French
 * Description. Values are banded: 1 for signature and sealing, 100 to 102 for profitability, and
 * 200 to 205 for accounting alerts.
 */
using System.ComponentModel;

namespace BRIDATO.DiaClient.Metier.Hyperviseur.Enum
{
    public enum BRIDATOEnumIndicateurGroupeVisuel
    {
        // -------------------------------------------------
        // Id 03 = Défini dans le graphe SP_EBASE_INDICATEURS_GROUPE_VISUEL
        // Id 05 = Source de la traduction des libélés .TXT RefProductionGroupe
        // -------------------------------------------------

        [Description("Aucun groupe visuel")]
        Aucun = 0,

        [Description("Scellement / Signature")]
        SignatureScellement = 1,

        /// <summary>
        /// The three profitability groups measure the same result in three ways: revenue, cost
        /// price and gross margin.
        /// </summary>
        [Description("Rentabilité en chiffres d'affaires")]
        RentabiliteChiffreAffaires = 100,

        [Description("Rentabilité en coût de revient")]
        RentabiliteCoutRevient = 101,

        [Description("Rentabilité en marge brute")]
        RentabiliteMargeBrute = 102,

        /// <summary>
        /// The accounting alert groups start the 200 band.
        /// </summary>
        [Description("Comptes")]
        AlerteComptaCompte = 200,

        [Description("Panière")]
        AlertesComptaPaniere = 201,

        [Description("Points en suspens")]
        AlertesComptaPtsSuspens = 202,

        [Description("Révision")]
        AlertesComptaRevision = 203,

        [Description("Supervision")]
        AlertesComptaSupervision = 204,

        [Description("Questions du guide de révision")]
        AlertesComptaQuestionsGDR = 205,

    }
}
