namespace BRIDATO.DiaClient.Metier.PlateformeAgreee.Modeles.Token;

/// <summary>
/// Représente les paramètres nécessaires pour générer un token d'authentification.
/// </summary>
public class GenererTokenParametres
{
    /// <summary>
    /// Détermine le type d'autorisation utilisé pour obtenir le token.
    /// </summary>
    public string GrantType { get; set; }
    /// <summary>
    /// Identifiant unique attribué à l'application qui demande l'accès.
    /// </summary>
    public string ClientId { get; set; }
    /// <summary>
    /// Secret de l'application qui est utilisé pour authentifier les requêtes de génération de token.
    /// </summary>
    public string ClientSecret { get; set; }
}
