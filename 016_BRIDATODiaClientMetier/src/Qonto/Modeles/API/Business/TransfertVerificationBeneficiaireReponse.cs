/*
 * Maps the reply to a beneficiary verification. The reply carries one proof token object and a
 * list of requests, and each request has its id, name and IBAN plus a match result and error
 * fields.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;
using BRIDATO.DiaClient.Metier.Qonto.Enums.API.Business;

namespace BRIDATO.DiaClient.Metier.Qonto.Modeles.API.Business
{
	public class TransfertVerificationBeneficiaireErreur
    {
		[JsonPropertyName("code")]
		public BRIDATOEnumTransfertVerificationBeneficiaireErreurCodesErreurs? CodeErreur { get; set; }
    }
	
	public class TransfertVerificationBeneficiaireMatch
	{
		/// <summary>
		/// Null when match_result is absent or null.
		/// </summary>
		[JsonPropertyName("match_result")]
		public BRIDATOEnumTransfertVerificationBeneficiaireMatchResult? Resultat { get; set; }

		[JsonPropertyName("matched_name")]
		public string NomBeneficiaire { get; set; }

		/// <summary>
		/// A plain string here, whereas the reply-level proof_token is an object whose token field
		/// holds the string.
		/// </summary>
		[JsonPropertyName("proof_token")]
		public string JetonPreuve { get; set; }

		public TransfertVerificationBeneficiaireMatch()
		{
		}
	}

	public class TransfertVerificationBeneficiaireReponse
	{
		/// <summary>
		/// Object form of proof_token; the string itself is read from Jeton.
		/// </summary>
		[JsonPropertyName("proof_token")]
		public TransfertVerificationBeneficiaireReponseJeton JetonPreuve { get; set; }

		[JsonPropertyName("requests")]
		public List<TransfertVerificationBeneficiaire> Beneficiaires { get; set; }

		public TransfertVerificationBeneficiaireReponse()
		{
			this.Beneficiaires = new List<TransfertVerificationBeneficiaire>();
		}
	}

	public class TransfertVerificationBeneficiaire
	{
		[JsonPropertyName("id")]
		public string Identifiant { get; set; }

		[JsonPropertyName("beneficiary_name")]
		public string NomBeneficiaire { get; set; }

		[JsonPropertyName("iban")]
		public string Iban { get; set; }

		[JsonPropertyName("response")]
		public TransfertVerificationBeneficiaireMatch Reponse { get; set; }

		/// <summary>
		/// Uses a different enum type from Erreur.CodeErreur, which is read from the code key of
		/// the nested error object.
		/// </summary>
		[JsonPropertyName("error_code")]
		public BRIDATOEnumTransfertVerificationBeneficiaireCodesErreurs? CodeErreur { get; set; }

		[JsonPropertyName("error")]
		public TransfertVerificationBeneficiaireErreur Erreur { get; set; }
	}

	public class TransfertVerificationBeneficiaireReponseJeton
	{
		[JsonPropertyName("token")]
		public string Jeton { get; set; }
	}
}
