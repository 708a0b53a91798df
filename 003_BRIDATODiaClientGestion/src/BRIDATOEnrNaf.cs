/*
 * Pairs a table class for NAF with its record class: BRIDATOTableNaf reports BRIDATOEnrNaf as its
 * record type, and the record reports BRIDATOTableNaf back, so each side can find the other. The
 * record keeps four column-mapped fields. Its setters store a new value and pass the field name to
 * AjouteHistoriqueModification only when it differs. String setters turn null into "" and cut text
 * to 10 or 100 characters.
 */
namespace BRIDATO.DiaClient.Gestion
{
    internal class BRIDATOTableNaf : BRIDATO.SQL.BRIDATOTable<BRIDATOEnrNaf>
    {
        /// <summary>
        /// A call with only a connection binds to this constructor rather than the
        /// optional-parameter one, since C# prefers the overload that needs no default; both end up
        /// passing false for barchive.
        /// </summary>
        public BRIDATOTableNaf(BRIDATO.SQL.BRIDATOBddCnx bddcnx) : base(bddcnx, false)
        {
        }

        /// <summary>
        /// Internal overload that lets code in this assembly pass barchive explicitly; its default
        /// of false never applies to one-argument calls.
        /// </summary>
        internal BRIDATOTableNaf(BRIDATO.SQL.BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive)
        {
        }

        protected override System.Type getTypeEnregistrement()
        {
            return typeof(BRIDATOEnrNaf);
        }
    }

    [BRIDATO.SQL.BRIDATOAttributTableBdd("NAF", false)]
    public class BRIDATOEnrNaf : BRIDATO.SQL.BRIDATOEnr
    {
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("NAF_I_TYPE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 1, 0)]
        private int private_iType;
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("NAF_I_VERSION", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 48, 0)]
        private int private_iVersion;
        /// <summary>
        /// NAF_CODE is the only column here whose attribute passes true as its second argument, and
        /// sCode is what ToString returns.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("NAF_CODE", true, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 1, 10)]
        private string private_sCode = "";
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("NAF_DESCRIPTION", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 93, 100)]
        private string private_sDescription = "";

        public BRIDATOEnrNaf()
        {
        }

        public override System.Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableNaf);
        }

        public override string ToString()
        {
            // The field starts as "" and the sCode setter folds null into "", which keeps this
            // call from meeting null through those paths.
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

        public string sDescription
        {
            get
            {
                return this.private_sDescription;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sDescription)
                {
                    // Example: a 130-character description is stored as its first 100 characters,
                    // the limit the NAF_DESCRIPTION attribute also carries.
                    if (!string.IsNullOrEmpty(value) && value.Length > 100)
                    {
                        value = value.Substring(0, 100);
                    }
                    this.private_sDescription = value;
                    this.AjouteHistoriqueModification("private_sDescription");
                }
            }
        }

        public int iType
        {
            get
            {
                return this.private_iType;
            }
            set
            {
                if (value != this.private_iType)
                {
                    this.private_iType = value;
                    this.AjouteHistoriqueModification("private_iType");
                }
            }
        }

        public int iVersion
        {
            get
            {
                return this.private_iVersion;
            }
            set
            {
                if (value != this.private_iVersion)
                {
                    this.private_iVersion = value;
                    this.AjouteHistoriqueModification("private_iVersion");
                }
            }
        }
    }
}
