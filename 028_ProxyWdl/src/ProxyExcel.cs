using System;
using BRIDATO.Util;
using System.IO;
using System.Linq;

namespace ProxyWdl
{
    public class ProxyExcel
    {
        /// <summary>
        /// Ce code erreur sera renvoyé à wdl si une erreur survient dans le code des Proxy Excel
        /// </summary>
        public string errDernierMessageErreur { get; protected set; }

        private BRIDATOExcel excel;

        /// <summary>
        /// Initialise une nouvelle instance de la classe ProxyExcel
        /// </summary>
        public ProxyExcel()
        {
            excel = new BRIDATOExcel();
        }

        /// <summary>
        /// Détermine si le document spécifié possède une combinaison de macros héritées
        /// </summary>
        /// <param name="sFilePath">Chemin d'accès au fichier Excel à vérifier</param>
        /// <returns>True si le document possède une combinaison de macros héritées, false s'il ne contient pas de macros.</returns>
        public bool PossedeMacro(string sFilePath)
        {
            errDernierMessageErreur = "";
            try
            {
                FileInfo fi = new FileInfo(sFilePath);

                if (!fi.Exists)
                {
                    errDernierMessageErreur = "Le fichier spécifié n'existe pas.";
                    return false;
                }
                else if (!new[] { ".xls", ".xlsm" }.Any(fi.Extension.ToLower().Contains))
                {
                    errDernierMessageErreur = "Le fichier spécifié n'est pas un document Excel prenant en charge les macros.";
                    return false;
                }

                return excel.PossedeMacro(fi);

            }
            catch (Exception ex)
            {
                errDernierMessageErreur = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Ferme la référence globale à l'application Excel
        /// </summary>
        /// <returns>Retourne vrai si la référence a bien été fermée.</returns>
        public bool QuitExcel()
        {
            errDernierMessageErreur = "";
            try
            {
                // False from Quit comes back without a message; only an exception fills
                // errDernierMessageErreur.
                if (excel.Quit())
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                errDernierMessageErreur = ex.Message;
                return false;
            }
        }
    }
}
