/*
 * Table class for CRITGED records that adds no queries and only names the record type for the
 * generic base.
 */
using BRIDATO;
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Gestion.Attribut;
using BRIDATO.SQL;
using BRIDATO.Util;
using System;

namespace BRIDATO.DiaClient.Gestion
{
    internal class BRIDATOTableCritged : BRIDATO.SQL.BRIDATOTable<BRIDATOEnrCritged>
    {

        /// <summary>
        /// A call with only a connection binds here rather than to the internal overload, since C#
        /// prefers the overload that needs no default argument.
        /// </summary>
        public BRIDATOTableCritged(BRIDATOBddCnx bddcnx) : base(bddcnx,false) { }

        internal BRIDATOTableCritged(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx,barchive)  { }

        protected override System.Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrCritged);
        }
    }
}
