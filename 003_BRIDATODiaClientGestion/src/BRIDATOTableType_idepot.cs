/*
 * Looks up deposit types by filter, and every lookup here goes through the secured select in
 * RecupererTypesiDepot. That method fills the inherited enregistrements array, and the two
 * single-record methods then read its first entry, returning null when none is found.
 */
using BRIDATO.DiaClient.Gestion.Attribut;
using BRIDATO.SQL;
using System;


namespace BRIDATO.DiaClient.Gestion
{
    [BRIDATOAttributSecuriteTypeiDepot()]
    internal class BRIDATOTableType_idepot : BRIDATOTable<BRIDATOEnrType_idepot>
    {

        #region Methodes


        /// <summary>
        /// Récupère l'enregistrement du type de id'épot associé au type
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public BRIDATOEnrType_idepot RecupererTypeiDepot(long type)
        {


            BRIDATOFiltreType_idepot filtre = new BRIDATOFiltreType_idepot();
            filtre.Type = type;

            // The result is read from enregistrements rather than from the return value, and both
            // refer to the same array.
            RecupererTypesiDepot(filtre);

            if (premierEnregistrementExist())
                return enregistrements[0];

            return null;
        }

        /// <summary>
        /// Récupère l'enregistrements du type de id'épot par défaut
        /// </summary>
        /// <returns></returns>
        public BRIDATOEnrType_idepot RecupererTypeiDepotParDefaut()
        {


            BRIDATOFiltreType_idepot filtre = new BRIDATOFiltreType_idepot();
            filtre.TypeParDefaut = true;

            RecupererTypesiDepot(filtre);

            // Falls back in steps: first a type flagged as the default, then any single type via
            // LIMIT 1, and otherwise null.
            if (premierEnregistrementExist())
                return enregistrements[0];


            filtre.TypeParDefaut = false;
            // No sort order is passed, so which type comes back first is left to the database.
            filtre.Limit = "LIMIT 1";
            RecupererTypesiDepot(filtre);
            if (premierEnregistrementExist())
                return enregistrements[0];

            return null;
        }



        public BRIDATOEnrType_idepot[] RecupererTypesiDepot(BRIDATOFiltreType_idepot filtre )
        {

            // An empty order and the filter's Limit text are passed; Limit is set only by the
            // default-type fallback above.
            SQLSelectEnregistrementsAvecSecurite(filtre.getConditionSQL(cnx), "", filtre.Limit);
            return enregistrements;
        }

        #endregion

        #region constructeurs

        public BRIDATOTableType_idepot(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
        internal BRIDATOTableType_idepot(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrType_idepot);
        }

        #endregion

    }
}
