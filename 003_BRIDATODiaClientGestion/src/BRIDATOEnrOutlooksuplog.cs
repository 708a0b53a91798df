/*
 * Maps one record of OUTLOOKSUPLOG to three long fields and two strings, each exposed through a
 * property. Each setter writes the value and calls AjouteHistoriqueModification only when the
 * value changes. Strings are normalised so null becomes "", then cut to the limit carried by their
 * attribute: 10 for the COL_CODE column and 65536 for the description memo. ToString shows the id,
 * and getTypeBRIDATOTable points at the table class for this record.
 */
namespace BRIDATO.DiaClient.Gestion
{
    [BRIDATO.SQL.BRIDATOAttributTableBdd("OUTLOOKSUPLOG", false)]
    public class BRIDATOEnrOutlooksuplog : BRIDATO.SQL.BRIDATOEnr
    {
        /// <summary>
        /// OSL_ID is the only column here whose attribute passes true as its second argument.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("OSL_ID", true, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 46, 0)]
        private long private_idId;
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("OSL_ID_OBJET", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 46, 0)]
        private long private_idObjet;
        /// <summary>
        /// OSL_I_TYPE is held in a long named idType, unlike the int-typed _I_ columns of the other
        /// records; the property keeps that long type.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("OSL_I_TYPE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 46, 0)]
        private long private_idType;
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("COL_CODE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 46, 10)]
        private string private_sCol = "";
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("OSL_MEMO_DESCRIPTION", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 46, 65536)]
        private string private_sDescription = "";

        public BRIDATOEnrOutlooksuplog()
        {
        }

        public override System.Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableOutlooksuplog);
        }

        public override string ToString()
        {
            // A fresh record prints "0" until idId is set, since the long field starts at zero.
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

        public long idObjet
        {
            get
            {
                return this.private_idObjet;
            }
            set
            {
                // Only a real change reaches the history call; assigning the current idObjet again
                // does nothing.
                if (value != this.private_idObjet)
                {
                    this.private_idObjet = value;
                    this.AjouteHistoriqueModification("private_idObjet");
                }
            }
        }

        public long idType
        {
            get
            {
                return this.private_idType;
            }
            set
            {
                if (value != this.private_idType)
                {
                    this.private_idType = value;
                    this.AjouteHistoriqueModification("private_idType");
                }
            }
        }

        public string sCol
        {
            get
            {
                return this.private_sCol;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sCol)
                {
                    // Example: "ABCDEFGHIJKL" becomes "ABCDEFGHIJ". Because the comparison above
                    // used the full input, that assignment counts as a change even if the stored
                    // value was already "ABCDEFGHIJ".
                    if (!string.IsNullOrEmpty(value) && value.Length > 10)
                    {
                        value = value.Substring(0, 10);
                    }
                    this.private_sCol = value;
                    this.AjouteHistoriqueModification("private_sCol");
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
                    // Text longer than 65536 characters keeps only its first 65536; anything
                    // shorter, including a large memo, is stored whole.
                    if (!string.IsNullOrEmpty(value) && value.Length > 65536)
                    {
                        value = value.Substring(0, 65536);
                    }
                    this.private_sDescription = value;
                    this.AjouteHistoriqueModification("private_sDescription");
                }
            }
        }
    }
}
