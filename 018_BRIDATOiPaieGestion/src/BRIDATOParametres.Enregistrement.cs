using System.Linq;
using BRIDATO.Util.Parametres;

namespace BRIDATO.iPaie.Gestion
{
    public partial class BRIDATOParametres
    {
        /// <summary>
        /// Enregistre un paramètre système (sans société ni collaborateur) : la ligne existante est
        /// mise à jour, sinon elle est créée. Le cache des paramètres personnalisés est vidé.
        /// </summary>
        void setParametre(string sSection, string sCle, string sValeur)
        {
            IACDEnrParametre enr = tableParametre.RecupererParametresSysteme().FirstOrDefault(T => T.sSection == sSection && T.sEntree == sCle)
                ?? new BRIDATOEnrParametre() { sSection = sSection, sEntree = sCle };
            enr.sValeur = sValeur;
            tableParametre.SauvegarderParametre(enr);
            parametrePersonnalises = null;
        }
    }
}
