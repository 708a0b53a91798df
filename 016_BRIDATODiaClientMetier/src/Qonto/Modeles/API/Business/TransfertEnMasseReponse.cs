/*
 * Maps the reply to a bulk transfer. TransfertEnMasseReponse unwraps the bulk_transfer key,
 * TransfertEnMasseReponseContenu holds the batch counters and one TransfertEnMasseReponseDetail
 * per transfer, and each detail lists its own errors.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace BRIDATO.DiaClient.Metier.Qonto.Modeles.API.Business
{
    public class TransfertEnMasseReponse
    {
		[JsonPropertyName("bulk_transfer")]
		public TransfertEnMasseReponseContenu Reponse { get; set; }
    }

	public class TransfertEnMasseReponseContenu
	{
		[JsonPropertyName("id")]
		public string Identifiant { get; set; }

		[JsonPropertyName("initiator_id")]
		public string IdentifiantInitiateur { get; set; }

		[JsonPropertyName("created_at")]
		public DateTime? DateCreation { get; set; }

		[JsonPropertyName("updated_at")]
		public DateTime? DateMiseAJour { get; set; }

		[JsonPropertyName("total_count")]
		public int QuantiteTotal { get; set; }
		
		[JsonPropertyName("completed_count")]
		public int QuantiteComplete { get; set; }

		[JsonPropertyName("failed_count")]
		public int QuantiteEchec { get; set; }

		[JsonPropertyName("pending_count")]
		public int QuantiteEnCours { get; set; }

		[JsonPropertyName("results")]
		public List<TransfertEnMasseReponseDetail> Transferts { get; set; }

		public TransfertEnMasseReponseContenu()
		{
			this.Transferts = new List<TransfertEnMasseReponseDetail>(); 
		}
	}

	public class TransfertEnMasseReponseDetail
	{
		/// <summary>
		/// Uses the same client_transfer_id key as TransfertSEPA.IdentifiantClient, which lets a
		/// result row be matched to the transfer it reports on.
		/// </summary>
		[JsonPropertyName("client_transfer_id")]
		public string IdentifiantClient { get; set; }

		[JsonPropertyName("transfer_id")]
		public string IdentifiantTransfert { get; set; }

		/// <summary>
		/// Common resolves to the enclosing API.Common namespace; the list stays empty when errors
		/// is absent.
		/// </summary>
		[JsonPropertyName("errors")]
		public List<Common.Erreur> Erreurs { get; set; }

		public TransfertEnMasseReponseDetail()
		{
			Erreurs = new List<Common.Erreur>();
		}
	}
}
