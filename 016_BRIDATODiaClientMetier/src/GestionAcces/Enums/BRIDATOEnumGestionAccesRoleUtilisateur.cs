namespace BRIDATO.DiaClient.Metier.GestionAcces.Enums;

/// <summary>
/// Roles metier disponibles pour un utilisateur.
/// </summary>
public enum BRIDATOEnumGestionAccesRoleUtilisateur
{
    /// <summary>
    /// Administrateur is 0, so an unset role reads as administrator.
    /// </summary>
    Administrateur,
    Utilisateur,
    Collaborateur
}
