using System.ComponentModel;

namespace BRIDATO.DiaClient.Metier.SuiviFactures.Enums
{
	/// <summary>
	/// Enumère les régimes de TVA possibles.
	/// </summary>
	public enum BRIDATOEnumTypeRegimeTVA
	{
		/// <summary>
		/// Régime de la TVA sur les débits.
		/// </summary>
		/// <remarks>
		/// La TVA est exigible lors de la facturation.
		/// </remarks>
		[Description("Débit")]
		Debit = 68,
		/// <summary>
		/// Régime de la TVA sur les encaissements.
		/// </summary>
		/// <remarks>
		///  La TVA n'est plus exigible à la facturation.
		/// </remarks>
		[Description("Encaissement")]
		Encaissement = 69,
	}
}
