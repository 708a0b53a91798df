/*
 * Holds four small Avancement enums; all but EtatJournal fix their numbers, and EtatJournal takes
 * VERIFIE 0, NON_VERIFIE 1.
 */
namespace BRIDATO.DiaClient.Metier.Avancement
{
    public enum BRIDATOSousTypeEnum
    {
        TYPE_CPT = 1,
        TYPE_DATE = 2
    };

    public enum BRIDATOTypeNETAvcEnum
    {
        TYPE_FAMILLE_NON_LIEE = 99,
        TYPE_FAMILLE_COMPTA = 10
    };

    public enum TypeSuivi
    {
        ACS = 1,
        ARS = 2
    };

    public enum EtatJournal
    {
        VERIFIE,
        NON_VERIFIE
    }
}
