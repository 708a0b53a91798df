/*
 * Exposes a single public integer constant, CurrentVersion, set to 21.
 */
namespace BRIDATO.iPaie.Gestion
{
    public class VersionBase
    {
        public const int CurrentVersion = 21;
    }
}
