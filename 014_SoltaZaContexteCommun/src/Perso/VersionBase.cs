/*
 * Holds one constant, CurrentVersion, set to 1; instances carry no state.
 */
namespace SoltaZa.Contexte.Commun.Perso
{
    public class VersionBase {

        public const int CurrentVersion = 1;
        public VersionBase() {
        }
    }
}
