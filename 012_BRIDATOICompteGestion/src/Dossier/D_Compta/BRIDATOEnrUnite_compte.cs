/*
 * Maps one row of UNITE_COMPTE to a change-tracked record keyed by an integer id. The row links an
 * account code (CPT_CODE) to a unit code (UN_CODE) and holds a quantity number. A setter stores a
 * value and calls AjouteHistoriqueModification only on a real change; string setters turn null
 * into "" and cut the value to the column width. BRIDATOTableUnite_compte handles the entity
 * conversions, and BRIDATOTableUnite deletes these rows by unit code when it deletes a unit.
 */
namespace BRIDATO.ICompte.Gestion.Dossier.D_Compta
{
    using System;
    using BRIDATO.SQL;
    using System.ComponentModel.DataAnnotations;
    [BRIDATOAttributTableBdd("UNITE_COMPTE", false, false)]
    public class BRIDATOEnrUnite_compte : BRIDATO.SQL.BRIDATOEnr
    {
        [BRIDATOAttributRubriqueBdd("UC_NUM_QTE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.SQLTexte, true, false, 1, 0)]
        private int private_iNumQte;
        [BRIDATOAttributRubriqueBdd("UC_ID", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.SQLTexte, true, false, 1, 0)]
        private int private_iId;
        [BRIDATOAttributRubriqueBdd("CPT_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.SQLTexte, true, false, 1, 13)]
        private string private_sCptCode = "";
        /// <summary>
        /// This field holds a UNITE code. DeleteParUnCode matches rows on this column, which is how
        /// deleting a unit also removes its rows here.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("UN_CODE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.SQLTexte, true, false, 1, 5)]
        private string private_sUnCode = "";
        public BRIDATOEnrUnite_compte()
        {
        }

        public override Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableUnite_compte);
        }

        public string sCptCode
        {
            get => 
                this.private_sCptCode;
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sCptCode)
                {
                    // Account codes are cut to 13 characters, the same width used for the account
                    // fields of the TVA record.
                    if (!string.IsNullOrEmpty(value) && (value.Length > 13))
                    {
                        value = value.Substring(0, 13);
                    }
                    this.private_sCptCode = value;
                    base.AjouteHistoriqueModification("private_sCptCode");
                }
            }
        }

        public string sUnCode
        {
            get => 
                this.private_sUnCode;
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                if (value != this.private_sUnCode)
                {
                    // The 5-character cut is the same width as UN_CODE in BRIDATOEnrUnite, so
                    // codes coming from either record line up.
                    if (!string.IsNullOrEmpty(value) && (value.Length > 5))
                    {
                        value = value.Substring(0, 5);
                    }
                    this.private_sUnCode = value;
                    base.AjouteHistoriqueModification("private_sUnCode");
                }
            }
        }

        public int iNumQte
        {
            get => 
                this.private_iNumQte;
            set
            {
                if (value != this.private_iNumQte)
                {
                    this.private_iNumQte = value;
                    base.AjouteHistoriqueModification("private_iNumQte");
                }
            }
        }

        /// <summary>
        /// Returns the id as text, for example "0" for a record that EntiteToEnr built from an
        /// entity with Id 0.
        /// </summary>
        public override string ToString() => 
            this.private_iId.ToString();

        public int iId
        {
            get => 
                this.private_iId;
            set
            {
                // BRIDATOTableUnite_compte treats 0 as a new row and treats any positive value as
                // a row that must already exist.
                if (value != this.private_iId)
                {
                    this.private_iId = value;
                    base.AjouteHistoriqueModification("private_iId");
                }
            }
        }
    }
}
