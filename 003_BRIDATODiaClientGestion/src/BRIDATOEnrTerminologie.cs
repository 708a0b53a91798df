/*
 * Maps a TERMINOLOGIE row onto a change-tracked record: a code, a language number, and singular
 * and plural labels. Setters write only on change, report the private field name to
 * AjouteHistoriqueModification, turn null strings into "" and cut them at 100 characters.
 * BRIDATOTableTerminologie_defaut reads these records through BRIDATOTableTerminologie to replace
 * the labels of default terms whose code matches.
 */
using System;
using BRIDATO.SQL;
namespace BRIDATO.DiaClient.Gestion
{
    [BRIDATOAttributTableBdd("TERMINOLOGIE", false)]
    public class BRIDATOEnrTerminologie:BRIDATOEnr
    {

        #region Constructeurs

        public BRIDATOEnrTerminologie() : base()
        {
        }
        #endregion
        #region Méthodes GET

        /// <summary>
        /// Pairs the record with BRIDATOTableTerminologie, the table that the default-terminology
        /// table creates to fetch its label overrides and checksum.
        /// </summary>
        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableTerminologie);
        }
        #endregion
        #region Méthodes SET
        /// <summary>
        /// Shows the term code, which is never null because the setter replaces null with "".
        /// </summary>
        public override string ToString()
        {
            return private_sCode.ToString();
        }
        #endregion
        #region Getters et Setters
        /// <summary>
        /// TERMI_CODE is the key column; the default table compares it with its own codes exactly,
        /// case included.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("TERMI_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.APPLIEDVALUE, true, false, 94, 100)]
        private string private_sCode = "";
        public string sCode
        {
            get { return private_sCode; }
            set
            {
                if (String.IsNullOrEmpty(value))
                    value = "";
                // The comparison uses the untruncated input, so a 101-character value whose first
                // 100 characters match the stored code still records a modification.
                if (value != this.private_sCode)
                {
                    if (!String.IsNullOrEmpty(value))
                    {
                        if (value.Length > 100)
                            value = value.Substring(0, 100);
                    }
                    private_sCode = value;
                    AjouteHistoriqueModification("private_sCode");
                }

            }
        }
        /// <summary>
        /// Language number; it holds the integer value of a BRIDATOEnumTerminologieLangue.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("TERMI_I_LANGUE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.APPLIEDVALUE, true, false, 1, 0)]
        private int private_iLangue;
        public int iLangue
        {
            get { return private_iLangue; }
            set
            {
                if (value != this.private_iLangue)
                {
                    private_iLangue = value;
                    AjouteHistoriqueModification("private_iLangue");
                }

            }
        }
        /// <summary>
        /// This singular label, with the plural below, replaces the default labels for the same
        /// code when the default table builds its cache.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("TERMI_SINGULIER", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.APPLIEDVALUE, true, false, 1, 100)]
        private string private_sSingulier = "";
        public string sSingulier
        {
            get { return private_sSingulier; }
            set
            {
                if (String.IsNullOrEmpty(value))
                    value = "";
                if (value != this.private_sSingulier)
                {
                    if (!String.IsNullOrEmpty(value))
                    {
                        if (value.Length > 100)
                            value = value.Substring(0, 100);
                    }
                    private_sSingulier = value;
                    AjouteHistoriqueModification("private_sSingulier");
                }

            }
        }
        [BRIDATOAttributRubriqueBdd("TERMI_PLURIEL", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.APPLIEDVALUE, true, false, 1, 100)]
        private string private_sPluriel = "";
        public string sPluriel
        {
            get { return private_sPluriel; }
            set
            {
                if (String.IsNullOrEmpty(value))
                    value = "";
                if (value != this.private_sPluriel)
                {
                    if (!String.IsNullOrEmpty(value))
                    {
                        if (value.Length > 100)
                            value = value.Substring(0, 100);
                    }
                    private_sPluriel = value;
                    AjouteHistoriqueModification("private_sPluriel");
                }

            }
        }

        #endregion
    }
}
