using BRIDATO.DiaClient.Metier.PlateformeAgreee.Enums;

namespace BRIDATO.DiaClient.Metier.PlateformeAgreee.Modeles;

/// <summary>
/// Modèle représentant un dossier impliqué dans un conflit
/// concernant une maille d'adressage, avec des informations
/// détaillant le dossier et le motif du conflit.
/// </summary>
public class DossierEnConflitMailleAdressage
{
    /// <summary>
    /// Identifiant unique du dossier en conflit.
    /// </summary>
    public long IdDossier { get; set; }

    /// <summary>
    /// Code du dossier en conflit.
    /// </summary>
    public string CodeDossier { get; set; }

    /// <summary>
    /// Libellé du dossier en conflit. Fournit un texte descriptif associé au dossier.
    /// </summary>
    public string       LibelleDossier     { get; set; }
    /// <summary>
    /// Reason the file is in conflict; no JSON name mapping is declared here, unlike the KYC and
    /// addressing models.
    /// </summary>
    public BRIDATOEnumMotifConflitMailleAdressage Motif           { get; set; }

    /// <summary>
    /// Returns the same instance so the setters can be chained in a single expression.
    /// </summary>
    public DossierEnConflitMailleAdressage SetCodeDossier(string codeDossier)
    {
        CodeDossier = codeDossier;
        return this;
    }

    /// <summary>
    /// Chainable like SetCodeDossier; the value is stored unchanged, null included.
    /// </summary>
    public DossierEnConflitMailleAdressage SetLibelleDossier(string libelleDossier)
    {
        LibelleDossier = libelleDossier;
        return this;
    }
}
