/*
 * Maps one row of ARCHIVAGE_ANALYTIQUE onto a record object, with one attributed private field per
 * column and one property per field. A setter stores a value and passes the field name to
 * AjouteHistoriqueModification only when the value differs from the current one. The three ANA_N
 * strings and the account code are also normalized: null becomes "" and longer text is cut to the
 * size in the attribute. BRIDATOTableArchivage_analytique converts to and from the
 * Archivage_analytique entity by assigning every property in turn, so only fields whose value
 * really changes are recorded. The record and its table class point at each other through
 * getTypeBRIDATOTable and getTypeEnregistrement.
 */
#region Using Directives

using System;


using BRIDATO.SQL;

#endregion

namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
    /// <summary>
    /// Record mapped to ARCHIVAGE_ANALYTIQUE. Month and year are int here, unlike the byte and
    /// short used in BRIDATOEnrArchivage.
    /// </summary>
    [BRIDATOAttributTableBdd("ARCHIVAGE_ANALYTIQUE", false, false)]
    public class BRIDATOEnrArchivage_analytique : BRIDATOEnr
    {
        /// <summary>
        /// ARC_ANA_CODE is the only column with a true second argument. The table class treats an
        /// entity whose Id is 0 as new and builds a fresh record. For any other Id the record must
        /// already exist, or EntiteToEnr throws.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ARC_ANA_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 1, 0)]
        private int private_iId = 0;
        [BRIDATOAttributRubriqueBdd("ARC_ANA_MOIS", false, "0", true, false, 1, 0)]
        private int private_iMois = 0;
        [BRIDATOAttributRubriqueBdd("ARC_ANA_ANNEE", false, "0", true, false, 1, 0)]
        private int private_iAnnee = 0;
        [BRIDATOAttributRubriqueBdd("ARC_ANA_DEB", false, "0", true, false, 1, 0)]
        private double private_rDeb = 0;
        [BRIDATOAttributRubriqueBdd("ARC_ANA_CRE", false, "0", true, false, 1, 0)]
        private double private_rCre = 0;
        /// <summary>
        /// The 20 in each ANA_N attribute matches the truncation length in the matching setter,
        /// just as 13 does for CPT_CODE.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("ANA_N1", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 1, 20)]
        private string private_sAnaN1 = "";
        [BRIDATOAttributRubriqueBdd("ANA_N2", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 1, 20)]
        private string private_sAnaN2 = "";
        [BRIDATOAttributRubriqueBdd("ANA_N3", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 1, 20)]
        private string private_sAnaN3 = "";
        [BRIDATOAttributRubriqueBdd("CPT_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.NULL, true, false, 1, 13)]
        private string private_sCptCode = "";

        public BRIDATOEnrArchivage_analytique() { }

        /// <summary>
        /// Returns the table class, whose getTypeEnregistrement returns this record type in turn.
        /// </summary>
        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableArchivage_analytique);
        }

        /// <summary>
        /// Returns the id as text, which is "0" for a record with no id assigned.
        /// </summary>
        public override string ToString()
        {
            return this.private_iId.ToString();
        }

        #region Gestion de accesseurs

        /// <summary>
        /// The table's DeleteEnregistrement(int) finds this property's column by the literal name
        /// "iId", so renaming the property requires updating that string.
        /// </summary>
        public int iId
        {
            get
            {
                return this.private_iId;
            }
            set
            {
                // Equal values skip the assignment, so copying an unchanged entity adds no history
                // entry.
                if (value != this.private_iId)
                {
                    this.private_iId = value;
                    // The text is the private field's name, not the property's, and it must be
                    // kept in step if the field is renamed.
                    AjouteHistoriqueModification("private_iId");
                }
            }
        }

        public int iMois
        {
            get
            {
                return this.private_iMois;
            }
            set
            {
                if (value != this.private_iMois)
                {
                    this.private_iMois = value;
                    AjouteHistoriqueModification("private_iMois");
                }
            }
        }

        public int iAnnee
        {
            get
            {
                return this.private_iAnnee;
            }
            set
            {
                if (value != this.private_iAnnee)
                {
                    this.private_iAnnee = value;
                    AjouteHistoriqueModification("private_iAnnee");
                }
            }
        }

        public string sAnaN1
        {
            get
            {
                return this.private_sAnaN1;
            }
            set
            {
                // Null is turned into "" first, so switching between null and "" never registers a
                // change.
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sAnaN1)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // Text over 20 characters keeps only its first 20, so a 25-character
                        // string loses its last 5.
                        if (value.Length > 20)
                        {
                            value = value.Substring(0, 20);
                        }
                    }
                    this.private_sAnaN1 = value;
                    AjouteHistoriqueModification("private_sAnaN1");
                }
            }
        }

        public string sAnaN2
        {
            get
            {
                return this.private_sAnaN2;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sAnaN2)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (value.Length > 20)
                        {
                            value = value.Substring(0, 20);
                        }
                    }
                    this.private_sAnaN2 = value;
                    AjouteHistoriqueModification("private_sAnaN2");
                }
            }
        }

        public string sAnaN3
        {
            get
            {
                return this.private_sAnaN3;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sAnaN3)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (value.Length > 20)
                        {
                            value = value.Substring(0, 20);
                        }
                    }
                    this.private_sAnaN3 = value;
                    AjouteHistoriqueModification("private_sAnaN3");
                }
            }
        }

        /// <summary>
        /// The amounts are compared with != on doubles, so any difference, however small, counts as
        /// a change.
        /// </summary>
        public double rDeb
        {
            get
            {
                return this.private_rDeb;
            }
            set
            {
                if (value != this.private_rDeb)
                {
                    this.private_rDeb = value;
                    AjouteHistoriqueModification("private_rDeb");
                }
            }
        }

        public double rCre
        {
            get
            {
                return this.private_rCre;
            }
            set
            {
                if (value != this.private_rCre)
                {
                    this.private_rCre = value;
                    AjouteHistoriqueModification("private_rCre");
                }
            }
        }

        public string sCptCode
        {
            get
            {
                return this.private_sCptCode;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sCptCode)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // The same rule applies with 13 characters: "ABCDEFGHIJKLMNOP" (16
                        // characters) is stored as "ABCDEFGHIJKLM".
                        if (value.Length > 13)
                        {
                            value = value.Substring(0, 13);
                        }
                    }
                    this.private_sCptCode = value;
                    AjouteHistoriqueModification("private_sCptCode");
                }
            }
        }

        #endregion
    }
}
