using System.ComponentModel;

namespace BRIDATO.DiaClient.Metier.SuiviFactures.Enums
{
	/// <summary>
	/// Source d'une facture du module.
	/// </summary>
	public enum BRIDATOEnumSourceFacture
	{
		/// <summary>
		/// Source depuis la panière d'association de documents iDépôt.
		/// </summary>
		[Description("Panière")]
		Paniere,

		/// <summary>
		/// Facture non intégrée en comptabilité : celle de la panière (valeur 0).
		/// </summary>
		[Description("Panière")]
		FactureNonIntegree = Paniere,

		/// <summary>
		/// Source depuis la comptabilité.
		/// </summary>
		[Description("Comptabilité")]
		Comptabilite
	}
}
