/*
 * Serves MODELE_PARAM rows to callers through IACDTableParametresModele. RecupererParametresModele
 * selects the rows through the base class and returns them, while the lookup by section and key
 * returns null for any input.
 */
using BRIDATO.SQL;
using BRIDATO.Util.Parametres;
using System;

namespace BRIDATO.iPaie.Gestion
{
    /// <summary>
    /// Liste des paramètres spécifiques au modèle client
    /// </summary>
    class BRIDATOTableModele_param :BRIDATOTable<BRIDATOEnrModele_param>, IACDTableParametresModele
    {

        #region constructeur
        public  BRIDATOTableModele_param(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
        internal BRIDATOTableModele_param(BRIDATOBddCnx bddcnx, Boolean barchive = false) : base(bddcnx, barchive) { }
        protected override Type getTypeEnregistrement() { return (typeof(BRIDATOEnrModele_param)); }
        #endregion

        public IACDEnrParametre RecupererParametreModele(string section, string cle)
        {
            return (null);
        }

        public IACDEnrParametre[] RecupererParametresModele()
        {
            SQLSelectEnregistrements("","","");
            // The record array converts to IACDEnrParametre[] because BRIDATOEnrModele_param
            // implements that interface.
            IACDEnrParametre[] t = enregistrements;
            return (t);
        }
    }
}
