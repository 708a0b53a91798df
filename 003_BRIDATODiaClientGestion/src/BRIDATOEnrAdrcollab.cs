/*
 * Holds one ADRCOLLAB row whose fields are mapped by attributes: the row id, an address id, and a
 * code string of at most 10 characters. Each property setter stores the value and calls
 * AjouteHistoriqueModification with the private field's name, but only when the value actually
 * differs. Assigning the same value again leaves the change history untouched.
 */
using System;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    [BRIDATOAttributTableBdd("ADRCOLLAB", false)]
    public class BRIDATOEnrAdrcollab : BRIDATOEnr
    {
        [BRIDATOAttributRubriqueBdd("ADRCOLLAB_ID", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucun, true, false, 72, 0)]
        private long private_idId = 0;

        [BRIDATOAttributRubriqueBdd("ADR_ID", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucun, true, false, 72, 0)]
        private long private_idAdr = 0;

        [BRIDATOAttributRubriqueBdd("COL_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucun, true, false, 72, 10)]
        private string private_sCol = "";

        public BRIDATOEnrAdrcollab() { }

        public override Type getTypeBRIDATOTable()
        {
            // Links this record type back to its table class, so each side can find the other.
            return typeof(BRIDATOTableAdrcollab);
        }

        public override string ToString()
        {
            return private_idId.ToString();
        }

        public long idId
        {
            get { return private_idId; }
            set
            {
                if (value != this.private_idId)
                {
                    this.private_idId = value;
                    AjouteHistoriqueModification("private_idId");
                }

            }
        }

        public long idAdr
        {
            get { return private_idAdr; }
            set
            {
                if (value != this.private_idAdr)
                {
                    this.private_idAdr = value;
                    AjouteHistoriqueModification("private_idAdr");
                }

            }
        }

        public string sCol
        {
            get { return private_sCol; }
            set
            {
                // Null is turned into "" before the comparison. Assigning null to a field that
                // already holds "" therefore records no change.
                if (string.IsNullOrEmpty(value)) { value = ""; }
                if (value != this.private_sCol)
                {
                    // Values longer than 10 characters are cut after the change check. For
                    // example, "ABCDEFGHIJKL" is stored as "ABCDEFGHIJ", and a change is recorded
                    // because the full 12-character value differed.
                    if (!string.IsNullOrEmpty(value) && value.Length > 10) { value = value.Substring(0, 10); }
                    this.private_sCol = value;
                    AjouteHistoriqueModification("private_sCol");
                }

            }
        }
    }
}
