/*
 * Variant of BRIDATOTableDoc_arbo_adr whose records are BRIDATOEnrDoc_arbo_adrMemo; it exposes the
 * linked memo records under the "docmemos" key, the same name the record's foreign-key attribute
 * uses.
 */
using BRIDATO.SQL;
using System;
using System.Linq;

namespace BRIDATO.DiaClient.Gestion
{
    internal class BRIDATOTableDoc_arbo_adrMemo : BRIDATOTableDoc_arbo_adr
    {
        #region CONSTRUCTOR

        public BRIDATOTableDoc_arbo_adrMemo(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive)
        {
        }
        #endregion

        #region TABLEAUX LIES
        public BRIDATOEnrDoc_arbo_adrMemo[] docmemos
        {
            get
            {
                return getArrayTableLie("docmemos").Cast<BRIDATOEnrDoc_arbo_adrMemo>().ToArray();
            }
        }
        #endregion
        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrDoc_arbo_adrMemo);
        }
    }
}
