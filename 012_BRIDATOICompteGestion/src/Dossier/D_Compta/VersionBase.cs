/*
 * Exposes one constant version number, currently 1, for code that checks versions.
 */
using BRIDATO.ICompte.Gestion.Entites.Commun.C_Compta;
using BRIDATO.ICompte.Gestion.Extension;
using BRIDATO.SQL;

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
    public class VersionBase
    {
        public const int CurrentVersion = 1;
    }
}
