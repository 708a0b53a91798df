using System;
using System.IO;
using System.Reflection;

namespace BRIDATO.Util
{
    /// <summary>
    /// Résolution des assemblies BRIDATO : une assembly que le runtime ne trouve pas est cherchée à
    /// côté de l'assembly BRIDATO (répertoire d'installation des programmes).
    /// </summary>
    public static class BRIDATOAssemblyResolver
    {
        private static int initialise;

        /// <summary>
        /// Abonne le résolveur au domaine courant ; les appels suivants ne font rien.
        /// </summary>
        public static void Initialiser()
        {
            if (System.Threading.Interlocked.Exchange(ref initialise, 1) == 1)
                return;
            AppDomain.CurrentDomain.AssemblyResolve += (sender, args) =>
            {
                string fichier = Path.Combine(Path.GetDirectoryName(typeof(BRIDATOAssemblyResolver).Assembly.Location),
                    new AssemblyName(args.Name).Name + ".dll");
                return File.Exists(fichier) ? Assembly.LoadFrom(fichier) : null;
            };
        }
    }
}
