/*
 * Table class for list criteria rows. recupListesCrit selects the rows of one list by LST_ID and
 * returns the table's record array.
 */
using System;
using BRIDATO.SQL;
using BRIDATO.DiaClient.Gestion.Attribut;
using BRIDATO.Util;

namespace BRIDATO.DiaClient.Gestion
{
    [BRIDATOAttributSecuriteDiaClient(BRIDATOSecuriteDiaClient.Collaborateur, "COL_CODE")]
    internal class BRIDATOTableListe_crit : BRIDATOTable<BRIDATOEnrListe_crit>
    {

        #region Méthodes


        /// <summary>
        /// récupère les critères d'une liste 
        /// </summary>
        /// <param name="lstId"></param>
        /// <returns></returns>
        public BRIDATOEnrListe_crit[] recupListesCrit(Int64 lstId)
        {
            // The returned array is this table's own enregistrements, which the next select on the
            // same instance replaces.
            SQLSelectEnregistrements("LST_ID = " + lstId, "", "");

            return this.enregistrements;
        }

        #endregion

        #region Constructeur
        public BRIDATOTableListe_crit(BRIDATOBddCnx bddcnx) : base(bddcnx, false)
        {
        }
        internal BRIDATOTableListe_crit(BRIDATOBddCnx bddcnx, bool barchive=false) : base(bddcnx, barchive)
        {
        }


        protected override System.Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrListe_crit);
        }
        #endregion

    }
}
