/*
 * Loads the BRIDATOEnrStructbase rows of one table, selected by STR_TABLE, and keys them by
 * sRubrique; two rows with the same sRubrique make ToDictionary throw.
 */
using BRIDATO.SQL;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BRIDATO.DiaClient.Gestion
{
    internal class BRIDATOTableStructbase : BRIDATOTable<BRIDATOEnrStructbase>
    {
        public BRIDATOTableStructbase(BRIDATOBddCnx bddcnx) : base(bddcnx)
        {
        }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrStructbase);
        }

        public Dictionary<string, BRIDATOEnrStructbase> getStructure(string table)
        {
            SQLSelectEnregistrements("STR_TABLE = " + outilSQL.Quote(table));

            return enregistrements.ToDictionary(T => T.sRubrique, T=> T);
        }
    }
}
