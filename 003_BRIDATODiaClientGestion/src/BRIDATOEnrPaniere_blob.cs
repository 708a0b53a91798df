/*
 * Maps a PANIERE_BLOB record that holds only its PDOCBLOB_ID column, exposed as idId. The setter
 * stores a new id and passes the field name to AjouteHistoriqueModification only when it differs,
 * and ToString prints that id.
 */
namespace BRIDATO.DiaClient.Gestion
{
    [BRIDATO.SQL.BRIDATOAttributTableBdd("PANIERE_BLOB", false)]
    public class BRIDATOEnrPaniere_blob : BRIDATO.SQL.BRIDATOEnr
    {
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("PDOCBLOB_ID", true, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 34, 0)]
        private long private_idId;

        public BRIDATOEnrPaniere_blob()
        {
        }

        public override System.Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTablePaniere_blob);
        }

        public override string ToString()
        {
            // An unset record prints "0", the long field's default.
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
    }
}
