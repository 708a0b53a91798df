using System.ComponentModel;

namespace BRIDATO.DiaClient.Metier.PlateformeAgreee.Enums;

/// <summary>
/// Motifs de conflit lors de la phase d'abonnement
/// </summary>
public enum BRIDATOEnumMotifConflitMailleAdressage
{
    /// <summary>
    /// Description holds the message shown to the user. InscriptionActiveExistante is 0.
    /// </summary>
    [Description("Inscription active existante")]
    InscriptionActiveExistante,
    [Description("Même adresse qu'un autre dossier sélectionné")]
    ConflitCandidatInscription
}
