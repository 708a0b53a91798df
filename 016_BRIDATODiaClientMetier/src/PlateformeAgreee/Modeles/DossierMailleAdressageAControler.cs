namespace BRIDATO.DiaClient.Metier.PlateformeAgreee.Modeles;

using Newtonsoft.Json;

/// <summary>
/// Modèle représentant les détails d'un dossier ayant une maille d'adressage à contrôler.
/// </summary>
public class DossierMailleAdressageAControler
{
    /// <summary>
    /// Identifiant unique de l'adresse associé au dossier à contrôler.
    /// </summary>
    public long IdAdresse { get; set; }
    /// <summary>
    /// Code du dossier associé à la maille d'adressage à contrôler.
    /// </summary>
    public string Code { get; set; }
    /// <summary>
    /// Intitulé court du dossier à contrôler.
    /// </summary>
    public string Libelle { get; set; }
    /// <summary>
    /// La maille d'adressage du dossier.
    /// </summary>
    public string MailleAdressage { get; set; }
}
