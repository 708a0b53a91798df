    /*
     * Receives the answer to an SCA poll for a transfer: the outcome as a raw string, and a
     * cancellation time that stays null when the response has none.
     */
    using System;
    using System.Text.Json.Serialization;

    namespace BRIDATO.DiaClient.Metier.iIxviNex.Objet.Qonto.API.Business
    {
        public class TransfertExternePollSCAResultat
        {
            [JsonPropertyName("result")]
            public string Resultat
            {
                get;
                set;
            }
            [JsonPropertyName("canceled_at")]
            public DateTime? DateAnnulation
            {
                get;
                set;
            }
        }
    }
