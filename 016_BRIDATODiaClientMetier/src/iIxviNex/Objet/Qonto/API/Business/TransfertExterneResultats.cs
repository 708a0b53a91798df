    /*
     * Reads one page of external transfers together with its pagination metadata from the meta
     * field, and exposes the list through the IListeQonto contract.
     */
    using BRIDATO.DiaClient.Metier.iIxviNex.Objet.Qonto.API.Interfaces;
    using System.Collections.Generic;
    using System.Text.Json.Serialization;
    using BRIDATO.DiaClient.Metier.iIxviNex.Objet.Qonto.API.Common;

    namespace BRIDATO.DiaClient.Metier.iIxviNex.Objet.Qonto.API.Business
    {
        public class TransfertExterneResultats : IListeQonto<TransfertExterne>
        {
            [JsonPropertyName("external_transfers")]
            public List<TransfertExterne> TransfertsExternes
            {
                get;
                set;
            }
            [JsonPropertyName("meta")]
            public Pagination Pagination
            {
                get;
                set;
            }
            /// <summary>
            /// Returns the deserialized list itself, not a copy, and that is null when the response
            /// had no external_transfers field.
            /// </summary>
            public List<TransfertExterne> RecupererResultats()
            {
                return TransfertsExternes;
            }
        }
    }
