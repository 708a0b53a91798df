using System;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Résultats de lecture (TALRAVEX) des documents du panier iDepot (PANIERE_TALRAVEX).
    /// </summary>
    internal class BRIDATOTablePaniere_talravex : BRIDATOTable<BRIDATOEnrPaniere_talravex>
    {
        public BRIDATOTablePaniere_talravex(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
        internal BRIDATOTablePaniere_talravex(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrPaniere_talravex);
        }

        /// <summary>Supprime les résultats de lecture du document. Renvoie toujours true.</summary>
        internal bool delBlob(BRIDATOEnrPaniere_doc pdoc)
        {
            DeleteEnregistrements("PDOC_ID=" + pdoc.idId.ToString());
            return true;
        }
    }
}
