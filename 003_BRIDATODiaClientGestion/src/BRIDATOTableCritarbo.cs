/*
 * Table class for CRITARBO records that adds no queries and only tells the generic base which
 * record type to build.
 */
using BRIDATO;
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Gestion.Attribut;
using BRIDATO.SQL;
using BRIDATO.Util;
using System;

namespace BRIDATO.DiaClient.Gestion
{
    internal class BRIDATOTableCritarbo : BRIDATO.SQL.BRIDATOTable<BRIDATOEnrCritarbo>
    {

        /// <summary>
        /// A call with only a connection binds here rather than to the internal overload, since C#
        /// prefers the overload that needs no default argument.
        /// </summary>
        public BRIDATOTableCritarbo(BRIDATOBddCnx bddcnx) : base(bddcnx,false) { }

        internal BRIDATOTableCritarbo(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx,barchive)  { }

        protected override System.Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrCritarbo);
        }
    }
}
