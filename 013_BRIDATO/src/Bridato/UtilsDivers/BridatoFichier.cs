using System.IO;
using System.Threading;

namespace Bridato.UtilsDivers
{
    /// <summary>
    /// Opérations sur les fichiers qui peuvent être encore tenus un moment par un autre processus.
    /// </summary>
    public static class BridatoFichier
    {
        /// <summary>
        /// Supprime le fichier en faisant jusqu'à nbEssais tentatives, espacées de intervalle millisecondes.
        /// </summary>
        /// <returns>true si le fichier n'existe plus</returns>
        public static bool Supprimer(string chemin, uint nbEssais, uint intervalle)
        {
            for (uint essai = 1; essai <= nbEssais; essai++)
            {
                try
                {
                    if (File.Exists(chemin))
                    {
                        File.Delete(chemin);
                    }
                    return true;
                }
                catch (IOException)
                {
                }
                catch (System.UnauthorizedAccessException)
                {
                }

                if (essai < nbEssais)
                {
                    Thread.Sleep((int)intervalle);
                }
            }

            return !File.Exists(chemin);
        }
    }
}
