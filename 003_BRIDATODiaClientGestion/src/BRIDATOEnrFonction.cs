/*
 * Maps one FONCTION row to a code of at most 10 characters and a label of at most 50. Each setter
 * turns null into an empty string, cuts longer text and records a modification only when the value
 * changes. BRIDATOTableFonction loads and saves these records.
 */
namespace BRIDATO.DiaClient.Gestion
{
    using System;
    using BRIDATO.SQL;

    [BRIDATOAttributTableBdd("FONCTION", false)]
    public class BRIDATOEnrFonction : BRIDATOEnr
    {
        public BRIDATOEnrFonction() : base() { }

        [BRIDATOAttributRubriqueBdd("FONC_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.None, true, false, 1, 10)]
        private string private_sCode = "";

        [BRIDATOAttributRubriqueBdd("FONC_LIBELLE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.None, true, false, 1, 50)]
        private string private_sLibelle = "";

        public override Type getTypeBRIDATOTable() { return typeof(BRIDATOTableFonction); }

        /// <summary>
        /// Prints the code, so a record whose code was never set prints as an empty string.
        /// </summary>
        public override string ToString() { return this.private_sCode.ToString(); }
        public string sCode
        {
            get { return this.private_sCode; }
            set
            {
                if (value == null) { value = ""; }
                if (value != this.private_sCode)
                {
                    // The cut follows the change test, so assigning a longer text whose first 10
                    // characters equal the stored code still logs a modification.
                    if (!string.IsNullOrEmpty(value) && (value.Length > 10)) { value = value.Substring(0, 10); }
                    this.private_sCode = value;
                    this.AjouteHistoriqueModification("private_sCode");
                }
            }
        }
        public string sLibelle
        {
            get { return this.private_sLibelle; }
            set
            {   
                if (value == null) { value = ""; }
                if (value != this.private_sLibelle)
                {
                    // A 60-character label keeps only its first 50 characters.
                    if (!string.IsNullOrEmpty(value) && (value.Length > 50)) { value = value.Substring(0, 50); }
                    this.private_sLibelle = value;
                    this.AjouteHistoriqueModification("private_sLibelle");
                }
            }
        }
    }
}
