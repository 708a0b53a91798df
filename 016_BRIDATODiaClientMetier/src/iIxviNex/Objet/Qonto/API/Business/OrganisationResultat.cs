    /*
     * Wraps the single Organisation found under the organization key of a response.
     */
    using System.Text.Json.Serialization;

    namespace BRIDATO.DiaClient.Metier.iIxviNex.Objet.Qonto.API.Business
    {
        public class OrganisationResultat
        {
            [JsonPropertyName("organization")]
            public Organisation Organisation
            {
                get;
                set;
            }
        }
    }
