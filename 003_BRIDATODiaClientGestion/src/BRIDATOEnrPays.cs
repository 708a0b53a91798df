/*
 * Pairs BRIDATOTablePays with BRIDATOEnrPays and adds one lookup: RecupererParLibelle runs a
 * select filtered on PAYS_LIBELLE and hands back the first record the table loaded. The record
 * maps three string columns: a code, a label and a two-character code. Each setter folds null into
 * "", truncates to its attribute's limit, and calls AjouteHistoriqueModification only on a change.
 */
namespace BRIDATO.DiaClient.Gestion
{
    internal class BRIDATOTablePays : BRIDATO.SQL.BRIDATOTable<BRIDATOEnrPays>
    {
        /// <summary>
        /// One-argument construction binds here, not to the overload with an optional barchive, and
        /// passes false.
        /// </summary>
        public BRIDATOTablePays(BRIDATO.SQL.BRIDATOBddCnx bddcnx) : base(bddcnx, false)
        {
        }

        internal BRIDATOTablePays(BRIDATO.SQL.BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive)
        {
        }

        protected override System.Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrPays);
        }

        /// <summary>Le pays portant ce libellé, ou null.</summary>
        internal BRIDATOEnrPays RecupererParLibelle(string libelle)
        {
            // Null or empty input returns null at once, with no query sent.
            if (string.IsNullOrEmpty(libelle)) return null;
            // The condition is built from the libelle and the PAYS_LIBELLE column name by
            // outilSQL.construitConditionEgal. The select fills the inherited enregistrements
            // array that the next line reads.
            SQLSelectEnregistrements(outilSQL.construitConditionEgal(libelle, "PAYS_LIBELLE"));
            // When several countries share the label, only the first loaded is returned; zero
            // matches yields null rather than an exception.
            return enregistrements.Length > 0 ? enregistrements[0] : null;
        }
    }

    [BRIDATO.SQL.BRIDATOAttributTableBdd("PAYS", false)]
    public class BRIDATOEnrPays : BRIDATO.SQL.BRIDATOEnr
    {
        /// <summary>
        /// PAYS_CODE is the only column here whose attribute passes true as its second argument.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("PAYS_CODE", true, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 94, 10)]
        private string private_sCode = "";
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("PAYS_LIBELLE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 94, 50)]
        private string private_sLibelle = "";
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("PAYS_CODEA2", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 150, 2)]
        private string private_sCodea2 = "";

        public BRIDATOEnrPays()
        {
        }

        public override System.Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTablePays);
        }

        public override string ToString()
        {
            return this.private_sCode.ToString();
        }

        public string sCode
        {
            get
            {
                return this.private_sCode;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sCode)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 10)
                    {
                        value = value.Substring(0, 10);
                    }
                    this.private_sCode = value;
                    this.AjouteHistoriqueModification("private_sCode");
                }
            }
        }

        public string sLibelle
        {
            get
            {
                return this.private_sLibelle;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sLibelle)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 50)
                    {
                        // Labels over 50 characters keep only their first 50, matching the
                        // PAYS_LIBELLE attribute limit.
                        value = value.Substring(0, 50);
                    }
                    this.private_sLibelle = value;
                    this.AjouteHistoriqueModification("private_sLibelle");
                }
            }
        }

        public string sCodea2
        {
            get
            {
                return this.private_sCodea2;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sCodea2)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 2)
                    {
                        // Example: "ABC" is stored as "AB"; a one-character value is kept as is.
                        value = value.Substring(0, 2);
                    }
                    this.private_sCodea2 = value;
                    this.AjouteHistoriqueModification("private_sCodea2");
                }
            }
        }
    }
}
