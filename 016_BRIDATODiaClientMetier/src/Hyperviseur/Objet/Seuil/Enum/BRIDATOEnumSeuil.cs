/*
 * Names each alert threshold and attaches its settings through BRIDATOAttributSeuil, so that the
 * production area, the ordering rule between warning and critical values, and the input mask are
 * all read from the member's attribute. Two entries set both rule and mask to Aucun. The rest use
 * one of two rules: warning below critical for most delays, or critical below warning for
 * countdowns to a due date and for tax filings.
 */
using BRIDATO.DiaClient.Metier.Hyperviseur.Attribut;
using BRIDATO.DiaClient.Metier.Hyperviseur.Enum;

namespace BRIDATO.DiaClient.Metier.Hyperviseur.Objet.Seuil.Enum
{
    /// <summary>
    /// Every threshold carries three things through BRIDATOAttributSeuil: its production area, the
    /// rule ordering its warning and critical values, and its input mask. Ids are banded by area
    /// like the other lists: 1–4 GED/GRC, 100–107 internal management, 200–210 accounting. Ids
    /// therefore must not be renumbered or reused.
    /// </summary>
    public enum BRIDATOEnumSeuil
    {
        /// <summary>
        /// AvertissementInferieurCritique means the warning value lies below the critical one. For
        /// example, warning 5 and critical 10 days after the deposit date fits this rule, while the
        /// pair 10 and 5 does not.
        /// </summary>
        [BRIDATOAttributSeuil(Production = BRIDATOEnumIndicateurProduction.GedGrc, ControleSaisie = BRIDATOEnumSeuilControleSaisie.AvertissementInferieurCritique, MasqueSaisie = BRIDATOEnumSeuilMasqueSaisie.Entier)]
        PaniereNombreJoursApresDateDepot = 1,

        /// <summary>
        /// Signature and sealing reuse the deposit threshold's area, rule and Entier mask.
        /// </summary>
        [BRIDATOAttributSeuil(Production = BRIDATOEnumIndicateurProduction.GedGrc, ControleSaisie = BRIDATOEnumSeuilControleSaisie.AvertissementInferieurCritique, MasqueSaisie = BRIDATOEnumSeuilMasqueSaisie.Entier)]
        SignatureNombreJoursApresDateEnvoi = 2,

        [BRIDATOAttributSeuil(Production = BRIDATOEnumIndicateurProduction.GedGrc, ControleSaisie = BRIDATOEnumSeuilControleSaisie.AvertissementInferieurCritique, MasqueSaisie = BRIDATOEnumSeuilMasqueSaisie.Entier)]
        ScellementNombreJoursApresDateEnvoi = 3,

        /// <summary>
        /// EvenementStatut is the only GED/GRC threshold with Aucun for both rule and mask, so no
        /// warning/critical ordering and no input mask are attached to it.
        /// </summary>
        [BRIDATOAttributSeuil(Production = BRIDATOEnumIndicateurProduction.GedGrc, ControleSaisie = BRIDATOEnumSeuilControleSaisie.Aucun, MasqueSaisie = BRIDATOEnumSeuilMasqueSaisie.Aucun)]
        EvenementStatut = 4,

        /// <summary>
        /// Because this threshold counts days before a due date, the rule flips to
        /// CritiqueInferieurAvertissement: the critical value sits below the warning one, for
        /// example warning 7 and critical 2 days.
        /// </summary>
        [BRIDATOAttributSeuil(Production = BRIDATOEnumIndicateurProduction.GestionInterne, ControleSaisie = BRIDATOEnumSeuilControleSaisie.CritiqueInferieurAvertissement, MasqueSaisie = BRIDATOEnumSeuilMasqueSaisie.Entier)]
        ChargesNombreJoursAvantDateEcheance = 100,

        /// <summary>
        /// Same countdown rule as the charges threshold above, applied to obligations.
        /// </summary>
        [BRIDATOAttributSeuil(Production = BRIDATOEnumIndicateurProduction.GestionInterne, ControleSaisie = BRIDATOEnumSeuilControleSaisie.CritiqueInferieurAvertissement, MasqueSaisie = BRIDATOEnumSeuilMasqueSaisie.Entier)]
        ObligationsNombreJoursAvantDateEcheance = 101,

        /// <summary>
        /// The remaining internal-management thresholds, 102 to 107, go back to warning below
        /// critical.
        /// </summary>
        [BRIDATOAttributSeuil(Production = BRIDATOEnumIndicateurProduction.GestionInterne, ControleSaisie = BRIDATOEnumSeuilControleSaisie.AvertissementInferieurCritique, MasqueSaisie = BRIDATOEnumSeuilMasqueSaisie.Entier)]
        TempsNonFactures = 102,

        [BRIDATOAttributSeuil(Production = BRIDATOEnumIndicateurProduction.GestionInterne, ControleSaisie = BRIDATOEnumSeuilControleSaisie.AvertissementInferieurCritique, MasqueSaisie = BRIDATOEnumSeuilMasqueSaisie.Entier)]
        TempsBudget = 103,

        [BRIDATOAttributSeuil(Production = BRIDATOEnumIndicateurProduction.GestionInterne, ControleSaisie = BRIDATOEnumSeuilControleSaisie.AvertissementInferieurCritique, MasqueSaisie = BRIDATOEnumSeuilMasqueSaisie.Entier)]
        HonorairesHorsTaxeRestantAFacturer = 104,

        /// <summary>
        /// For delays after an edition, reception or due date, a larger day count lies further past
        /// the date, for example warning 15 and critical 30.
        /// </summary>
        [BRIDATOAttributSeuil(Production = BRIDATOEnumIndicateurProduction.GestionInterne, ControleSaisie = BRIDATOEnumSeuilControleSaisie.AvertissementInferieurCritique, MasqueSaisie = BRIDATOEnumSeuilMasqueSaisie.Entier)]
        TransfertFactureNombreJoursApresEdition = 105,

