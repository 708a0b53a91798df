using System;
using System.Linq;

using BRIDATO.Secu;
using BRIDATO.Util;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Table <see cref="BRIDATOEnrDocument"/> des documents de GED
    /// </summary>
    class BRIDATOTableDocument : BRIDATOTable<BRIDATOEnrDocument>
    {
        public BRIDATOTableDocument(BRIDATOBddCnx bddcnx) : base(bddcnx, false)
        {
        }

        /// <summary>
        /// Internal so only code in this assembly, such as the archive subclass, can pick the
        /// archive flag; the public constructor always passes false.
        /// </summary>
        internal BRIDATOTableDocument(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive)
        {
        }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrDocument);
        }

        /// <summary>
        /// Retourne, accès en consultation, à la liste des collaborateurs liés au document
        /// </summary>
        public BRIDATOEnrCollab[] collabs
        {
            get
            {
                // Read-only view of the linked staff; the untyped result is cast to an array, so
                // an element that is not BRIDATOEnrCollab throws InvalidCastException.
                return ((System.Collections.IEnumerable)getArrayTableLie("collabs")).Cast<BRIDATOEnrCollab>().ToArray<BRIDATOEnrCollab>();
            }
        }

        /// <summary>
        /// Retourne, accès en modification, à la liste des collaborateurs liés au document
        /// </summary>
        public BRIDATOEnrCollab[] collabsMODIF
        {
            get
            {
                // Uses the "collabsMODIF" link, the modification counterpart of "collabs", so
                // changes go through this property rather than the read-only one.
                return ((System.Collections.IEnumerable)getArrayTableLie("collabsMODIF")).Cast<BRIDATOEnrCollab>().ToArray<BRIDATOEnrCollab>();
            }
        }
    }
}
