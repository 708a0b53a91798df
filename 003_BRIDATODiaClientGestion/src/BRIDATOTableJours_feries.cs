/*
 * Loads public-holiday rows whose JOURF_DATE lies between two dates. Both dates are first turned
 * into ISO8601 strings, and the method returns the table's own enregistrements array once
 * SQLSelectEnregistrements has filled it.
 */
using System;

using BRIDATO.SQL;
using BRIDATO.Util;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Table des jours fériés
    /// </summary>
    class BRIDATOTableJours_feries : BRIDATOTable<BRIDATOEnrJours_feries>
    {
        public BRIDATOEnrJours_feries[] recupereJoursFeries(DateTime debut, DateTime fin)
        {
            // Whether the two bounds are included depends on construitConditionBetween. The
            // time-of-day part of each DateTime is dropped by the date-only conversion.
            SQLSelectEnregistrements(outilSQL.construitConditionBetween(BRIDATODate.DateTimeVersDateChaine(debut, BRIDATODate.Format.ISO8601), BRIDATODate.DateTimeVersDateChaine(fin, BRIDATODate.Format.ISO8601), "JOURF_DATE"));

            return this.enregistrements;
        }
        #region fonctions gA(c)nA(c)riques
        public BRIDATOTableJours_feries(BRIDATOBddCnx bddcnx) : base(bddcnx) { }
        internal BRIDATOTableJours_feries(BRIDATOBddCnx bddcnx, Boolean barchive = false) : base(bddcnx, barchive) { }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrJours_feries);
        }
        #endregion fonctions gA(c)nA(c)riques
    }
}
