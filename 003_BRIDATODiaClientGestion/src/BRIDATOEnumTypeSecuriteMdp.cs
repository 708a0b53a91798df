/*
 * Password security kinds with explicit codes 0 to 3; _COLLAB is zero.
 */
namespace BRIDATO.DiaClient.Gestion
{
    public enum BRIDATOEnumTypeSecuriteMdp
    {
        _COLLAB = 0,
        _COLLAB_ADMIN = 1,
        _IIXVINEX = 2,
        GESTION_ACCES_API = 3
    }
}
