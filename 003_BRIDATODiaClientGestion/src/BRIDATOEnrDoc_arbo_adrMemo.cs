/*
 * Extends the DOC_ARBO_ADR record with a linked DOC_MEMO record, joined on DOC_ID through a
 * foreign-key attribute, and points the record at its memo-aware table type.
 */
using BRIDATO.SQL;
using System;

namespace BRIDATO.DiaClient.Gestion
{
    [BRIDATOAttributTableBdd("DOC_ARBO_ADR", true)]
    internal class BRIDATOEnrDoc_arbo_adrMemo : BRIDATOEnrDoc_arbo_adr
    {
        #region DEF PRIVEE
        [BRIDATOAttributCleExterneBdd("docmemos", "DOC_ARBO_ADR.DOC_ID", "DOC_MEMO.DOC_ID", 0, 515)]
        private BRIDATOEnrDoc_memo private_oDocMemo = null;
        #endregion

        #region GET/SET

        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableDoc_arbo_adrMemo);
        }

        public BRIDATOEnrDoc_memo oDocMemo
        {
            get
            {
                return private_oDocMemo;
            }
            set
            {
                // Assigning the same reference again is ignored, so only a real change of instance
                // is recorded in the modification history.
                if (!object.ReferenceEquals(value, private_oDocMemo))
                {
                    private_oDocMemo = value;
                    AjouteHistoriqueModification("private_oDocMemo");
                }
            }
        }

        #endregion

    }
}
