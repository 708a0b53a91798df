/*
 * Table class for CRITCOR records that adds no queries and only names the record type for the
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
    internal class BRIDATOTableCritcor : BRIDATO.SQL.BRIDATOTable<BRIDATOEnrCritcor>
    {

        /// <summary>
        /// A call with only a connection binds here rather than to the internal overload, since C#
        /// prefers the overload that needs no default argument.
        /// </summary>
        public BRIDATOTableCritcor(BRIDATOBddCnx bddcnx) : base(bddcnx,false) { }

        internal BRIDATOTableCritcor(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx,barchive)  { }

        protected override System.Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrCritcor);
        }
    }
}
