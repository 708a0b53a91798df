/*
 * Maps one row of the RACINE_CYCLE table onto a record object: each private field carries its
 * column name in its attribute, and the public properties in front of them do the checking. Each
 * string setter turns null into "" and cuts the text to the column width. Each setter calls
 * AjouteHistoriqueModification with the field's name only when the value really changes.
 * getTypeBRIDATOTable ties the record to BRIDATOTableRacine_cycle, which converts it to and from
 * RacineCycle entities.
 */
using System;
using BRIDATO.SQL;
using System.Data.Common;
using BRIDATO.ICompte.Gestion.Extension;

namespace BRIDATO.ICompte.Gestion.Commun.C_Compta
{
    [BRIDATOAttributTableBdd("RACINE_CYCLE", false, false)]
    public class BRIDATOEnrRacine_cycle : BRIDATOEnr
    {
        public BRIDATOEnrRacine_cycle() { }

        /// <summary>
        /// BRIDATOTableRacine_cycle.EntiteToEnr treats an id of 0 as a new record; a positive id
        /// must already exist or that conversion throws.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("RC_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.defaut, true, false, 1)]
        int private_iId = 0;

        [BRIDATOAttributRubriqueBdd("RC_RACINE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.defaut, true, false, 1)]
        string private_sRacine = "";

        [BRIDATOAttributRubriqueBdd("RC_LIB", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.defaut, true, false, 1)]
        string private_sLib = "";

        /// <summary>
        /// Unlike the other columns, the default here is a single space rather than
        /// ACDSQLConst.defaut. This is the column that SelectEnrsParCycCode and DeleteParCycCode
        /// filter on.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("CYC_CODE", false, " ", true, false, 1)]
        string private_sCycCode = "";

        public override Type getTypeBRIDATOTable() { return typeof(BRIDATOTableRacine_cycle); }
        public override string ToString()
        {
            return private_iId.ToString();
        }

        public int iId
        {
            get { return private_iId; }
            set
            {
                // Assigning the current value again logs nothing, so only real edits reach the
                // modification history.
                if (value != private_iId)
                {
                    private_iId = value;
                    // The history is keyed by the backing field's name as a string, so renaming
                    // the field means changing this literal too.
                    AjouteHistoriqueModification("private_iId");
                }
            }
        }   // RC_CODE Integer ,

        public string sRacine
        {
            get { return private_sRacine; }
            set
            {
                // Null is stored as "", so setting null over an empty value counts as no change.
                if (string.IsNullOrEmpty(value)) value = "";
                if (value != private_sRacine)
                {
                    // For example, a 15-character root keeps only its first 13 characters,
                    // matching Varchar(13).
                    if (!string.IsNullOrEmpty(value) && value.Length > 13) value = value.Substring(0, 13);
                    private_sRacine = value;
                    AjouteHistoriqueModification("private_sRacine");
                }
            }
        }   // RC_RACINE Varchar(13)

        public string sLib
        {
            get { return private_sLib; }
            set
            {
                if (string.IsNullOrEmpty(value)) value = "";
                if (value != private_sLib)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 60) value = value.Substring(0, 60);
                    private_sLib = value;
                    AjouteHistoriqueModification("private_sLib");
                }
            }
        }   // RC_LIB Varchar(60)

        public string sCycCode
        {
            get { return private_sCycCode; }
            set
            {
                if (string.IsNullOrEmpty(value)) value = "";
                if (value != private_sCycCode)
                {
                    // For example, "AB" is stored as "A".
                    if (!string.IsNullOrEmpty(value) && value.Length > 1) value = value.Substring(0, 1);
                    private_sCycCode = value;
                    AjouteHistoriqueModification("private_sCycCode");
                }
            }
        }   // CYC_CODE CHAR(1)
    }
}
