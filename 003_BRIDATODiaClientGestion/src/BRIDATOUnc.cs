// Stand-in : BRIDATOUnc ouvrait sous Windows une session sur un partage réseau (UNC) avec un
// compte et un mot de passe, le temps d'un bloc using. Ici le partage est un dossier déjà monté
// (ou accessible) sur la machine : l'accès ne fait que vérifier que le dossier existe.
using System;
using System.IO;

namespace BRIDATO.SQL
{
    internal static class BRIDATOUnc
    {
        /// <summary>Accès au partage le temps du bloc using.</summary>
        internal static IDisposable Access(string sNomPartage, string sUser, string sPass)
        {
            if (!Directory.Exists(sNomPartage))
                throw new IOException("Partage inaccessible : " + sNomPartage);
            return new Session();
        }

        private sealed class Session : IDisposable
        {
            public void Dispose() { }
        }
    }
}
