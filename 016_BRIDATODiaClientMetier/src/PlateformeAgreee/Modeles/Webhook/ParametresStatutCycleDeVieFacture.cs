using System;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using BRIDATO.DiaClient.Metier.PlateformeAgreee.Enums.Facture;
using Newtonsoft.Json;

namespace BRIDATO.DiaClient.Metier.PlateformeAgreee.Modeles.Webhook;

/// <summary>
/// Paramètres du callback PDP décrivant le cycle de vie d'une facture.
/// </summary>
public class ParametresStatutCycleDeVieFacture
{
    /// <summary>
    /// Date d'émission ou de pertinence du statut.
    /// </summary>
    [Required(ErrorMessage = "La date est obligatoire.")]
    [JsonProperty("date")]
    public string Date { get; set; }

    /// <summary>
    /// Essaie de convertir la valeur ISO 8601 reçue en instant UTC.
    /// </summary>
    public bool TryGetDate(out DateTime dateEvenement)
    {
        // Literal 'Z' formats come first. K accepts offsets, and date-only values are also
        // accepted; the milliseconds must have exactly three digits.
        var formats = new[]
        {
            "yyyy-MM-dd'T'HH:mm:ss'Z'",
            "yyyy-MM-dd'T'HH:mm:ss.fff'Z'",
            "yyyy-MM-dd'T'HH:mm:ssK",
            "yyyy-MM-dd'T'HH:mm:ss.fffK",
            "yyyy-MM-dd"
        };

        // AssumeUniversal treats values without an offset as UTC and AdjustToUniversal converts
        // the rest, so the result is UTC. A null or unmatched Date returns false.
        return DateTime.TryParseExact(
            Date,
            formats,
            CultureInfo.InvariantCulture,
            DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal,
            out dateEvenement);
    }

    /// <summary>
    /// Valeur du statut d'origine transmise par la PDP.
    /// </summary>
    [Required(ErrorMessage = "Le statut d'origine est obligatoire.")]
    [JsonProperty("statutOrigin")]
    public string StatutOrigin { get; set; }

    /// <summary>
    /// Nouveau statut transmis par la PDP.
    /// </summary>
    [Required(ErrorMessage = "Le statut est obligatoire.")]
    public string Statut { get; set; }

    /// <summary>
    /// Code du motif de rejet.
    /// </summary>
    public string CodeMotifRejet { get; set; }

    /// <summary>
    /// Libellé du motif de rejet.
    /// </summary>
    public string LibelleMotifRejet { get; set; }

    /// <summary>
    /// Identifiant fonctionnel de la facture.
    /// </summary>
    [Required(ErrorMessage = "La facture est obligatoire.")]
    public Facture Facture { get; set; }

    /// <summary>
    /// The out value starts as NonTransmis, so a failure never leaves an arbitrary value; only
    /// numeric codes are accepted, and names are not.
    /// </summary>
    public bool TryGetStatutOrigin(out BRIDATOEnumStatutFacture statutOrigin)
    {
        statutOrigin = BRIDATOEnumStatutFacture.NonTransmis;

        // IsDefined rejects integers that are not declared members, which Enum.TryParse would
        // otherwise accept. "5" parses only if 5 is a defined member.
        return int.TryParse(StatutOrigin, out var code)
               && Enum.IsDefined(typeof(BRIDATOEnumStatutFacture), code)
               && Enum.TryParse(code.ToString(), out statutOrigin);
    }

    /// <summary>
    /// Same rule as TryGetStatutOrigin, but on failure it falls back to the enum's default value
    /// (0).
    /// </summary>
    public bool TryGetStatutCycleDeVie(out BRIDATOEnumStatutCycleDeVie statutCycleDeVie)
    {
        statutCycleDeVie = default;

        // The status must be a decimal integer text that is declared in the enum; names such as
        // "Depose" are rejected.
        return int.TryParse(Statut, out var code)
               && Enum.IsDefined(typeof(BRIDATOEnumStatutCycleDeVie), code)
               && Enum.TryParse(code.ToString(), out statutCycleDeVie);
    }
}
