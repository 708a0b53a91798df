/*
 * Extends BridgeTransfertInformationsBeneficiaire with SEPA beneficiary and scheduling fields; the
 * attachment id list starts out empty.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;
using BRIDATO.DiaClient.Metier.Bridge.Modeles;

namespace BRIDATO.DiaClient.Metier.Qonto.Modeles.API.Business
{
    public class TransfertSEPABeneficiaire : BridgeTransfertInformationsBeneficiaire
    {
		[JsonPropertyName("bic")]
		public string Bic { get; set; }

		[JsonPropertyName("email")]
		public string Email { get; set; }

		[JsonPropertyName("activity_tag")]
		public string Activite { get; set; }

		/// <summary>
		/// Kept as a string, so whatever date text is set is sent unchanged.
		/// </summary>
		[JsonPropertyName("scheduled_date")]
		public string DatePlanifiee { get; set; }

		[JsonPropertyName("note")]
		public string Note { get; set; }

		[JsonPropertyName("attachment_ids")]
		public List<string> IdentifiantsPiecesJointes { get; set; }

		public TransfertSEPABeneficiaire()
		{
			IdentifiantsPiecesJointes = new List<string>();
		}
	}
}
