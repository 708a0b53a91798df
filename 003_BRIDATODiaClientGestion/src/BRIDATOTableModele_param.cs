/*
 * Serves MODELE_PARAM records through the IACDParametres interface. getParamSystem looks up a
 * value by section and entry. recupParametres returns whatever an earlier select loaded, and
 * setParam writes nothing.
 */
using BRIDATO.SQL;
using BRIDATO.DiaClient.Gestion.Attribut;
using BRIDATO.Util.Parametres;

namespace BRIDATO.DiaClient.Gestion
{
    internal class BRIDATOTableModele_param : BRIDATOTable<BRIDATOEnrModele_param>, IACDParametres
    {
        #region Requêtes

        public IACDEnrParametre[] recupParametres()
        {
            // No query is run, so the result depends on an earlier select on this instance, such
            // as getParamSystem.
            var mod_param = this.enregistrements;

            return mod_param;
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
            BRIDATOEnrModele_param enrP = new BRIDATOEnrModele_param();
            enrP.sSection = sSection;
            enrP.sEntree = sCle;
            // Queries by example using only section and entry, limited to one row.
            SQLSelectEnregistrements(new BRIDATOEnrModele_param[] { enrP },"", "LIMIT 1");

            if (premierEnregistrementExist())
            {
                return this.enregistrements[0].sValeur;
            }

            // "" means no matching parameter.
            return "";
        }
        #endregion

        #region Constructeur
        public BRIDATOTableModele_param(BRIDATOBddCnx bddcnx) : base(bddcnx, false)
        {
        }
        internal BRIDATOTableModele_param(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive)
        {
        }


        protected override System.Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrModele_param);
        }
        #endregion

    }
}
