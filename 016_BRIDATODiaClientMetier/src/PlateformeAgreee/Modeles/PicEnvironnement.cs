using BRIDATO.DiaClient.Metier.PlateformeAgreee.Enums;

namespace BRIDATO.DiaClient.Metier.PlateformeAgreee.Modeles;

/// <summary>
/// Représente les informations d'environnement pour la plateforme PIC.
/// Cette classe contient les propriétés nécessaires pour identifier et configurer
/// un environnement spécifique dans la PDP. Il comprend l'environnement lui-même
/// et sa version d'URL associée.
/// </summary>
public class PicEnvironnement
{
    /// <summary>
    /// Représente l'énumération `BRIDATOEnumPicEnvironnement` utilisée
    /// pour définir les environnements possibles spécifiques à une plateforme PDP.
    /// Cette énumération permet de distinguer les différents environnements où les
    /// applications ou services peuvent s'exécuter.
    /// </summary>
    public BRIDATOEnumPicEnvironnement Environnement { get; set; }

    /// <summary>
    /// Représente l'URL utilisée pour accéder à un environnement spécifique de la PDP.
    /// Cette URL permet d'identifier l'endroit où un service ou une ressource est hébergé,
    /// et peut être utilisée pour rediriger les requêtes à l'environnement approprié.
    /// </summary>
    public string Url { get; set; }

    /// <summary>
    /// Représente la version spécifique à une URL associée à un environnement spécifique
    /// de la plateforme PIC. Cette propriété est utilisée pour valoriser des segments de l'URL,
    /// permettant de cibler la version appropriée d'un service ou d'une ressource pour
    /// un environnement utilisé.
    /// </summary>
    public string UrlVersion { get; set; }

    /// <summary>
    /// Clé API utilisée pour l'authentification des requêtes envoyées au système
    /// pour cet environnement.
    /// </summary>
    public string CleApi { get; set; }

    /// <summary>
    /// Propriété représentant l'identifiant du client (Client ID) pour l'environnement concerné en cours
    /// d'utilisation.
    /// </summary>
    public string ClientIdBRIDATO { get; set; }

    /// <summary>
    /// Propriété représentant la clé secrète client (Client Secret) utilisée pour les authentifications dans
    /// la PDP.
    /// </summary>
    public string ClientSecretBRIDATO { get; set; }
}
