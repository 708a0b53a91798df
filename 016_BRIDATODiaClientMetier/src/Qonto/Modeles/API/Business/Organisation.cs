/*
 * Maps an organization returned by the API, together with its bank accounts. Replies nest the
 * organization under an organization key, so OrganisationResultat is the type to deserialize, and
 * the Organisation is then read from it.
 */
using System;
using System.Text.Json.Serialization;
using System.Collections.Generic;

namespace BRIDATO.DiaClient.Metier.Qonto.Modeles.API.Business
{
	public class Organisation
	{
		[JsonPropertyName("id")]
		public string Identifiant { get; set; }

		[JsonPropertyName("name")]
		public string Nom { get; set; }

		[JsonPropertyName("slug")]
		public string Slug { get; set; }

		[JsonPropertyName("legal_name")]
		public string NomLegal { get; set; }

        [JsonPropertyName("locale")]
        public string Langue { get; set; }

        [JsonPropertyName("legal_share_capital")]
        public float CapitalLegalPartage { get; set; }

        [JsonPropertyName("legal_country")]
        public string PaysLegal { get; set; }

        /// <summary>
        /// Kept as raw text; no date parsing happens here.
        /// </summary>
        [JsonPropertyName("legal_registration_date")]
        public string DateEnregistrementLegal { get; set; }

        [JsonPropertyName("legal_form")]
        public string FormeLegale { get; set; }

        [JsonPropertyName("legal_address")]
        public string AdresseLegale { get; set; }

        [JsonPropertyName("legal_sector")]
        public string CodeAPE { get; set; }

        [JsonPropertyName("contract_signed_at")]
        public DateTime? DateSignatureContrat { get; set; }

        [JsonPropertyName("legal_number")]
        public string SIRET { get; set; }

        [JsonPropertyName("bank_accounts")]
        public List<CompteBancaire> ComptesBancaires { get; set; }

		public Organisation()
		{
			// With this empty list, a reply without bank_accounts yields zero accounts instead of
			// null; an explicit null in the JSON still replaces the list with null.
			ComptesBancaires = new List<CompteBancaire>();
		}
	}

	public class OrganisationResultat
	{
		[JsonPropertyName("organization")]
		public Organisation Organisation { get; set; }
	}
}
