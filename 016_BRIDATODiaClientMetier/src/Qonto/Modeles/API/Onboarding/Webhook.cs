/*
 * Maps webhook data. Webhook is a subscription and AppelWebhook is an event record naming a
 * resource. WebhookResultat and WebhookResultats unwrap single and paged list replies, and
 * DeclencheurWebhook carries a resource id and an event type as plain strings.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using BRIDATO.DiaClient.Metier.Qonto.Enums.API.Onboarding;
using BRIDATO.DiaClient.Metier.Qonto.Modeles.API.Business;
using BRIDATO.DiaClient.Metier.Qonto.Modeles.API.Common;
using BRIDATO.DiaClient.Metier.Qonto.Modeles.API.Interfaces;

namespace BRIDATO.DiaClient.Metier.Qonto.Modeles.API.Onboarding
{
	public class Webhook
    {
		[JsonPropertyName("id")]
		public string Identifiant { get; set; }

		[JsonPropertyName("created_at")]
		public DateTime? DateCreation { get; set; }

		[JsonPropertyName("updated_at")]
		public DateTime? DateMiseAJour { get; set; }

		[JsonPropertyName("callback_url")]
		public string UrlRappel { get; set; }

		[JsonPropertyName("enabled")]
		public bool Autorise { get; set; }

		[JsonPropertyName("secret")]
		public string Secret { get; set; }
	}

	public class AppelWebhook
	{
		[JsonPropertyName("id")]
		public string Identifiant { get; set; }

		[JsonPropertyName("created_at")]
		public DateTime? CreeLe { get; set; }

		/// <summary>
		/// Nullable enums, so an absent or null type stays null.
		/// </summary>
		[JsonPropertyName("event_type")]
		public BRIDATOEnumTypeEvenementWebhook? TypeEvenement { get; set; }

		[JsonPropertyName("resource_type")]
		public BRIDATOEnumTypeRessourceWebhook? TypeRessource { get; set; }

		[JsonPropertyName("resource_id")]
		public string IdentifiantRessource { get; set; }
	}
    
    public class WebhookResultat
    {
		[JsonPropertyName("webhook_subscription")]
		public Webhook Webhook { get; set; }
    }
    
    /// <summary>
    /// Implements IListeQonto&lt;Webhook&gt;, so callers get the page's items through
    /// RecupererResultats, with paging data read from the meta key.
    /// </summary>
    public class WebhookResultats: IListeQonto<Webhook>
    {
		[JsonPropertyName("webhook_subscriptions")]
		public List<Webhook> Webhooks { get; set; }
		
		[JsonPropertyName("meta")]
		public Pagination Pagination { get; set; }
		
		/// <summary>
		/// Returns the deserialized list itself, not a copy; it is null when webhook_subscriptions
		/// was absent, since nothing initializes it.
		/// </summary>
		public List<Webhook> RecupererResultats()
		{
			return Webhooks;
		}
    }
    public class DeclencheurWebhook
    {
		[JsonPropertyName("resource_id")]
		public string IdentifiantRessource { get; set; }
		
		/// <summary>
		/// A plain string, unlike the enum used in AppelWebhook.
		/// </summary>
		[JsonPropertyName("event_type")]
		public string TypeEvenement { get; set; }
    }
}
