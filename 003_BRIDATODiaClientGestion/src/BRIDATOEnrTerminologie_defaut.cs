/*
 * Maps a TERMINOLOGIE_DEFAUT row onto a change-tracked record, with the same columns and setter
 * rules as the TERMINOLOGIE record. BRIDATOTableTerminologie_defaut loads these rows for one
 * language and turns each into a BRIDATOTerminologie. The labels come from a TERMINOLOGIE record
 * with the same code when one exists, and from these columns otherwise.
 */
using BRIDATO.SQL;
using System;

namespace BRIDATO.DiaClient.Gestion
{
    [BRIDATOAttributTableBdd("TERMINOLOGIE_DEFAUT", false)]
    public class BRIDATOEnrTerminologie_defaut : BRIDATOEnr
    {

        #region Constructeurs

        public BRIDATOEnrTerminologie_defaut() : base()
        {
        }
        #endregion
        #region Méthodes GET

        /// <summary>
        /// Points to BRIDATOTableTerminologie_defaut, whose getTypeEnregistrement returns this
        /// class, so the two mappings stay paired.
        /// </summary>
        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableTerminologie_defaut);
        }
        #endregion
        #region Méthodes SET
        /// <summary>
        /// Shows the code, never null because the setter turns null into "".
        /// </summary>
        public override string ToString()
        {
            return private_sCode.ToString();
        }
        #endregion
        #region Getters et Setters
        /// <summary>
        /// Its uppercased value becomes the key in the table's cache, so two codes that differ only
        /// in case end up on the same key.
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
        /// initTerminologies selects rows with TERMI_I_LANGUE equal to the integer value of the
        /// requested language enumeration.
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
        /// The singular label used when no TERMINOLOGIE record has the same code.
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
        /// <summary>
        /// The plural label, used under the same rule as the singular one.
        /// </summary>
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
