/*
 * Maps rows of the TARIF table to records keyed by a text code and gives a typed table class for
 * them; each class names the other's type. Setters skip unchanged values, turn null into "",
 * truncate text to the attribute's length cap, and log each change through
 * AjouteHistoriqueModification.
 */
using System;
using BRIDATO;
using BRIDATO.SQL;
using BRIDATO;


namespace BRIDATO.DiaClient.Gestion
{
    class BRIDATOTableTarif : BRIDATOTable<BRIDATOEnrTarif>
    {
        public BRIDATOTableTarif(BRIDATOBddCnx bddcnx) : base(bddcnx, false) { }
        internal BRIDATOTableTarif(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

        protected override Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrTarif);
        }
    }

    [BRIDATOAttributTableBdd("TARIF", false)]
    public class BRIDATOEnrTarif : BRIDATOEnr
    {
        /// <summary>
        /// Here the column with true as its second argument is a string of at most 10 characters
        /// rather than a number.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("TARIF_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.NONE, true, false, 94, 10)]
        private String private_sCode = "";
        [BRIDATOAttributRubriqueBdd("TARIF_LIBELLE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NONE, true, false, 94, 50)]
        private String private_sLibelle = "";

        public BRIDATOEnrTarif() : base() { }
        public override Type getTypeBRIDATOTable() { return typeof(BRIDATOTableTarif); }
        /// <summary>
        /// Returns the code itself; it is never null, because the field starts as "" and the setter
        /// replaces null with "".
        /// </summary>
        public override string ToString() { return private_sCode.ToString(); }
        #region "Propriétés Get/Set"
        public String sCode
        {
            get { return private_sCode; }
            // A 12-character code such as "ABCDEFGHIJKL" is stored as "ABCDEFGHIJ". Null or empty
            // input is stored as "", and a change is logged only if that differs from the current
            // code.
            set { if (String.IsNullOrEmpty(value)) value = ""; if (value != private_sCode) { if (!String.IsNullOrEmpty(value) && value.Length > 10) value = value.Substring(0, 10); private_sCode = value; AjouteHistoriqueModification("private_sCode"); } }
        }
        public String sLibelle
        {
            get { return private_sLibelle; }
            // The label is capped at 50 characters, the same figure as the last argument of the
            // TARIF_LIBELLE attribute.
            set { if (String.IsNullOrEmpty(value)) value = ""; if (value != private_sLibelle) { if (!String.IsNullOrEmpty(value) && value.Length > 50) value = value.Substring(0, 50); private_sLibelle = value; AjouteHistoriqueModification("private_sLibelle"); } }
        }
        #endregion "Propriétés Get/Set"
    }
}
