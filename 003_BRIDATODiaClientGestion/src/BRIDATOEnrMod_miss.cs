/*
 * Maps one record of the MOD_MISS table onto a class whose attributes tie each private field to a
 * column. Each setter compares the incoming value with the stored one. Only when they differ does
 * it store the value and pass the backing field's name to the inherited
 * AjouteHistoriqueModification, so assigning an equal value leaves no trace. String setters first
 * turn null into an empty string, then cut the text to the length given as the last attribute
 * argument. getTypeBRIDATOTable links the record to its table class.
 */
namespace BRIDATO.DiaClient.Gestion
{
    [BRIDATO.SQL.BRIDATOAttributTableBdd("MOD_MISS", false)]
    public class BRIDATOEnrMod_miss : BRIDATO.SQL.BRIDATOEnr
    {
        /// <summary>
        /// MODMISS_ID is the only column here whose attribute passes true as its second argument;
        /// its value is also what ToString returns.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("MODMISS_ID", true, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 7, 0)]
        private long private_idId;
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("MODMISS_I_ORDRE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 1, 0)]
        private int private_iOrdre;
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("MODMISS_I_TYPE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 1, 0)]
        private int private_iType;
        /// <summary>
        /// The last attribute argument, 10, is the same limit the sModmisstyCode setter truncates
        /// to; the string fields start as empty strings rather than null, matching what their
        /// setters store.
        /// </summary>
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("MODMISSTY_CODE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 1, 10)]
        private string private_sModmisstyCode = "";
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("MISST_CODE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 1, 10)]
        private string private_sMisstCode = "";
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("MODMISS_LIBELLE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 1, 50)]
        private string private_sLibelle = "";
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("COL_CODE", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 1, 10)]
        private string private_sColCode = "";
        [BRIDATO.SQL.BRIDATOAttributRubriqueBdd("PREST_CODE_FACT", false, BRIDATO.SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.NonChange, true, false, 1, 10)]
        private string private_sPrestCodeFact = "";

        public BRIDATOEnrMod_miss()
        {
        }

        /// <summary>
        /// Returns the table class paired with this record type, the counterpart of
        /// getTypeEnregistrement on the table classes.
        /// </summary>
        public override System.Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableMod_miss);
        }

        public override string ToString()
        {
            // Gives the numeric id as text, so 42 becomes "42"; a new record not yet given an id
            // shows "0", the default of a long field.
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
                // The history call sits inside the test, so setting idId to its current value
                // records nothing.
                if (value != this.private_idId)
                {
                    this.private_idId = value;
                    this.AjouteHistoriqueModification("private_idId");
                }
            }
        }

        public string sModmisstyCode
        {
            get
            {
                return this.private_sModmisstyCode;
            }
            set
            {
                // Null and empty are folded into "" before comparing, so assigning null to a field
                // that holds "" counts as no change.
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sModmisstyCode)
                {
                    // Example: "ABCDEFGHIJKLMN" (14 characters) is stored as "ABCDEFGHIJ". The
                    // comparison above ran on the untruncated text, so an over-long value whose
                    // first 10 characters equal the stored code still reaches the history call.
                    if (!string.IsNullOrEmpty(value) && value.Length > 10)
                    {
                        value = value.Substring(0, 10);
                    }
                    this.private_sModmisstyCode = value;
                    this.AjouteHistoriqueModification("private_sModmisstyCode");
                }
            }
        }

        public string sMisstCode
        {
            get
            {
                return this.private_sMisstCode;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sMisstCode)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 10)
                    {
                        value = value.Substring(0, 10);
                    }
                    this.private_sMisstCode = value;
                    this.AjouteHistoriqueModification("private_sMisstCode");
                }
            }
        }

        public int iOrdre
        {
            get
            {
                return this.private_iOrdre;
            }
            set
            {
                if (value != this.private_iOrdre)
                {
                    this.private_iOrdre = value;
                    this.AjouteHistoriqueModification("private_iOrdre");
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
                    // Same pattern with a limit of 50, matching the MODMISS_LIBELLE attribute; a
                    // 60-character label keeps its first 50 characters.
                    if (!string.IsNullOrEmpty(value) && value.Length > 50)
                    {
                        value = value.Substring(0, 50);
                    }
                    this.private_sLibelle = value;
                    this.AjouteHistoriqueModification("private_sLibelle");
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
                // Integer fields have no range check: any int, including negatives, is stored as
                // given.
                if (value != this.private_iType)
                {
                    this.private_iType = value;
                    this.AjouteHistoriqueModification("private_iType");
                }
            }
        }

        public string sColCode
        {
            get
            {
                return this.private_sColCode;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sColCode)
                {
                    // sColCode and sPrestCodeFact repeat the sModmisstyCode rule with a limit of
                    // 10 characters.
                    if (!string.IsNullOrEmpty(value) && value.Length > 10)
                    {
                        value = value.Substring(0, 10);
                    }
                    this.private_sColCode = value;
                    this.AjouteHistoriqueModification("private_sColCode");
                }
            }
        }

        public string sPrestCodeFact
        {
            get
            {
                return this.private_sPrestCodeFact;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sPrestCodeFact)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 10)
                    {
                        value = value.Substring(0, 10);
                    }
                    this.private_sPrestCodeFact = value;
                    this.AjouteHistoriqueModification("private_sPrestCodeFact");
                }
            }
        }
    }
}
