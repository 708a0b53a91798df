/*
 * Holds one row of the MISSPREST table, a line tying a prestation to a mission. It uses the same
 * attribute-to-column mapping and the same setter pattern as the mission record: null text becomes
 * empty, text is cut to its column width, and AjouteHistoriqueModification is called only on an
 * actual change. The mission is referenced by both its id and its code, and the address only by a
 * plain id. The prestation is held as a whole record, loaded through the foreign-key attribute
 * named prestations. Neither this record nor BRIDATOTableMissprest makes any date or cross-table
 * check, and that table reads rows by mission id.
 */
using System;

namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Binds the class to MISSPREST, the table prefix used by the where clauses of
    /// BRIDATOTableMissprest.
    /// </summary>
    [SQL.BRIDATOAttributTableBdd("MISSPREST", false)]
    public class BRIDATOEnrMissprest : SQL.BRIDATOEnr
    {

        /// <summary>
        /// Fields start at their initializers; the prestation starts as null and the timestamp at
        /// DateTime.MinValue.
        /// </summary>
        public BRIDATOEnrMissprest() { }

        /// <summary>
        /// Ties this record type to BRIDATOTableMissprest, which adds no save override, so only the
        /// setters shape the data.
        /// </summary>
        public override System.Type getTypeBRIDATOTable()
        {
            return typeof(BRIDATOTableMissprest);
        }

        /// <summary>
        /// Shows only the line id, so an unsaved line prints 0.
        /// </summary>
        public override string ToString()
        {
            return private_idId.ToString();
        }
        
        //---------------------------------------
        // PROPRIETES DE L' OBJET                    
        //---------------------------------------
        [SQL.BRIDATOAttributRubriqueBdd("MISSP_ID", true, SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 1, 0)]
        private long private_idId = 0L;
        /// <summary>
        /// The mission is a plain id, not a record; BRIDATOTableMissprest.recupPrestations and
        /// recupMaxOrdre both filter on this column.
        /// </summary>
        [SQL.BRIDATOAttributRubriqueBdd("MISS_ID", false, SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 1, 0)]
        private long private_idMiss = 0L;
        /// <summary>
        /// Links PREST_CODE to the PRESTATION row and keeps the whole prestation record;
        /// prestations is the key passed to getArrayTableLie by BRIDATOTableMissprest.prestations.
        /// </summary>
        [SQL.BRIDATOAttributCleExterneBdd("prestations", "MISSPREST.PREST_CODE", "PRESTATION.PREST_CODE", 0, 1)]
        private BRIDATOEnrPrestation private_oPrestation = null;
        /// <summary>
        /// The mission code is kept alongside the id, and nothing here keeps the two in agreement.
        /// </summary>
        [SQL.BRIDATOAttributRubriqueBdd("MISS_CODE", false, SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 1, 10)]
        private string private_sMissCode = "";
        /// <summary>
        /// ADR_ID is the column named by the security attribute on BRIDATOTableMissprest.
        /// </summary>
        [SQL.BRIDATOAttributRubriqueBdd("ADR_ID", false, SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 1, 0)]
        private long private_idAdr = 0L;
        [SQL.BRIDATOAttributRubriqueBdd("EXO_CODE", false, SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 1, 10)]
        private string private_sExoCode = "";
        /// <summary>
        /// Only 50 characters here, against 255 for a mission label; the setter cuts to 50.
        /// </summary>
        [SQL.BRIDATOAttributRubriqueBdd("MISSP_LIBELLE", false, SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 121, 50)]
        private string private_sLibelle = "";
        [SQL.BRIDATOAttributRubriqueBdd("MISSP_DESC", false, SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 121, 65536)]
        private string private_sDesc = "";
        [SQL.BRIDATOAttributRubriqueBdd("MISSP_I_CABINET", false, SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 1, 0)]
        private int private_iCabinet = 0;
        [SQL.BRIDATOAttributRubriqueBdd("MISSP_I_CLIENT", false, SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 1, 0)]
        private int private_iClient = 0;
        [SQL.BRIDATOAttributRubriqueBdd("MISSP_I_PERIODE", false, SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 1, 0)]
        private int private_iPeriode = 0;
        [SQL.BRIDATOAttributRubriqueBdd("COL_CODE", false, SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 1, 10)]
        private string private_sColCode = "";
        [SQL.BRIDATOAttributRubriqueBdd("MISSP_I_ORDRE", false, SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 1, 0)]
        private int private_iOrdre = 0;
        [SQL.BRIDATOAttributRubriqueBdd("PREST_CODE_FACTURE", false, SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 1, 10)]
        private string private_sPrestCodeFacture = "";
        /// <summary>
        /// Stored as a plain long, with no link to another record.
        /// </summary>
        [SQL.BRIDATOAttributRubriqueBdd("DAA_ID", false, SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 93, 0)]
        private long private_idDaa = 0L;
        [SQL.BRIDATOAttributRubriqueBdd("MISSP_B_OPTION", false, SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 93, 0)]
        private bool private_bOption = false;
        /// <summary>
        /// Unlike the mission's timestamp, this one is flagged ACDSQLConst.Aucune; it has no
        /// initializer.
        /// </summary>
        [SQL.BRIDATOAttributRubriqueBdd("MISSP_TIMESTP_PSYNC", false, SQL.BRIDATOAttributRubriqueBdd.ACDSQLConst.Aucune, true, false, 450, 0)]
        private System.DateTime private_timestpPsync;

        /// <summary>
        /// Setters compare first and record the private field name only when the value changes; the
        /// id, like the other numbers, accepts any value.
        /// </summary>
        public long idId
        {
            get { return private_idId; }
            set
            {
                if (value != private_idId)
                {
                    private_idId = value;
                    AjouteHistoriqueModification("private_idId");
                }
            }
        }

        public long idMiss
        {
            get { return private_idMiss; }
            set
            {
                if (value != private_idMiss)
                {
                    private_idMiss = value;
                    AjouteHistoriqueModification("private_idMiss");
                }
            }
        }

        /// <summary>
        /// Compared by reference, so a different object for the same prestation counts as a change.
        /// A null here shows up as a null entry in recupPrestations.
        /// </summary>
        public BRIDATOEnrPrestation oPrestation
        {
            get { return private_oPrestation; }
            set
            {
                if (!ReferenceEquals(value, private_oPrestation))
                {
                    private_oPrestation = value;
                    AjouteHistoriqueModification("private_oPrestation");
                }
            }
        }

        /// <summary>
        /// Cut to 10 characters, like the mission's own code column.
        /// </summary>
        public string sMissCode
        {
            get { return private_sMissCode; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";
                if (value != private_sMissCode)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (value.Length > 10)
                            value = value.Substring(0, 10);
                    }
                    private_sMissCode = value;
                    AjouteHistoriqueModification("private_sMissCode");
                }
            }
        }

        public long idAdr
        {
            get { return private_idAdr; }
            set
            {
                if (value != private_idAdr)
                {
                    private_idAdr = value;
                    AjouteHistoriqueModification("private_idAdr");
                }
            }
        }

        public string sExoCode
        {
            get { return private_sExoCode; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";
                if (value != private_sExoCode)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (value.Length > 10)
                            value = value.Substring(0, 10);
                    }
                    private_sExoCode = value;
                    AjouteHistoriqueModification("private_sExoCode");
                }
            }
        }

        /// <summary>
        /// Cut to 50 characters: a 60-character label keeps its first 50.
        /// </summary>
        public string sLibelle
        {
            get { return private_sLibelle; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";
                if (value != private_sLibelle)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (value.Length > 50)
                            value = value.Substring(0, 50);
                    }
                    private_sLibelle = value;
                    AjouteHistoriqueModification("private_sLibelle");
                }
            }
        }

        /// <summary>
        /// Capped at 65536 characters, the width given in the MISSP_DESC attribute.
        /// </summary>
        public string sDesc
        {
            get { return private_sDesc; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";
                if (value != private_sDesc)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (value.Length > 65536)
                            value = value.Substring(0, 65536);
                    }
                    private_sDesc = value;
                    AjouteHistoriqueModification("private_sDesc");
                }
            }
        }

        /// <summary>
        /// iCabinet, iClient and iPeriode accept any int, with no range check.
        /// </summary>
        public int iCabinet
        {
            get { return private_iCabinet; }
            set
            {
                if (value != private_iCabinet)
                {
                    private_iCabinet = value;
                    AjouteHistoriqueModification("private_iCabinet");
                }
            }
        }

        public int iClient
        {
            get { return private_iClient; }
            set
            {
                if (value != private_iClient)
                {
                    private_iClient = value;
                    AjouteHistoriqueModification("private_iClient");
                }
            }
        }

        public int iPeriode
        {
            get { return private_iPeriode; }
            set
            {
                if (value != private_iPeriode)
                {
                    private_iPeriode = value;
                    AjouteHistoriqueModification("private_iPeriode");
                }
            }
        }   

        public string sColCode
        {
            get { return private_sColCode; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";
                if (value != private_sColCode)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (value.Length > 10)
                            value = value.Substring(0, 10);
                    }
                    private_sColCode = value;
                    AjouteHistoriqueModification("private_sColCode");
                }
            }
        }

        /// <summary>
        /// BRIDATOTableMissprest.recupMaxOrdre returns the highest of these for one mission.
        /// </summary>
        public int iOrdre
        {
            get { return private_iOrdre; }
            set
            {
                if (value != private_iOrdre)
                {
                    private_iOrdre = value;
                    AjouteHistoriqueModification("private_iOrdre");
                }
            }
        }

        /// <summary>
        /// Cut to 10 characters; unlike in the mission table, no save step checks that this code
        /// exists.
        /// </summary>
        public string sPrestCodeFacture
        {
            get { return private_sPrestCodeFacture; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    value = "";
                if (value != private_sPrestCodeFacture)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (value.Length > 10)
                            value = value.Substring(0, 10);
                    }
                    private_sPrestCodeFacture = value;
                    AjouteHistoriqueModification("private_sPrestCodeFacture");
                }
            }
        }

        public long idDaa
        {
            get { return private_idDaa; }
            set
            {
                if (value != private_idDaa)
                {
                    private_idDaa = value;
                    AjouteHistoriqueModification("private_idDaa");
                }
            }
        }

        /// <summary>
        /// Plain flag with change tracking.
        /// </summary>
        public bool bOption
        {
            get { return private_bOption; }
            set
            {
                if (value != private_bOption)
                {
                    private_bOption = value;
                    AjouteHistoriqueModification("private_bOption");
                }
            }
        }

        /// <summary>
        /// DateTime equality compares ticks and ignores Kind, so only a different tick count is
        /// recorded as a change.
        /// </summary>
        public System.DateTime timestpPsync
        {
            get { return private_timestpPsync; }
            set
            {
                if (value != private_timestpPsync)
                {
                    private_timestpPsync = value;
                    AjouteHistoriqueModification("private_timestpPsync");
                }
            }
        }
    }
}
