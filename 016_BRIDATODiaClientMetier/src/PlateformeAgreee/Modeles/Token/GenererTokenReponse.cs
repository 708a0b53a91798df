/*
 * Maps a token response from its snake_case JSON keys and checks whether the access token has
 * expired.
 */
using System;
using Microsoft.IdentityModel.JsonWebTokens;
using Newtonsoft.Json;

namespace BRIDATO.DiaClient.Metier.PlateformeAgreee.Modeles.Token;

public class GenererTokenReponse
{
    [JsonProperty("access_token")]
    public string AccessToken { get; set; }
    [JsonProperty("expires_in")]
    public int ExpiresIn { get; set; }
    [JsonProperty("refresh_expires_in")]
    public int RefreshExpiresIn { get; set; }
    [JsonProperty("token_type")]
    public string TokenType { get; set; }
    [JsonProperty("not-before-policy")]
    public int NotBeforePolicy { get; set; }
    [JsonProperty("scope")]
    public string Scope { get; set; }

    /// <summary>
    /// Validity comes only from the token's own exp claim, not from ExpiresIn.
    /// </summary>
    public bool EstValide()
    {
        var jsonWebToken    = new JsonWebToken(AccessToken);
        var exp             = jsonWebToken.GetPayloadValue<long>("exp");
        var               dateConvertie = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        // exp counts seconds from the Unix epoch in UTC. For example, exp 3600 gives 01:00 UTC on
        // the epoch day, which is then shifted to local time.
        dateConvertie = dateConvertie.AddSeconds(exp).ToLocalTime();

        // The comparison is inclusive, so the token still counts as valid during its exact expiry
        // second.
        return DateTime.Now <= dateConvertie;
    }
}
