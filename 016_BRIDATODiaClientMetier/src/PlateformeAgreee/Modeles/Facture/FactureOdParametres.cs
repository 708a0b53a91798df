namespace BRIDATO.DiaClient.Metier.PlateformeAgreee.Modeles.Facture;

/// <summary>
/// Représente les paramètres de base pour l'intégration d'une facture,
/// </summary>
public abstract class FactureOdParametres
{
    /// <summary>
    /// Informations sur l'acheteur ou client.
    /// </summary>
    public BRIDATOFournisseurAcheteurFacture Acheteur { get; set; }

    /// <summary>
    /// Informations sur l'entreprise émettrice de la facture (fournisseur).
    /// </summary>
    public BRIDATOFournisseurAcheteurFacture Fournisseur { get; set; }

    /// <summary>
    /// Date d'émission de la facture.
    /// </summary>
    public string DateFacture { get; set; }

    /// <summary>
    /// Numéro unique attribué à la facture.
    /// </summary>
    public string NumeroFacture { get; set; }
}
