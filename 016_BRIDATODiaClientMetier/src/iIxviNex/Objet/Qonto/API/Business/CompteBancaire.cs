namespace BRIDATO.DiaClient.Metier.iIxviNex.Objet.Qonto.API.Business
{
    using System;
    using System.Text.Json.Serialization;

    /// <summary>
    /// Compte bancaire
    /// </summary>
    public class CompteBancaire
    {
        /// <summary>
        /// Gets ou sets l'identifiant
        /// </summary>
        [JsonPropertyName("id")]
        public string Identifiant { get; set; }

        /// <summary>
        /// Gets ou sets le slug pour les requêtes HTTP
        /// </summary>
        [JsonPropertyName("slug")]
        public string Slug { get; set; }

        /// <summary>
        /// Gets ou sets l'IBAN
        /// </summary>
        [JsonPropertyName("iban")]
        public string Iban { get; set; }

        /// <summary>
        /// Gets ou sets le BIC
        /// </summary>
        [JsonPropertyName("bic")]
        public string Bic { get; set; }

        /// <summary>
        /// Gets ou sets la devise
        /// Ex : EUR
        /// </summary>
        [JsonPropertyName("currency")]
        public string Devise { get; set; }

        /// <summary>
        /// Gets ou sets le solde en euro
        /// </summary>
        [JsonPropertyName("balance")]
        public float Balance { get; set; }

        /// <summary>
        /// Gets ou sets le solde en centimes (euro)
        /// </summary>
        [JsonPropertyName("balance_cents")]
        public int BalanceCents { get; set; }

        /// <summary>
        /// Gets ou sets la balance autorisée en euro
        /// </summary>
        [JsonPropertyName("authorized_balance")]
        public float BalanceAutorisee { get; set; }

        /// <summary>
        /// Gets ou sets la balance autorisée en centimes (euro)
        /// </summary>
        [JsonPropertyName("authorized_balance_cents")]
        public long BalanceAutoriseeCents { get; set; }

        /// <summary>
        /// Gets ou sets le nom
        /// </summary>
        [JsonPropertyName("name")]
        public string Nom { get; set; }

        /// <summary>
        /// Gets ou sets la date de mise à jour du compte bancaire
        /// </summary>
        [JsonPropertyName("updated_at")]
        public DateTime? DateMiseAJour { get; set; }

        /// <summary>
        /// Gets ou sets le statut
        /// </summary>
        [JsonPropertyName("status")]
        public string Statut { get; set; }

        /// <summary>
        /// Gets ou sets si c'est le compte bancaire principal de l'entreprise
        /// </summary>
        [JsonPropertyName("main")]
        public bool Principal { get; set; }

        /// <summary>
        /// Gets ou sets si c'est un compte bancaire externe (fourni par d'autres partis)
        /// </summary>
        [JsonPropertyName("is_external_account")]
        public bool EstCompteExterne { get; set; }

        /// <summary>
        /// Gets ou sets le numéro de compte
        /// </summary>
        [JsonPropertyName("account_number")]
        public string NumeroCompte { get; set; }
    }
}
