/*
 * Maps the DOC_MEMO table to BRIDATOEnrDoc_memo records. The archive variant differs only in
 * passing true as barchive to the shared constructor, so it reads the archive side.
 */
using BRIDATO.SQL;
using System;

namespace BRIDATO.DiaClient.Gestion
{
    class BRIDATOTableDoc_memo_Archive : BRIDATOTableDoc_memo
    {
        public BRIDATOTableDoc_memo_Archive(BRIDATOBddCnx bddcnx) : base(bddcnx, true) { }
    }

    class BRIDATOTableDoc_memo : BRIDATOTable<BRIDATOEnrDoc_memo>
    {
        /// <summary>
        /// Constructeur de la classe
        /// </summary>
        /// <param name="bddcnx">Connexion à la base de données</param>
        public BRIDATOTableDoc_memo(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
        internal BRIDATOTableDoc_memo(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive){ }

        protected override Type getTypeEnregistrement(){  return typeof(BRIDATOEnrDoc_memo);  }
    }
}
