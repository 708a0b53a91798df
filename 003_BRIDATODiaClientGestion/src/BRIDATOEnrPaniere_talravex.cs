/*
 * Maps a PANIERE_TALRAVEX record to two long columns, PMIRF_ID behind idId and PDOC_ID behind
 * idPdoc. Each is written through a setter that stores the value and calls
 * AjouteHistoriqueModification only when the value changes.
 */
namespace BRIDATO.DiaClient.Gestion
{
    [BRIDATO.SQL.BRIDATOAttributTableBdd("PANIERE_TALRAVEX", false)]
    public class BRIDATOEnrPaniere_talravex : BRIDATO.SQL.BRIDATOEnr
    {
        /// <summary>
        /// PMIRF_ID is the column whose attribute passes true as its second argument, and it is
        /// what ToString prints, even though the property exposing it is named idId.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("PMIRF_ID", true, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 0)]
        private long private_idId;
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("PDOC_ID", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 0)]
        private long private_idPdoc;

        public BRIDATOEnrPaniere_talravex()
        {
        }

        public override System.Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTablePaniere_talravex);
        }

        public override string ToString()
        {
            return this.private_idId.ToString();
        }

        public long idId
        {
            get
            {
                return this.private_idId;
            }
            set
            {
                if (value != this.private_idId)
                {
                    this.private_idId = value;
                    this.AjouteHistoriqueModification("private_idId");
                }
            }
        }

        public long idPdoc
        {
            get
            {
                return this.private_idPdoc;
            }
            set
            {
                // idPdoc is a plain number with no link check here; any long, including 0, is
                // accepted.
                if (value != this.private_idPdoc)
                {
                    this.private_idPdoc = value;
                    this.AjouteHistoriqueModification("private_idPdoc");
                }
            }
        }
    }
}
