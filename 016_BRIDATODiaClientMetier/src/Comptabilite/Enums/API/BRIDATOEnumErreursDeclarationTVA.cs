/*
 * TVA declaration errors for the API; DatesInvalides is 0, ErreurNonGeree 1.
 */
namespace BRIDATO.DiaClient.Metier.Comptabilite.Enums.API
{
    public enum BRIDATOEnumErreursDeclarationTVA
    {
        DatesInvalides,
        ErreurNonGeree
    }
}