        [BRIDATOAttributSeuil(Production = BRIDATOEnumIndicateurProduction.GestionInterne, ControleSaisie = BRIDATOEnumSeuilControleSaisie.AvertissementInferieurCritique, MasqueSaisie = BRIDATOEnumSeuilMasqueSaisie.Entier)]
        TransfertReglementNombreJoursApresReception = 106,

        [BRIDATOAttributSeuil(Production = BRIDATOEnumIndicateurProduction.GestionInterne, ControleSaisie = BRIDATOEnumSeuilControleSaisie.AvertissementInferieurCritique, MasqueSaisie = BRIDATOEnumSeuilMasqueSaisie.Entier)]
        RelanceClientNombreJoursApresDateEcheance = 107,

        /// <summary>
        /// The accounting band begins at 200; its two deposit-delay thresholds keep warning below
        /// critical, as their GED/GRC counterpart does.
        /// </summary>
        [BRIDATOAttributSeuil(Production = BRIDATOEnumIndicateurProduction.Comptabilite, ControleSaisie = BRIDATOEnumSeuilControleSaisie.AvertissementInferieurCritique, MasqueSaisie = BRIDATOEnumSeuilMasqueSaisie.Entier)]
        PaniereAchatVenteNombreJoursApresDateDepot = 200,

        [BRIDATOAttributSeuil(Production = BRIDATOEnumIndicateurProduction.Comptabilite, ControleSaisie = BRIDATOEnumSeuilControleSaisie.AvertissementInferieurCritique, MasqueSaisie = BRIDATOEnumSeuilMasqueSaisie.Entier)]
        ReleveBancaireNombreJoursApresDateDepot = 201,

        /// <summary>
        /// Every tax-filing threshold, 202 to 209, uses CritiqueInferieurAvertissement with the
        /// Entier mask: the critical value must be lower than the warning one, for example critical
        /// 3 and warning 10.
        /// </summary>
        [BRIDATOAttributSeuil(Production = BRIDATOEnumIndicateurProduction.Comptabilite, ControleSaisie = BRIDATOEnumSeuilControleSaisie.CritiqueInferieurAvertissement, MasqueSaisie = BRIDATOEnumSeuilMasqueSaisie.Entier)]
        DeclarationsFiscalesTvaNombreJoursApresDateEcheance = 202,

        [BRIDATOAttributSeuil(Production = BRIDATOEnumIndicateurProduction.Comptabilite, ControleSaisie = BRIDATOEnumSeuilControleSaisie.CritiqueInferieurAvertissement, MasqueSaisie = BRIDATOEnumSeuilMasqueSaisie.Entier)]
        DeclarationsFiscalesLiasseNombreJoursApresDateEcheance = 203,

        [BRIDATOAttributSeuil(Production = BRIDATOEnumIndicateurProduction.Comptabilite, ControleSaisie = BRIDATOEnumSeuilControleSaisie.CritiqueInferieurAvertissement, MasqueSaisie = BRIDATOEnumSeuilMasqueSaisie.Entier)]
        DeclarationsFiscalesISNombreJoursApresDateEcheance = 204,

        [BRIDATOAttributSeuil(Production = BRIDATOEnumIndicateurProduction.Comptabilite, ControleSaisie = BRIDATOEnumSeuilControleSaisie.CritiqueInferieurAvertissement, MasqueSaisie = BRIDATOEnumSeuilMasqueSaisie.Entier)]
        DeclarationsFiscalesCETNombreJoursApresDateEcheance = 205,

        [BRIDATOAttributSeuil(Production = BRIDATOEnumIndicateurProduction.Comptabilite, ControleSaisie = BRIDATOEnumSeuilControleSaisie.CritiqueInferieurAvertissement, MasqueSaisie = BRIDATOEnumSeuilMasqueSaisie.Entier)]
        DeclarationsFiscalesDAS2NombreJoursApresDateEcheance = 206,

        [BRIDATOAttributSeuil(Production = BRIDATOEnumIndicateurProduction.Comptabilite, ControleSaisie = BRIDATOEnumSeuilControleSaisie.CritiqueInferieurAvertissement, MasqueSaisie = BRIDATOEnumSeuilMasqueSaisie.Entier)]
        DeclarationsFiscalesDividendesNombreJoursApresDateEcheance = 207,

        [BRIDATOAttributSeuil(Production = BRIDATOEnumIndicateurProduction.Comptabilite, ControleSaisie = BRIDATOEnumSeuilControleSaisie.CritiqueInferieurAvertissement, MasqueSaisie = BRIDATOEnumSeuilMasqueSaisie.Entier)]
        DeclarationsFiscalesTSNombreJoursApresDateEcheance = 208,

        [BRIDATOAttributSeuil(Production = BRIDATOEnumIndicateurProduction.Comptabilite, ControleSaisie = BRIDATOEnumSeuilControleSaisie.CritiqueInferieurAvertissement, MasqueSaisie = BRIDATOEnumSeuilMasqueSaisie.Entier)]
        DeclarationsFiscalesTGAPNombreJoursApresDateEcheance = 209,

        /// <summary>
        /// Like EvenementStatut, this threshold sets both rule and mask to Aucun, so no ordering
        /// check or mask is attached; it closes the accounting band at 210.
        /// </summary>
        [BRIDATOAttributSeuil(Production = BRIDATOEnumIndicateurProduction.Comptabilite, ControleSaisie = BRIDATOEnumSeuilControleSaisie.Aucun, MasqueSaisie = BRIDATOEnumSeuilMasqueSaisie.Aucun)]
        SeuilISTauxNormal = 210
    }
}
