using System.Collections.Generic;
using BRIDATO.DiaClient.Metier.PlateformeAgreee.Enums;
using BRIDATO.DiaClient.Gestion;

namespace BRIDATO.DiaClient.Metier.PlateformeAgreee.Modeles.OnBoarding;

/// <summary>
/// Représente les informations relatives au statut d'adhésion d'un dossier.
/// </summary>
public class StatutAdhesionDossier
{
    /// <summary>
    /// Has no initialiser, so it may be null.
    /// </summary>
    public List<BRIDATOEnrAdresse_pdp> InscriptionsAnnuaire { get; set; }
    /// <summary>
    /// Null means no status is known.
    /// </summary>
    public BRIDATOEnumPicStatutCode?   StatutCode         { get; set; }
    public bool                    ChorusPro          { get; set; }
}
