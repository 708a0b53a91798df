using BRIDATO.DiaClient.Metier.Qonto.Enums.API.Business;
using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.Qonto.Modeles.API.Business
{
    /// <summary>
    /// Strong-authentication reply from the bank. The extra fields keep what is needed to replay
    /// the original call.
    /// </summary>
    public class ReponseSCA
    {
        /// <summary>
        /// Message renvoyé par la banque (Qonto) quant à la validation de l'opération dans Qonto.
        /// </summary>
        [JsonPropertyName("message")]
		public string Message { get; set; }

        /// <summary>
        /// Session token returned once strong authentication is required.
        /// </summary>
        [JsonPropertyName("sca_session_token")]
        public string JetonSession { get; set; }

        [JsonPropertyName("code")]
        public string Code { get; set; }

        [JsonPropertyName("action_type")]
        public string TypeAction { get; set; }

        /// <summary>
        /// Charge utile de l'appel à l'API ayant généré l'erreur SCA.
        /// </summary>
        public string ChargeUtile { get; set; }

        /// <summary>
        /// Cle d'idempotence utilisée pour l'appel à l'API ayant généré l'erreur SCA.
        /// </summary>
        public string CleIdempotente { get; set; }

        /// <summary>
        /// Mode SCA de l'opération ayant généré l'erreur SCA
        /// </summary>
        public BRIDATOEnumTransfertModeSCA? ModeSCA { get; set; }

        public ReponseSCA()
        {
        }
    }
}
