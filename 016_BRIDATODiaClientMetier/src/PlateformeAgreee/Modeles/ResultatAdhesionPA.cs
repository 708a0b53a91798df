using System.Collections.Generic;
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Metier.PlateformeAgreee.Exceptions;

namespace BRIDATO.DiaClient.Metier.PlateformeAgreee.Modeles;

/// <summary>
/// Représente le résultat de l'adhésion à une plateforme agréée.
/// </summary>
public class ResultatAdhesionPA
{
    /// <summary>
    /// Starts empty, so callers can add to it without a null check.
    /// </summary>
    public List<BRIDATOEnrAdresse_pdp> NouvellesAdhesions { get; set; } = [];

    /// <summary>
    /// Keyed by the address record itself, so two distinct instances of the same address become
    /// separate entries; starts empty.
    /// </summary>
    public Dictionary<BRIDATOEnrAdresse_pdp, PicErreurApiException> AdhesionsEnErreur { get; set; } = [];
}
