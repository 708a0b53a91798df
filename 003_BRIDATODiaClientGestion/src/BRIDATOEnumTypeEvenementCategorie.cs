/*
 * Event categories (call, letter, fax, task, case, email, memo, SMS) with explicit codes 1 through
 * 8.
 */
#region Using Directives

using BRIDATO.SQL;

#endregion

namespace BRIDATO.DiaClient.Gestion
{
    public enum BRIDATOEnumTypeEvenementCategorie
    {
        _APPEL = 1,
        _COURRIER = 2,
        _TELECOPIE = 3,
        _TACHE = 4,
        _AFFAIRE = 5,
        _EMAIL = 6,
        _MEMO = 7,
        _SMS = 8
    }
}
