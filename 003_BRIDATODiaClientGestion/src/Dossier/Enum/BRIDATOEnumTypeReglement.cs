/*
 * Payment methods coded 1 to 7, cheque through bank card; 0 is undefined.
 */
namespace BRIDATO.DiaClient.Gestion.Dossier.Enum
{
    public enum BRIDATOEnumTypeReglement
    {
        _NON_DEFINI = 0,
        _CHEQUE = 1,
        _ESPECE = 2,
        _TRAITE = 3,
        _PRELEVEMENT = 4,
        _LCR = 5,
        _VIREMENT = 6,
        _CARTE_BANCAIRE = 7
    }
}
