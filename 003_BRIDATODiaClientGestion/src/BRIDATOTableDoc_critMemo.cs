/*
 * Specialises BRIDATOTableDoc_crit and BRIDATOEnrDoc_crit so that the linked row behind
 * DOC_CRIT.DAA_ID is held as a BRIDATOEnrDoc_arbo_adrMemo. The table reports
 * BRIDATOEnrDoc_critMemo as its record type, and the record copies its own link into the base
 * property after each select.
 */
using System;
using System.Data;
using System.Linq;
using BRIDATO.SQL;
using BRIDATO.Util;

namespace BRIDATO.DiaClient.Gestion
{
    internal class BRIDATOTableDoc_critMemo : BRIDATOTableDoc_crit
    {
        /// <summary>
        /// Each call builds a new array from the "docmemos" linked set. Cast throws
        /// InvalidCastException if any element is not a BRIDATOEnrDoc_critMemo.
        /// </summary>
        public BRIDATOEnrDoc_critMemo[] docmemos { get { return getArrayTableLie("docmemos").Cast<BRIDATOEnrDoc_critMemo>().ToArray(); } }
        public BRIDATOTableDoc_critMemo(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }
        protected override Type getTypeEnregistrement() {return typeof(BRIDATOEnrDoc_critMemo);}
    }

    [BRIDATOAttributTableBdd("DOC_CRIT", true)]
    internal class BRIDATOEnrDoc_critMemo : BRIDATOEnrDoc_crit
    {

        [BRIDATOAttributCleExterneBdd("doc_arbo_adrs", "DOC_CRIT.DAA_ID", "DOC_ARBO_ADR.DAA_ID", 1, 301)]
        private BRIDATOEnrDoc_arbo_adrMemo private_oDoc_arbo_adr;

        public override System.Type getTypeBRIDATOTable() { return typeof(BRIDATOTableDoc_critMemo); }

        public BRIDATOEnrDoc_arbo_adrMemo oDoc_arbo_adr
        {
            get { return private_oDoc_arbo_adr; }
            set { if (value != private_oDoc_arbo_adr) { private_oDoc_arbo_adr = value; AjouteHistoriqueModification("private_oDoc_arbo_adr"); } }
        }

        internal override void afterSelect()
        {
            // Runs after a select and assigns through the base property, so code typed on the base
            // record reads the same object.
            base.oDoc_arbo_adr = private_oDoc_arbo_adr;
        }

    }
}
