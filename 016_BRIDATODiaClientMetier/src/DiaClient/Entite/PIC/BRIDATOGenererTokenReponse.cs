/*
 * Target for deserializing an OAuth bearer-token response, binding snake_case and hyphenated keys
 * to Pascal-case properties.
 */
using Newtonsoft.Json;

namespace BRIDATO.DiaClient.Metier.DiaClient.Entite.PIC
{
    public class BRIDATOGenererTokenReponse
    {
        //{"access_token":"xxx","expires_in":60,"refresh_expires_in":0,"token_type":"Bearer",
        //"not-before-policy":0,"scope":"pdp-api-partenaire"}

        [JsonProperty("access_token")]
        public string AccessToken { get; set; }

        /// <summary>
        /// Lifetime in seconds; the sample value 60 means the token lapses one minute after it is
        /// issued.
        /// </summary>
        [JsonProperty("expires_in")]
        public int ExpiresIn { get; set; }

        [JsonProperty("refresh_expires_in")]
        public int RefreshExpiresIn { get; set; }

        [JsonProperty("token_type")]
        public string TokenType { get; set; }

        /// <summary>
        /// A hyphenated key can't be a C# identifier, so only JsonProperty binds it.
        /// </summary>
        [JsonProperty("not-before-policy")]
        public int NotBeforePolicy { get; set; }

        [JsonProperty("scope")]
        public string Scope { get; set; }
    }
}
