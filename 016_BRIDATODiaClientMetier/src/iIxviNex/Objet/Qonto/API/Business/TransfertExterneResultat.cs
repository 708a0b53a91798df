    /*
     * Wraps API responses about external transfers: one class reads a list under
     * external_transfers, the other a single transfer under external_transfer, and each also reads
     * an errors list of Erreur items.
     */
    using System.Collections.Generic;
    using System.Text.Json.Serialization;
    using BRIDATO.DiaClient.Metier.iIxviNex.Objet.Qonto.API.Common;

    namespace BRIDATO.DiaClient.Metier.iIxviNex.Objet.Qonto.API.Business
    {
        /// <summary>
        /// Has no constructor, so either list is null when its field is missing from the response.
        /// </summary>
        public class TransfertExterneResultatRequete
        {
            [JsonPropertyName("external_transfers")]
            public List<TransfertExterne> TransfertsExternes
            {
                get;
                set;
            }
            [JsonPropertyName("errors")]
            public List<Erreur> Erreurs
            {
                get;
                set;
            }
        }

        public class TransfertExterneResultat
        {
            [JsonPropertyName("external_transfer")]
            public TransfertExterne TransfertExterne
            {
                get;
                set;
            }
            [JsonPropertyName("errors")]
            public List<Erreur> Erreurs
            {
                get;
                set;
            }
            /// <summary>
            /// Private, so other code cannot create it with new; it starts Erreurs empty, so a
            /// response without errors still gives a list.
            /// </summary>
            private TransfertExterneResultat()
            {
                this.Erreurs = new List<Erreur>();
            }
        }
    }
