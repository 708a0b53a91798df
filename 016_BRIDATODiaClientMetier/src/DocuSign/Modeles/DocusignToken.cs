/*
 * Maps the JSON reply of the OAuth token endpoint. expires_in is a lifetime in seconds, and a
 * missing value leaves 0.
 */
using Newtonsoft.Json;

namespace BRIDATO.DiaClient.Metier.DocuSign.Modeles
{
    public class DocusignToken
    {
        [JsonProperty("access_token")]
        public string AccessToken { get; set; }

        [JsonProperty("token_type")]
        public string TokenType { get; set; }

        [JsonProperty("expires_in")]
        public int ExpiresIn { get; set; }

        [JsonProperty("refresh_token")]
        public string RefreshToken { get; set; }
    }
}
