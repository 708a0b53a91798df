using System.Collections.Generic;
using BRIDATO.DiaClient.Gestion.PA.Enum;

namespace BRIDATO.DiaClient.Metier.PlateformeAgreee.Modeles;

/// <summary>
/// Représente un conflit détecté concernant une adresse de maille d'adressage.
/// </summary>
public class ConflitMailleAdressage
{
    /// <summary>
    /// Type de la maille d'adressage (SIREN, Suffixe, SIRET, Code routage) pour laquelle un conflit a été détecté.
    /// </summary>
    public BRIDATOEnumTypeMailleAdressage TypeMailleAdressage { get; set; }

    /// <summary>
    /// La maille d'adressage utilisée pour identifier un conflit détecté dans la configuration société.
    /// </summary>
    public string MailleAdressage { get; set; }

    /// <summary>
    /// Identifiant unique du dossier à ignorer lors de la détection de conflits.
    /// </summary>
    public long IdDossierIgnore { get; set; }
    /// <summary>
    /// Code du dossier ignoré dans la gestion des conflits.
    /// </summary>
    public string CodeDossierIgnore { get; set; }

    /// <summary>
    /// Désignation libellée du dossier à ignorer.
    /// </summary>
    public string LibelleDossierIgnore { get; set; }

    /// <summary>
    /// Liste des dossiers impliqués dans le conflit associé à une maille d'adressage.
    /// </summary>
    public List<DossierEnConflitMailleAdressage> DossiersEnConflit { get; set; } = [];
}
