/*
 * Holds one DOC_MEMO row: a memo id, the document id it belongs to and a text of up to 64 * 1024
 * characters. Setters store only changed values and pass the backing field's name to
 * AjouteHistoriqueModification. Null or empty text is kept as "".
 */
using BRIDATO.DiaClient.CommonCode;
using BRIDATO.SQL;
using System;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Classe représentant le contenu d'un enregistrement de la table DOC_MEMO 
    /// </summary>
    [BRIDATOAttributTableBdd(BRIDATOConstantesSQL.sNOM_TABLE_DOC_MEMO, true)]
    public class BRIDATOEnrDoc_memo : BRIDATOEnr
    {
        [BRIDATOAttributRubriqueBdd(BRIDATOConstantesSQL.sCHAMP_DOC_MEMO_DOC_MEMO_ID, true, BRIDATOAttributRubriqueBdd.ACDSQLConst.cNON, true, false, 515, 0)]
        private long private_idDocMemo = default(long);

        [BRIDATOAttributRubriqueBdd(BRIDATOConstantesSQL.sCHAMP_DOC_MEMO_DOC_ID, false, BRIDATOAttributRubriqueBdd.ACDSQLConst.cNON, true, false, 515, 0)]
        private long private_idDoc = default(long);

        /// <summary>
        /// The length argument 64 * 1024 (65536) matches the cut applied in the sDocText setter.
        /// </summary>
        [BRIDATOAttributRubriqueBdd(BRIDATOConstantesSQL.sCHAMP_DOC_MEMO_DOC_MEMO_TEXT, false, BRIDATOAttributRubriqueBdd.ACDSQLConst.cNON, true, false, 515, 64 * 1024)]
        private String private_sDocText = "";

        public BRIDATOEnrDoc_memo() : base() { }

        public override Type getTypeBRIDATOTable() { return typeof(BRIDATOTableDoc_memo); }

        public override String ToString()
        {
            return private_idDocMemo.ToString();
        }

        /// <summary>
        /// Propriété permettant d'accéder ou de modifier le champ 'doc_memo_id'
        /// </summary>
        public long idDocMemo
        {
            get { return private_idDocMemo; }
            set
            {
                // An unchanged value is ignored, so reassigning the current id reports nothing.
                if (value != private_idDocMemo) { private_idDocMemo = value; AjouteHistoriqueModification(nameof(private_idDocMemo)); }
            }
        }

        /// <summary>
        /// Propriété permettant d'accéder ou de modifier le champ 'doc_id'
        /// </summary>
        public long idDoc
        {
            get { return private_idDoc; }
            set
            {
                if (value != private_idDoc) { private_idDoc = value; AjouteHistoriqueModification(nameof(private_idDoc)); }
            }
        }

        /// <summary>
        /// Propriété permettant d'accéder ou de modifier le champ 'doc_memo_text'
        /// </summary>
        public String sDocText
        {
            get { return private_sDocText; }
            set
            {
                if (String.IsNullOrEmpty(value)) value = "";
                // A null value becomes "" first. A 70000-character text differs from the stored
                // one, is cut to 65536 characters and is then reported.
                if (value != private_sDocText) { if (!string.IsNullOrEmpty(value) && value.Length > 64 * 1024) value = value.Substring(0, 64 * 1024); private_sDocText = value; AjouteHistoriqueModification(nameof(private_sDocText)); }
            }
        }
    }
}
