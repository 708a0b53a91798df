using Newtonsoft.Json;

namespace BRIDATO.DiaClient.Metier.PlateformeAgreee.Modeles;

/// <summary>
/// KYC commitment sent inside the formal agreement; the JSON names must stay exactly as declared,
/// including the capitalised "EngagementVerification".
/// </summary>
public class KycAccordFormel
{
    /// <summary>
    /// Indique si le client a confirmé avoir vérifié l'identité de
    /// son client
    /// </summary>
    [JsonProperty("EngagementVerification")] public bool? EngagementVerification { get; set; }

    /// <summary>
    /// Preuve de l'identité du client sous forme de signature numérique ou de hash
    /// </summary>
    [JsonProperty("preuveKYC")]
    public string PreuveKYC { get; set; }
}
