using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// XML Factur-X mémorisés des documents du panier (PANIERE_FACTUREX).
    /// </summary>
    internal class BRIDATOTablePaniere_facturex : BRIDATOTable<BRIDATOEnrPaniere_facturex>
    {
        public BRIDATOTablePaniere_facturex(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
        internal BRIDATOTablePaniere_facturex(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrPaniere_facturex);
        }

        internal BRIDATOEnrPaniere_facturex[] RecupererParDocuments(IEnumerable<long> idsDocuments)
        {
            // Null or empty ids give an empty array without querying.
            long[] ids = idsDocuments?.ToArray() ?? new long[0];
            if (ids.Length == 0) return new BRIDATOEnrPaniere_facturex[0];
            SQLSelectEnregistrements(outilSQL.construitConditionIn(ids, "PDOC_ID"));
            return enregistrements;
        }

        /// <summary>Le dernier XML mémorisé du document, ou null.</summary>
        internal BRIDATOEnrPaniere_facturex RecupererParDocument(long idDocument)
        {
            // Descending PFACX_ID with LIMIT 1 picks the most recently inserted row, provided ids
            // grow on insertion. Older XML rows of the document are not removed here.
            SQLSelectEnregistrements("PDOC_ID=" + idDocument.ToString(), "PFACX_ID DESC", "LIMIT 1");
            return enregistrements.FirstOrDefault();
        }
    }
}
