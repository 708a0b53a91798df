/*
 * Looks up parameter values by section and key. A value from the system parameter table wins over
 * one from the model table. Both sets load lazily on first use. The system set is held per
 * instance, while the model defaults are static and shared by every instance whatever its
 * connection. When a key is in neither set, the lookup reloads both once and retries. Boolean
 * reads map a fixed set of words to true.
 */
using System;
using System.Collections.Generic;
using BRIDATO.SQL;
using System.Linq;
using BRIDATO.Util.Parametres;

namespace BRIDATO.iPaie.Gestion
{
    /// <summary>
    /// Gestion des parametres stockés en base de données sur TOUTES les sociétés
    /// </summary>
    public partial class BRIDATOParametres
    {
        internal IACDTableParametres tableParametre;
        internal IACDTableParametresModele tableParametreDefaut;

        IEnumerable<IACDEnrParametre> parametrePersonnalises;
        /// <summary>
        /// Static, so defaults loaded through one instance's connection serve all instances until a
        /// forced reload replaces them.
        /// </summary>
        static IEnumerable<IACDEnrParametre> parametreDefaut;


        public BRIDATOParametres(BRIDATOBddCnx cnx)
        {
            tableParametre = new BRIDATOTableParametre(cnx);
            tableParametreDefaut = new BRIDATOTableModele_param(cnx);
        }

        #region Methodes de gestion des paramètres

        /// <summary>
        /// Gestion des parametres stockés en base de données
        /// </summary>
        /// <param name="sSection"></param>
        /// <param name="sCle"></param>
        /// <returns></returns>
        public string getParam(string sSection, string sCle)
        {
            return RechercherParametre(sSection, sCle);
        }

        /// <summary>
        /// Retrouver les entrees possibles d'une section donnee
        /// </summary>
        /// <param name="sSection"></param>
        /// <returns></returns>
        public string[] getEntrees(string sSection)
        {
            if (parametrePersonnalises == null)
                parametrePersonnalises = tableParametre.RecupererParametresSysteme();
            // Only system-wide entries count here: rows whose sSocCode and sColCode are both
            // empty.
            return parametrePersonnalises.Where(T => T.sSection == sSection && string.IsNullOrEmpty(T.sSocCode) && string.IsNullOrEmpty(T.sColCode)).Select(T => T.sEntree).ToArray();
        }

        public bool getParamBool(string sSection, string sCle)
        {
            string sParam = RechercherParametre(sSection, sCle);
            return traduitParam(sParam);
        }

        private bool traduitParam(string sParam)
        {
            bool b = false;
            // The match ignores case and surrounding spaces, so " True " and "OUI" give true.
            // Anything else, including an empty string, gives false.
            sParam = sParam.ToLower().Trim();
            if (sParam == "oui" || sParam == "o" || sParam == "vrai" || sParam == "true" || sParam == "1")
                b = true;

            return b;
        }

        /// <summary>
        /// Methodes de gestion de paramètres dans la base de données
        /// </summary>
        /// <param name="sSection"></param>
        /// <param name="sCle"></param>
        /// <param name="sValeur"></param>
        public void setParam(string sSection, string sCle, string sValeur)
        {
            setParametre(sSection, sCle, sValeur);
        }

        public void setParamBool(string sSection, string sCle, bool bValeur)
        {
            // bool.ToString writes "True" or "False", which traduitParam later reads back as true
            // and false.
            setParametre(sSection, sCle, bValeur.ToString());
        }
        #endregion

        /// <summary>
        /// Returns the first system match, else the first default match, else the result of one
        /// retry after a forced reload. If nothing matches at all, it returns "".
        /// </summary>
        string RechercherParametre(string sSection, string sCle, bool forcereload = false)
        {
            //Recupe Des parametres d'entrée pour la société

            if (parametrePersonnalises == null | forcereload)
            {
                parametrePersonnalises = tableParametre.RecupererParametresSysteme();
            }

            // A forced reload also refreshes the static defaults for every instance.
            if (parametreDefaut == null | forcereload)
            {
                parametreDefaut = tableParametreDefaut.RecupererParametresModele();
            }

            Func<IACDEnrParametre, bool> filter = T => T.sSection == sSection && T.sEntree == sCle;
            var correspondancesPerso = parametrePersonnalises.Where(filter);

            string retour = "";

            if (correspondancesPerso.Count() == 0)
            {
                var correspondancesDefaut = parametreDefaut.Where(T => T.sSection == sSection && T.sEntree == sCle);
                if (correspondancesDefaut.Count() > 0)
                {
                    retour = correspondancesDefaut.ElementAt(0).sValeur;
                }
                else if (!forcereload)
                {
                    // On a miss in both sets, this retries once with fresh data. In that second
                    // call forcereload is true, so a further miss ends with "" and no more
                    // recursion.
                    retour = RechercherParametre(sSection, sCle, true);
                }
            }
            else
            {
                // If there are duplicates, the first row found wins.
                retour = correspondancesPerso.ElementAt(0).sValeur;
            }
            return retour;
        }
    }
}
