/*
 * Short-backed flags enum in which Aucun is 0 and CompteSoldeN (1) and CompteSoldeNetNM1 (2) can
 * be combined as 3.
 */
namespace BRIDATO.ICompte.Gestion.Entites.Enums
{
    public static class EditionBalance
    {
        [System.Flags]
        public enum ChoixCompteSolde : short
        {
            Aucun = 0,
            CompteSoldeN = 1,
            CompteSoldeNetNM1 = 2
        }
    }
}
