// Stand-in for BRIDATO.PaieExpert.Calcul.Delphi.AppelMoteurPaie of the payroll engine (vendor
// assembly), the bridge to the native calculation library BridatoMoteurPaie.dll: the stand-in
// calculates in managed code and does not load that library; an update only installs the file
// beside the program.
using System;
using System.IO;

namespace BRIDATO.PaieExpert.Calcul.Delphi
{
    public static class AppelMoteurPaie
    {
        /// <summary>
        /// Installe la bibliothèque de calcul livrée dans le répertoire du programme ; faux si la
        /// copie échoue.
        /// </summary>
        public static bool MettreAJourDll(string cheminDll)
        {
            try
            {
                File.Copy(cheminDll, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Path.GetFileName(cheminDll)), true);
                return true;
            }
            catch (IOException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
        }
    }
}
