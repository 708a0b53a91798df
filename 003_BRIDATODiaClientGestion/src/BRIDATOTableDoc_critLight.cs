/*
 * Loads light DOC_CRIT rows for a set of document links and turns each into a full
 * BRIDATOEnrDoc_crit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.SQL;
using BRIDATO.Log;

namespace BRIDATO.DiaClient.Gestion
{
    internal class BRIDATOTableDoc_critLight : BRIDATOTable<BRIDATOEnrDoc_critLight>
    {
        #region CONSTRUCTOR
        public BRIDATOTableDoc_critLight(BRIDATOBddCnx bddcnx, bool archive = false) : base(bddcnx, archive)
        {
        }
        #endregion

        #region PROTECTED
        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrDoc_critLight);
        }
        #endregion

        #region PUBLIC
        public BRIDATOEnrDoc_crit[] getEnregistrementsFromDaaid(BRIDATOEnrDoc_arbo_adr[] daaids)
        {
            // The IN condition is built on DAA_ID from the idId of each record passed in.
            SQLSelectEnregistrements(outilSQL.construitConditionIn(daaids.Select(T => T.idId).ToArray(), "DAA_ID"));

            List<BRIDATOEnrDoc_crit> arrayDocCrit = new List<BRIDATOEnrDoc_crit>();

            foreach (BRIDATOEnrDoc_critLight docCrit in enregistrements)
            {
                BRIDATOEnrDoc_crit newdocrit = new BRIDATOEnrDoc_crit();
                // The criterion is flagged as coming from the database, while its document link is
                // a new bare record that carries only the id and is flagged as not from the
                // database.
                newdocrit.gestionEnr.bFromBDD = true;
                newdocrit.idId = docCrit.idId;
                newdocrit.oCritged = docCrit.oCritged;
                newdocrit.oDoc_arbo_adr = new BRIDATOEnrDoc_arbo_adr();
                newdocrit.oDoc_arbo_adr.gestionEnr.bFromBDD = false;
                newdocrit.oDoc_arbo_adr.idId = docCrit.daaId;
                newdocrit.sValeur = docCrit.sValeur;
                arrayDocCrit.Add(newdocrit);
            }

            return arrayDocCrit.ToArray();
        }
        #endregion
    }
}
