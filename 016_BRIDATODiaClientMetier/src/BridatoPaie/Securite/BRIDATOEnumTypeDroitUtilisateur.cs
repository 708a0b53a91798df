/*
 * User right types for BridatoPaie security; Aucun is the zero default.
 */
namespace BRIDATO.DiaClient.Metier.BridatoPaie.Securite
{
    public enum BRIDATOEnumTypeDroitUtilisateur
    {
        Aucun = 0,
        Profil = 1
    }
}
