using System.ComponentModel;

namespace BRIDATO.DiaClient.Metier.SuiviFactures.Enums
{
	/// <summary>
	/// Enumère les types de règlements possibles.
	/// </summary>
	public enum BRIDATOEnumTypeReglement
	{
		/// <summary>
		/// Aucun filtre sur le type de règlement (valeur par défaut d'un filtre).
		/// </summary>
		[Description("Tous")]
		AucunReglement = 0,
		/// <summary>
		/// Aucun règlement de type aucun
		/// </summary>
		[Description("Aucun")]
		Aucun = 82,
		/// <summary>
		/// Règlement de type carte bancaire
		/// </summary>
		[Description("Carte bancaire")]
		CarteBancaire = 66,
		/// <summary>
		/// Règlement de type chèque
		/// </summary>
		[Description("Chèque")]
		Cheque = 67,
		/// <summary>
		/// Règlement de type espèce
		/// </summary>
		[Description("Espèce")]
		Espece = 69,
		/// <summary>
		/// Règlement de type LCR magnétique
		/// </summary>
		[Description("LCR Magnétique")]
		LCRMagnetique = 76,
		/// <summary>
		/// Règlement de type ordre de virement (IBAN)
		/// </summary>
		[Description("Ordre de virement (IBAN)")]
		OrdreVirementIBAN = 79,
		/// <summary>
		/// Règlement de type prélèvement
		/// </summary>
		[Description("Prélèvement")]
		Prelevement = 80,
		/// <summary>
		/// Règlement de type lettre traitée
		/// </summary>
		[Description("Lettre-traitée")]
		LettreTraitee = 84,
		/// <summary>
		/// Règlement de type virement
		/// </summary>
		[Description("Virement")]
		Virement = 86,
		/// <summary>
		/// Règlement de type acompte
		/// </summary>
		[Description("Acompte")]
		Acompte = 65,
		/// <summary>
		/// Règlement de type bordereau
		/// </summary>
		[Description("Bordereau")]
		Bordereau = 88
	}
}
