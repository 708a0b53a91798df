namespace BRIDATO.DiaClient.Metier.SuiviFactures.Enums;

/// <summary>
/// Type d'icone à afficher pour une facture du module.
/// </summary>
public enum BRIDATOEnumTypeFactureIcone
{
	/// <summary>
	/// The implicit values are 0, 1 and 2, so reordering the members changes which icon a stored
	/// number selects.
	/// </summary>
	FactureElectroniquePaLvc,
	FactureElectroniqueIDepot,
	FacturePdfIDepot,
}
