/*
 * Maps one row of the TVA table to a change-tracked record. Each private field carries an
 * attribute naming its column, and each public property wraps one field. A setter stores a value
 * and calls AjouteHistoriqueModification with the backing field's name only when the value differs
 * from the stored one. String setters first turn null into "" and then cut the value to the width
 * given as the last attribute argument of their field. getTypeBRIDATOTable links the record to
 * BRIDATOTableTva.
 */
namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
    using System;
    using BRIDATO.SQL;
    using System.ComponentModel.DataAnnotations;
    [BRIDATOAttributTableBdd("TVA", false, false)]
    public class BRIDATOEnrTva : BRIDATO.SQL.BRIDATOEnr
    {
        /// <summary>
        /// The attribute declares the text constant and a width of 8 even though the field is a
        /// DateTime; the dDateValidite setter applies no width limit of its own.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("TVA_DATE_VALIDITE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.SQLTexte, true, false, 1, 8)]
        private DateTime private_dDateValidite;
        /// <summary>
        /// This is the only nullable field in the record, so its setter has to compare whether a
        /// value is present as well as the value itself.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("TVA_TAUX", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.SQLNumerique, true, true, 1, 0)]
        private double? private_rTaux;
        /// <summary>
        /// The second attribute argument is true here and false on every other field of this
        /// record; ToString returns this value as text.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("TVA_ID", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.SQLTexte, true, false, 1, 0)]
        private int private_iId;
        [BRIDATOAttributRubriqueBdd("TVA_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.SQLTexte, true, false, 1, 0x10)]
        private string private_sCode = "";
        [BRIDATOAttributRubriqueBdd("TVA_LIB", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.SQLTexte, true, false, 1, 0x20)]
        private string private_sLib = "";
        [BRIDATOAttributRubriqueBdd("TVA_CA3_DED", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.SQLTexte, true, false, 1, 4)]
        private string private_sCa3Ded = "";
        [BRIDATOAttributRubriqueBdd("TVA_CA12_DED", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.SQLTexte, true, false, 1, 4)]
        private string private_sCa12Ded = "";
        [BRIDATOAttributRubriqueBdd("TVA_CA3_COL", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.SQLTexte, true, false, 1, 4)]
        private string private_sCa3Col = "";
        [BRIDATOAttributRubriqueBdd("TVA_CA12_COL", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.SQLTexte, true, false, 1, 4)]
        private string private_sCa12Col = "";
        [BRIDATOAttributRubriqueBdd("TVA_CPT_DEDUCTIBLE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.SQLTexte, true, false, 1, 13)]
        private string private_sCptDeductible = "";
        [BRIDATOAttributRubriqueBdd("TVA_CPT_COLLECTEE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.SQLTexte, true, false, 1, 13)]
        private string private_sCptCollectee = "";
        [BRIDATOAttributRubriqueBdd("TVA_COL_OGBIC03", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.SQLTexte, true, false, 1, 0x20)]
        private string private_sColOgbic03 = "";
        public BRIDATOEnrTva()
        {
        }

        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableTva);
        }

        public string sCode
        {
            get => 
                this.private_sCode;
            set
            {
                // Null and "" are treated alike. Clearing an empty code with either one finds no
                // difference and records nothing.
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                // The comparison happens before truncation. If the stored value is
                // "ABCDEFGHIJKLMNOP" (16 characters) and that string plus "Q" is assigned, the
                // test passes, the value is cut back to the same 16 characters, and a modification
                // is still recorded.
                if (value != this.private_sCode)
                {
                    // The limit of 0x10 is 16 characters, the width declared on TVA_CODE; a
                    // 20-character code keeps only its first 16.
                    if (!string.IsNullOrEmpty(value) && (value.Length > 0x10))
                    {
                        value = value.Substring(0, 0x10);
                    }
                    this.private_sCode = value;
                    // The history entry names the backing field, private_sCode, not the property
                    // sCode.
                    base.AjouteHistoriqueModification("private_sCode");
                }
            }
        }

        public DateTime dDateValidite
        {
            get => 
                this.private_dDateValidite;
            set
            {
                // DateTime equality compares ticks, so a date that differs only in its time of day
                // still counts as a change and is logged.
                if (value != this.private_dDateValidite)
                {
                    this.private_dDateValidite = value;
                    base.AjouteHistoriqueModification("private_dDateValidite");
                }
            }
        }

        public string sLib
        {
            get => 
                this.private_sLib;
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sLib)
                {
                    // The limit of 0x20 is 32 characters; a 40-character label keeps characters 0
                    // through 31.
                    if (!string.IsNullOrEmpty(value) && (value.Length > 0x20))
                    {
                        value = value.Substring(0, 0x20);
                    }
                    this.private_sLib = value;
                    base.AjouteHistoriqueModification("private_sLib");
                }
            }
        }

        public double? rTaux
        {
            get => 
                this.private_rTaux;
            set
            {
                // Both the value and whether a value is present are compared. Going from null to 0
                // gives equal defaults (0 and 0) but different HasValue, so it is logged. Going
                // from 5.5 to 5.5 matches on both tests and does nothing.
                if ((value.GetValueOrDefault() != this.private_rTaux.GetValueOrDefault()) || (value.HasValue != this.private_rTaux.HasValue))
                {
                    this.private_rTaux = value;
                    base.AjouteHistoriqueModification("private_rTaux");
                }
            }
        }

        public string sCa3Ded
        {
            get => 
                this.private_sCa3Ded;
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sCa3Ded)
                {
                    // The width of 4 matches TVA_CA3_DED, so "12345" is stored as "1234".
                    if (!string.IsNullOrEmpty(value) && (value.Length > 4))
                    {
                        value = value.Substring(0, 4);
                    }
                    this.private_sCa3Ded = value;
                    base.AjouteHistoriqueModification("private_sCa3Ded");
                }
            }
        }

        public string sCa12Ded
        {
            get => 
                this.private_sCa12Ded;
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sCa12Ded)
                {
                    // This setter follows the same pattern as sCa3Ded with the same width of 4,
                    // applied to the TVA_CA12_DED field.
                    if (!string.IsNullOrEmpty(value) && (value.Length > 4))
                    {
                        value = value.Substring(0, 4);
                    }
                    this.private_sCa12Ded = value;
                    base.AjouteHistoriqueModification("private_sCa12Ded");
                }
            }
        }

        public string sCa3Col
        {
            get => 
                this.private_sCa3Col;
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sCa3Col)
                {
                    // Same width of 4 as the other CA3/CA12 setters; assigning "" to a field that
                    // is already empty logs nothing.
                    if (!string.IsNullOrEmpty(value) && (value.Length > 4))
                    {
                        value = value.Substring(0, 4);
                    }
                    this.private_sCa3Col = value;
                    base.AjouteHistoriqueModification("private_sCa3Col");
                }
            }
        }

        public string sCa12Col
        {
            get => 
                this.private_sCa12Col;
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sCa12Col)
                {
                    // A 4-character cut applies here too, so the four CA3/CA12 codes all share one
                    // width.
                    if (!string.IsNullOrEmpty(value) && (value.Length > 4))
                    {
                        value = value.Substring(0, 4);
                    }
                    this.private_sCa12Col = value;
                    base.AjouteHistoriqueModification("private_sCa12Col");
                }
            }
        }

        public string sCptDeductible
        {
            get => 
                this.private_sCptDeductible;
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sCptDeductible)
                {
                    // Account codes are cut to 13 characters to fit TVA_CPT_DEDUCTIBLE; a
                    // 15-character account keeps its first 13.
                    if (!string.IsNullOrEmpty(value) && (value.Length > 13))
                    {
                        value = value.Substring(0, 13);
                    }
                    this.private_sCptDeductible = value;
                    base.AjouteHistoriqueModification("private_sCptDeductible");
                }
            }
        }

        public string sCptCollectee
        {
            get => 
                this.private_sCptCollectee;
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sCptCollectee)
                {
                    // The collected-VAT account follows the same 13-character limit as
                    // sCptDeductible.
                    if (!string.IsNullOrEmpty(value) && (value.Length > 13))
                    {
                        value = value.Substring(0, 13);
                    }
                    this.private_sCptCollectee = value;
                    base.AjouteHistoriqueModification("private_sCptCollectee");
                }
            }
        }

        /// <summary>
        /// Returns only the numeric id, for example "7", whatever the other fields hold; a record
        /// whose iId was never set shows "0".
        /// </summary>
        public override string ToString() => 
            this.private_iId.ToString();

        public int iId
        {
            get => 
                this.private_iId;
            set
            {
                // There is no range check on the id. Any int, including 0 or a negative value, is
                // stored and logged when it changes.
                if (value != this.private_iId)
                {
                    this.private_iId = value;
                    base.AjouteHistoriqueModification("private_iId");
                }
            }
        }

        public string sColOgbic03
        {
            get => 
                this.private_sColOgbic03;
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sColOgbic03)
                {
                    // The limit is 32 characters (0x20), the same as sLib.
                    if (!string.IsNullOrEmpty(value) && (value.Length > 0x20))
                    {
                        value = value.Substring(0, 0x20);
                    }
                    this.private_sColOgbic03 = value;
                    base.AjouteHistoriqueModification("private_sColOgbic03");
                }
            }
        }
    }
}
