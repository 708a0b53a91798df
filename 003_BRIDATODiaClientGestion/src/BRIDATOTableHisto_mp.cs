using System;
using BRIDATO.SQL;
using BRIDATO.Util;
using ACDSECU.SQL;

namespace BRIDATO.DiaClient.Gestion
    {
    /// <summary>
    /// Internal table for password history rows. Its record class is public.
    /// </summary>
    internal class BRIDATOTableHisto_mp : BRIDATOTable<BRIDATOEnrHisto_mp>
        {
        public BRIDATOTableHisto_mp(BRIDATOBddCnx bddcnx) : base(bddcnx) { }

        /// <summary>
        /// Internal callers may open the archive variant; a one-argument call resolves to the
        /// public constructor.
        /// </summary>
        internal BRIDATOTableHisto_mp(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

        /// <summary>
        /// Rend le type des enregistrements rangés dans cette table
        /// </summary>
        /// <returns>type dérivé d'BRIDATOEnr</returns>
        protected override System.Type getTypeEnregistrement()
            {
            // Must agree with BRIDATOEnrHisto_mp.getTypeBRIDATOTable.
            return typeof(BRIDATOEnrHisto_mp);
            }
        }

    }
