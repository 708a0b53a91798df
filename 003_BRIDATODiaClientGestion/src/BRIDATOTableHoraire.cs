using System;
using BRIDATO.SQL;
using BRIDATO.Util;
using ACDSECU.SQL;

namespace BRIDATO.DiaClient.Gestion
    {
    internal class BRIDATOTableHoraire : BRIDATOTable<BRIDATOEnrHoraire>
        {
        public BRIDATOTableHoraire(BRIDATOBddCnx bddcnx) : base(bddcnx) { }

        internal BRIDATOTableHoraire(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

        /// <summary>
        /// Rend le type des enregistrements rangés dans cette table
        /// </summary>
        /// <returns>type dérivé d'BRIDATOEnr</returns>
        protected override System.Type getTypeEnregistrement()
            {
            return typeof(BRIDATOEnrHoraire);
            }
        }

    }
