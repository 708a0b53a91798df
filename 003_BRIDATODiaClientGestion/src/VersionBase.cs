/*
 * Holds the version number constant CurrentVersion, set to 801.
 */
namespace BRIDATO.DiaClient.Gestion
{
    public class VersionBase
    {
        public const int CurrentVersion = 801;
    }
}
