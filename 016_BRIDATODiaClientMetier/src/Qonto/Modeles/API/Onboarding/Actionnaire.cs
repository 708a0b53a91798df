/*
 * Maps one shareholder entry for onboarding, with its capital amount, owner flag, identity,
 * contact details, nationality, and birth and residence addresses.
 */
using System;
using BRIDATO.DiaClient.Metier.Qonto.Enums.API.Onboarding;
using BRIDATO.DiaClient.Metier.Qonto.Modeles.API.Common;
using System.Text.Json.Serialization;
using System.ComponentModel.DataAnnotations;

namespace BRIDATO.DiaClient.Metier.Qonto.Modeles.API.Onboarding
{
    public class Actionnaire
	{
		[JsonPropertyName("id")]
		public string Identifiant { get; set; }

		[JsonPropertyName("capital_amount")]
		public Montant MontantCapital { get; set; }

		[JsonPropertyName("is_owner")]
		public bool EstProprietaire { get; set; }

		[JsonPropertyName("first_name")]
		public string Prenom { get; set; }

		[JsonPropertyName("last_name")]
		public string Nom { get; set; }

		[JsonPropertyName("email")]
		public string Courriel { get; set; }

		/// <summary>
		/// Required is checked only by DataAnnotations validation, not during deserialization;
		/// because the property is nullable, a missing gender stays null and fails that check.
		/// </summary>
		[JsonPropertyName("gender")]
		[Required(ErrorMessage = "Genre requis")]
		public BRIDATOEnumActionnaireGenre? Genre { get; set; }

		[JsonPropertyName("phone_number")]
		public string NumeroTelephone { get; set; }
		
		[JsonPropertyName("nationality")]
		public BRIDATOEnumActionnaireNationalite? Nationalite { get; set; }
		
		[JsonPropertyName("birth_date")]
		public DateTime? DateNaissance { get; set; }
		
		[JsonPropertyName("birth_address")]
		public Adresse AdresseNaissance { get; set; }
		
		[JsonPropertyName("residence_address")]
		public Adresse AdresseResidence { get; set; }
	
		[JsonPropertyName("shareholding_type")]
		public BRIDATOEnumActionnaireType? Type { get; set; }
		
		public Actionnaire()
		{
			// Nested objects start out non-null, so their fields can be set directly. Type
			// defaults to physical, and a shareholding_type in the JSON overwrites that default
			// because the constructor runs first.
			AdresseNaissance = new Adresse();
			AdresseResidence = new Adresse();
			MontantCapital = new Montant();
			Type = BRIDATOEnumActionnaireType.physical;
		}
	}
}
