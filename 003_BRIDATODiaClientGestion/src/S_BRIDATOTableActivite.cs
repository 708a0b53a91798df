/*
 * Pairs a table class with its record class for ACTIVITE. BRIDATOTableActivite only names its
 * record type. BRIDATOEnrActivite maps the code key (up to 10 characters) and the label (up to
 * 50). Its setters turn null into an empty string, cut longer values to their limit, and record a
 * history entry through AjouteHistoriqueModification only when the value actually changes.
 */
using System;
using BRIDATO.SQL;

namespace BRIDATO.DiaClient.Gestion
{
    class BRIDATOTableActivite : BRIDATOTable<BRIDATOEnrActivite>
    {
        public BRIDATOTableActivite(BRIDATOBddCnx bddcnx) : base(bddcnx) { }
        internal BRIDATOTableActivite(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }
        protected override Type getTypeEnregistrement()
        {
            // This is the table-to-record link. getTypeBRIDATOTable in the record class points
            // back the other way.
            return typeof(BRIDATOEnrActivite);
        }
    }
    [BRIDATOAttributTableBdd("ACTIVITE", false)]
    public class BRIDATOEnrActivite : BRIDATOEnr
    {
        [BRIDATOAttributRubriqueBdd("ACT_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucun, true, false, 450, 10)]
        private string private_sCode = "";

        [BRIDATOAttributRubriqueBdd("ACT_LIBELLE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucun, true, false, 450, 50)]
        private string private_sLibelle = "";

        public BRIDATOEnrActivite() { }

        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableActivite);
        }

        public override string ToString()
        {
            // The record displays as its code.
            return private_sCode.ToString();
        }

        public string sCode
        {
            get { return private_sCode; }
            set
            {
                // Null becomes "" before the change check. Setting null on an empty code records
                // nothing.
                if (string.IsNullOrEmpty(value)) { value = ""; }
                if (value != this.private_sCode)
                {
                    // The cut happens after the change check. "ABCDEFGHIJKL" is stored as
                    // "ABCDEFGHIJ".
                    if (!string.IsNullOrEmpty(value) && value.Length > 10) { value = value.Substring(0, 10); }
                    this.private_sCode = value;
                    AjouteHistoriqueModification("private_sCode");
                }

            }
        }

        public string sLibelle
        {
            get { return private_sLibelle; }
            set
            {
                if (string.IsNullOrEmpty(value)) { value = ""; }
                if (value != this.private_sLibelle)
                {
                    // The label is limited to 50 characters, with the same order of steps as the
                    // code setter.
                    if (!string.IsNullOrEmpty(value) && value.Length > 50) { value = value.Substring(0, 50); }
                    this.private_sLibelle = value;
                    AjouteHistoriqueModification("private_sLibelle");
                }

            }
        }

    }
}
