/*
 * Serves web parameter model records through the IACDParametres interface. getParamSystem is the
 * only member here that queries. recupParametres returns the records already loaded, and setParam
 * does nothing.
 */
using BRIDATO.SQL;
using BRIDATO.DiaClient.Gestion.Attribut;
using BRIDATO.Util.Parametres;

namespace BRIDATO.DiaClient.Gestion
{
    internal class BRIDATOTableWeb_param_model : BRIDATOTable<BRIDATOEnrWeb_param_model>, IACDParametres
    {
        #region Requêtes
        public IACDEnrParametre[] recupParametres()
        {
            // Returns the result of the last select on this instance, with no query of its own.
            var web_param_model = this.enregistrements;

            return web_param_model;
        }
        #endregion


        #region Methodes
        /// <summary>
        /// Writes are ignored for this table.
        /// </summary>
        public void setParam(string sSection, string sCle, string sCodeCollab, string sCodeSociete, string sValeur)
        {
        }
        
        public string getParamSystem(string sSection, string sCle)
        {
            BRIDATOEnrWeb_param_model enrP = new BRIDATOEnrWeb_param_model();
            enrP.sSection = sSection;
            enrP.sEntree = sCle;
            // Query by example on section and entry, first row only.
            SQLSelectEnregistrements(new BRIDATOEnrWeb_param_model[] { enrP }, "", "LIMIT 1");

            if (premierEnregistrementExist())
            {
                return this.enregistrements[0].sValeur;
            }

            // "" when no row matches.
            return "";
        }



        #endregion

        #region Constructeur
        public BRIDATOTableWeb_param_model(BRIDATOBddCnx bddcnx) : base(bddcnx, false)
        {
        }
        internal BRIDATOTableWeb_param_model(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive)
        {
        }


        protected override System.Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrWeb_param_model);
        }
        #endregion
    }
}
