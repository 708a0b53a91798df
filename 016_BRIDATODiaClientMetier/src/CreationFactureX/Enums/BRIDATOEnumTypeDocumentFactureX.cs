/*
 * The integer values themselves, 380 and 381, serve as the codes; there is no Description.
 */
namespace BRIDATO.DiaClient.Metier.CreationFactureX.Enums;

public enum BRIDATOEnumTypeDocumentFactureX
{
	Facture = 380,
	Avoir = 381
}
