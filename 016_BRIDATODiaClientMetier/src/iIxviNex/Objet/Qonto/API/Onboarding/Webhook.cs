namespace BRIDATO.DiaClient.Metier.iIxviNex.Objet.Qonto.API.Onboarding
{
    using System;
    using System.Collections.Generic;
    using System.Text.Json.Serialization;

    /// <summary>
    /// Webhook
    /// </summary>
    public class Webhook
    {
        /// <summary>
        /// Gets ou sets l'identifiant du webhook
        /// </summary>
        [JsonPropertyName("id")]
        public string Identifiant { get; set; }

        /// <summary>
        /// Gets ou sets la date de création
        /// </summary>
        [JsonPropertyName("created_at")]
        public DateTime? DateCreation { get; set; }

        /// <summary>
        /// Gets ou sets la date de mise à jour
        /// </summary>
        [JsonPropertyName("updated_at")]
        public DateTime? DateMiseAJour { get; set; }

        /// <summary>
        /// Gets ou sets l'url de rappel
        /// </summary>
        [JsonPropertyName("callback_url")]
        public string UrlRappel { get; set; }

        /// <summary>
        /// Gets ou sets l'autorisation
        /// </summary>
        [JsonPropertyName("enabled")]
        public bool Autorise { get; set; }

        /// <summary>
        /// Gets ou sets le secret utilisé pour vérifier la provenance de la requête
        /// </summary>
        /// <remarks>
        /// DOIS être conservé de manière sécurisée
        /// </remarks>
        [JsonPropertyName("secret")]
        public string Secret { get; set; }
    }

    /// <summary>
    /// Appel de Webhook 
    /// </summary>
    public class AppelWebhook
    {
        /// <summary>
        /// Gets ou sets l'identifiant du Webhook
        /// </summary>
        [JsonPropertyName("id")]
        public string Identifiant { get; set; }

        /// <summary>
        /// Gets ou sets la date de création de l'appel du Webhook
        /// </summary>
        [JsonPropertyName("created_at")]
        public DateTime? CreeLe { get; set; }

        /// <summary>
        /// Gets ou sets le type d'évènement
        /// </summary>
        [JsonPropertyName("event_type")]
        public TypeEvenementWebhook? TypeEvenement { get; set; }

        /// <summary>
        /// Gets ou sets le type de la ressource
        /// </summary>
        [JsonPropertyName("resource_type")]
        public TypeRessourceWebhook? TypeRessource { get; set; }

        /// <summary>
        /// Gets ou sets l'identifiant de la ressource
        /// </summary>
        /// <remarks>
        /// Exemple : l'identifiant de l'enregistrement ou l'identifiant d'une organization
        /// </remarks>
        [JsonPropertyName("resource_id")]
        public string IdentifiantRessource { get; set; }
    }

    /// <summary>
    /// Résultat lors d'un appel d'un webhook
    /// </summary>
    public class WebhookResultat
    {
        /// <summary>
        /// Gets ou sets le webhook retourné
        /// </summary>
        [JsonPropertyName("webhook_subscription")]
        public Webhook Webhook { get; set; }
    }

    /// <summary>
    /// Résultats des Webhooks
    /// </summary>
    public class WebhookResultats : Interfaces.IListeQonto<Webhook>
    {
        /// <summary>
        /// Gets ou sets les webhooks
        /// </summary>
        [JsonPropertyName("webhook_subscriptions")]
        public List<Webhook> Webhooks { get; set; }

        /// <summary>
        /// Gets ou sets la pagination
        /// </summary>
        [JsonPropertyName("meta")]
        public Common.Pagination Pagination { get; set; }

        /// <summary>
        /// Récupère les résultats
        /// </summary>
        /// <returns>Liste résultats</returns>
        public List<Webhook> RecupererResultats()
        {
            // Returns the list held by this object. It is null when "webhook_subscriptions" is
            // missing from the response, since no constructor initialises it.
            return this.Webhooks;
        }
    }

    /// <summary>
    /// Déclencheur d'un Webhook
    /// </summary>
    public class DeclencheurWebhook
    {
        /// <summary>
        /// Gets ou sets l'identifiant de la ressource appelée
        /// </summary>
        [JsonPropertyName("resource_id")]
        public string IdentifiantRessource { get; set; }

        /// <summary>
        /// Gets ou sets le type d'évènement
        /// </summary>
        [JsonPropertyName("event_type")]
        public string TypeEvenement { get; set; }
    }
}
