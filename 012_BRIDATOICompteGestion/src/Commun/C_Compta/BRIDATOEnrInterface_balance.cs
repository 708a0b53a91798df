using System;

using BRIDATO.SQL;

namespace BRIDATO.ICompte.Gestion.Commun.C_Compta
{
    /// <summary>
    /// Description résumée de Interface_balance.
    /// </summary>
    [BRIDATOAttributTableBdd("INTERFACE_BALANCE", false, false)]
    public class BRIDATOEnrInterface_balance : BRIDATOEnr
    {
        #region attributs

        /// <summary>
        /// Primary key of INTERFACE_BALANCE; it has no default value, unlike the layout columns,
        /// which default to "0".
        /// </summary>
        [BRIDATOAttributRubriqueBdd("IB_CODE", true, BRIDATOAttributRubriqueBdd.ACDSQLConst.ACDSQLNONE, true, false,1,0)]
        private int private_iId;

        /// <summary>
        /// Each field of the balance file is described by a position/length pair (…Pos, …Lg). A
        /// pair left at 0 is the column default when nothing else is set.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("IB_CPT_POS", false, "0", true, false, 1, 0)]
        private Int32 private_iCptPos;
        [BRIDATOAttributRubriqueBdd("IB_CPT_LG", false, "0", true, false, 1, 0)]
        private Int32 private_iCptLg;
        [BRIDATOAttributRubriqueBdd("IB_INT_POS", false, "0", true, false, 1, 0)]
        private Int32 private_iIntPos;
        [BRIDATOAttributRubriqueBdd("IB_INT_LG", false, "0", true, false, 1, 0)]
        private Int32 private_iIntLg;
        /// <summary>
        /// The N, N-1, N-2 and N+1 blocks share one shape: debit amount, credit amount, then the
        /// D/C sign position and length. The sign's debit value is kept separately in the matching
        /// …Val string.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("IB_DEB_N_POS", false, "0", true, false, 1, 0)]
        private Int32 private_iDebNPos;
        [BRIDATOAttributRubriqueBdd("IB_DEB_N_LG", false, "0", true, false, 1, 0)]
        private Int32 private_iDebNLg;
        [BRIDATOAttributRubriqueBdd("IB_CRE_N_POS", false, "0", true, false, 1, 0)]
        private Int32 private_iCreNPos;
        [BRIDATOAttributRubriqueBdd("IB_CRE_N_LG", false, "0", true, false, 1, 0)]
        private Int32 private_iCreNLg;
        [BRIDATOAttributRubriqueBdd("IB_DC_N_POS", false, "0", true, false, 1, 0)]
        private Int32 private_iDcNPos;
        [BRIDATOAttributRubriqueBdd("IB_DC_N_LG", false, "0", true, false, 1, 0)]
        private Int32 private_iDcNLg;
        [BRIDATOAttributRubriqueBdd("IB_DEB_NM1_POS", false, "0", true, false, 1, 0)]
        private Int32 private_iDebNm1Pos;
        [BRIDATOAttributRubriqueBdd("IB_DEB_NM1_LG", false, "0", true, false, 1, 0)]
        private Int32 private_iDebNm1Lg;
        [BRIDATOAttributRubriqueBdd("IB_CRE_NM1_POS", false, "0", true, false, 1, 0)]
        private Int32 private_iCreNm1Pos;
        [BRIDATOAttributRubriqueBdd("IB_CRE_NM1_LG", false, "0", true, false, 1, 0)]
        private Int32 private_iCreNm1Lg;
        [BRIDATOAttributRubriqueBdd("IB_DC_NM1_POS", false, "0", true, false, 1, 0)]
        private Int32 private_iDcNm1Pos;
        [BRIDATOAttributRubriqueBdd("IB_DC_NM1_LG", false, "0", true, false, 1, 0)]
        private Int32 private_iDcNm1Lg;
        [BRIDATOAttributRubriqueBdd("IB_DEB_NM2_POS", false, "0", true, false, 1, 0)]
        private Int32 private_iDebNm2Pos;
        [BRIDATOAttributRubriqueBdd("IB_DEB_NM2_LG", false, "0", true, false, 1, 0)]
        private Int32 private_iDebNm2Lg;
        [BRIDATOAttributRubriqueBdd("IB_CRE_NM2_POS", false, "0", true, false, 1, 0)]
        private Int32 private_iCreNm2Pos;
        [BRIDATOAttributRubriqueBdd("IB_CRE_NM2_LG", false, "0", true, false, 1, 0)]
        private Int32 private_iCreNm2Lg;
        [BRIDATOAttributRubriqueBdd("IB_DC_NM2_POS", false, "0", true, false, 1, 0)]
        private Int32 private_iDcNm2Pos;
        [BRIDATOAttributRubriqueBdd("IB_DC_NM2_LG", false, "0", true, false, 1, 0)]
        private Int32 private_iDcNm2Lg;
        [BRIDATOAttributRubriqueBdd("IB_DEB_NP1_POS", false, "0", true, false, 1, 0)]
        private Int32 private_iDebNp1Pos;
        [BRIDATOAttributRubriqueBdd("IB_DEB_NP1_LG", false, "0", true, false, 1, 0)]
        private Int32 private_iDebNp1Lg;
        [BRIDATOAttributRubriqueBdd("IB_CRE_NP1_POS", false, "0", true, false, 1, 0)]
        private Int32 private_iCreNp1Pos;
        [BRIDATOAttributRubriqueBdd("IB_CRE_NP1_LG", false, "0", true, false, 1, 0)]
        private Int32 private_iCreNp1Lg;
        [BRIDATOAttributRubriqueBdd("IB_DC_NP1_POS", false, "0", true, false, 1, 0)]
        private Int32 private_iDcNp1Pos;
        [BRIDATOAttributRubriqueBdd("IB_DC_NP1_LG", false, "0", true, false, 1, 0)]
        private Int32 private_iDcNp1Lg;

        /// <summary>
        /// Header line number in the balance file, counted from 0, as the iEntete property comment
        /// says.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("IB_ENTETE", false, "0", true, false, 1, 0)]
        private Int32 private_iEntete;
        /// <summary>
        /// Import date has no column default, so a record that is never assigned keeps
        /// DateTime.MinValue in memory.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("IB_DATE_IMPORT", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.ACDSQLNONE, true, false, 1, 0)]
        private DateTime private_dDateImport;

        /// <summary>
        /// Text that marks a debit balance in the sign field for year N. The setter limits it to 8
        /// characters.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("IB_DC_N_VAL", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.ACDSQLNONE, true, false, 1, 0)]
        private String private_sDcNVal = "";
        [BRIDATOAttributRubriqueBdd("IB_DC_NM1_VAL", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.ACDSQLNONE, true, false, 1, 0)]
        private String private_sDcNm1Val = "";
        [BRIDATOAttributRubriqueBdd("IB_DC_NM2_VAL", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.ACDSQLNONE, true, false, 1, 0)]
        private String private_sDcNm2Val = "";
        [BRIDATOAttributRubriqueBdd("IB_DC_NP1_VAL", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.ACDSQLNONE, true, false, 1, 0)]
        private String private_sDcNp1Val = "";
        /// <summary>
        /// Characters ignored when reading an amount. The setter keeps at most 5 of them.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("IB_CAR_IGNORE", false, BRIDATOAttributRubriqueBdd.ACDSQLConst.ACDSQLNONE, true, false, 1, 0)]
        private String private_sCarIgnore = "";
        /// <summary>
        /// The column default here is a single space, while the field starts as an empty string in
        /// memory. The setter keeps at most 1 character.
        /// </summary>
        [BRIDATOAttributRubriqueBdd("IB_SEP_TXT", false, " ", true, false, 1, 0)]
        private String private_sSepTxt = "";
        #endregion

        public BRIDATOEnrInterface_balance()
        {
        }
        #region ToString / getTypeBRIDATOTable
        public override Type getTypeBRIDATOTable()
        {
            // Links this record type to the table class that loads, saves and deletes it.
            return typeof(BRIDATOTableInterface_balance);
        }

        public override string ToString()
        {
            // The id is the text form of the record, so two unsaved records both show "0".
            return this.private_iId.ToString();
        }
        #endregion

        #region proprietes
        /// <summary>
        /// code
        /// </summary>
        public Int32 iId
        {
            get
            {
                return this.private_iId;
            }
            set
            {
                // Recording happens only on a real change, so assigning the same value leaves the
                // modification history untouched. Every setter below follows this pattern.
                if (value != private_iId)
                {
                    private_iId = value;
                    // The name passed is the private field, not the property. Renaming a field
                    // means changing this string as well, or the change is tracked under a name
                    // that no longer exists.
                    base.AjouteHistoriqueModification("private_iId");
                }
            }
        }


        /// <summary>
        /// position du compte dans les données à traiter
        /// </summary>
        public Int32 iCptPos
        {
            get
            {
                return private_iCptPos;
            }
            set
            {
                if (value != private_iCptPos)
                {
                    private_iCptPos = value;
                    base.AjouteHistoriqueModification("private_iCptPos");
                }
            }
        }
        /// <summary>
        /// longueur du compte dans les données à traiter
        /// </summary>
        public Int32 iCptLg
        {
            get
            {
                return private_iCptLg;
            }
            set
            {
                if (value != private_iCptLg)
                {
                    private_iCptLg = value;
                    base.AjouteHistoriqueModification("private_iCptLg");
                }
            }
        }
        /// <summary>
        /// position de l'intitulé du compte dans les données à traiter
        /// </summary>
        public Int32 iIntPos
        {
            get
            {
                return private_iIntPos;
            }
            set
            {
                if (value != private_iIntPos)
                {
                    private_iIntPos = value;
                    base.AjouteHistoriqueModification("private_iIntPos");
                }
            }
        }
        /// <summary>
        /// longueur de l'intitulé du compte dans les données à traiter
        /// </summary>
        public Int32 iIntLg
        {
            get
            {
                return private_iIntLg;
            }
            set
            {
                if (value != private_iIntLg)
                {
                    private_iIntLg = value;
                    base.AjouteHistoriqueModification("private_iIntLg");
                }
            }
        }
        /// <summary>
        /// position du montant du solde débiteur de N dans les données à traiter
        /// </summary>
        public Int32 iDebNPos
        {
            get
            {
                return private_iDebNPos;
            }
            set
            {
                if (value != private_iDebNPos)
                {
                    private_iDebNPos = value;
                    base.AjouteHistoriqueModification("private_iDebNPos");
                }
            }
        }
        /// <summary>
        /// longueur du montant du solde débiteur de N dans les données à traiter
        /// </summary>
        public Int32 iDebNLg
        {
            get
            {
                return private_iDebNLg;
            }
            set
            {
                if (value != private_iDebNLg)
                {
                    private_iDebNLg = value;
                    base.AjouteHistoriqueModification("private_iDebNLg");
                }
            }
        }
        /// <summary>
        /// position du montant du solde créditeur de N dans les données à traiter
        /// </summary>
        public Int32 iCreNPos
        {
            get
            {
                return private_iCreNPos;
            }
            set
            {
                if (value != private_iCreNPos)
                {
                    private_iCreNPos = value;
                    base.AjouteHistoriqueModification("private_iCreNPos");
                }
            }
        }
        /// <summary>
        /// longueur du montant du solde créditeur de N dans les données à traiter
        /// </summary>
        public Int32 iCreNLg
        {
            get
            {
                return private_iCreNLg;
            }
            set
            {
                if (value != private_iCreNLg)
                {
                    private_iCreNLg = value;
                    base.AjouteHistoriqueModification("private_iCreNLg");
                }
            }
        }
        /// <summary>
        /// position du signe du solde de N (D/C) dans les données à traiter
        /// </summary>
        public Int32 iDcNPos
        {
            get
            {
                return private_iDcNPos;
            }
            set
            {
                if (value != private_iDcNPos)
                {
                    private_iDcNPos = value;
                    base.AjouteHistoriqueModification("private_iDcNPos");
                }
            }
        }
        /// <summary>
        /// longueur du signe du solde de N (D/C) dans les données à traiter
        /// </summary>
        public Int32 iDcNLg
        {
            get
            {
                return private_iDcNLg;
            }
            set
            {
                if (value != private_iDcNLg)
                {
                    private_iDcNLg = value;
                    base.AjouteHistoriqueModification("private_iDcNLg");
                }
            }
        }
        /// <summary>
        /// valeur attendue en D pour le solde de N (exemple D ou DEB)
        /// </summary>
        public String sDcNVal
        {
            get
            {
                return private_sDcNVal;
            }
            set
            {
                // Null becomes "", so the field never holds null and null and "" count as the same
                // value.
                if (String.IsNullOrEmpty(value)) value = "";
                // The comparison runs before truncation. Assigning a 10-character value whose
                // first 8 characters equal the stored text still logs a change, even though the
                // stored value stays the same.
                if (value != private_sDcNVal)
                {
                    // Example: "DEBITEUR1" (9 characters) is stored as "DEBITEUR".
                    if (!String.IsNullOrEmpty(value) && value.Length > 8)
                        value = value.Substring(0, 8);
                    private_sDcNVal = value;
                    base.AjouteHistoriqueModification("private_sDcNVal");
                }
            }
        }
        /// <summary>
        /// position du montant du solde débiteur de N-1 dans les données à traiter
        /// </summary>
        public Int32 iDebNm1Pos
        {
            get
            {
                return private_iDebNm1Pos;
            }
            set
            {
                if (value != private_iDebNm1Pos)
                {
                    private_iDebNm1Pos = value;
                    base.AjouteHistoriqueModification("private_iDebNm1Pos");
                }
            }
        }
        /// <summary>
        /// longueur du montant du solde débiteur de N-1 dans les données à traiter
        /// </summary>
        public Int32 iDebNm1Lg
        {
            get
            {
                return private_iDebNm1Lg;
            }
            set
            {
                if (value != private_iDebNm1Lg)
                {
                    private_iDebNm1Lg = value;
                    base.AjouteHistoriqueModification("private_iDebNm1Lg");
                }
            }
        }
        /// <summary>
        /// position du montant du solde créditeur de N-1 dans les données à traiter
        /// </summary>
        public Int32 iCreNm1Pos
        {
            get
            {
                return private_iCreNm1Pos;
            }
            set
            {
                if (value != private_iCreNm1Pos)
                {
                    private_iCreNm1Pos = value;
                    base.AjouteHistoriqueModification("private_iCreNm1Pos");
                }
            }
        }
        /// <summary>
        /// longueur du montant du solde créditeur de N-1 dans les données à traiter
        /// </summary>
        public Int32 iCreNm1Lg
        {
            get
            {
                return private_iCreNm1Lg;
            }
            set
            {
                if (value != private_iCreNm1Lg)
                {
                    private_iCreNm1Lg = value;
                    base.AjouteHistoriqueModification("private_iCreNm1Lg");
                }
            }
        }
        /// <summary>
        /// position du signe du solde de N-1 (D/C) dans les données à traiter
        /// </summary>
        public Int32 iDcNm1Pos
        {
            get
            {
                return private_iDcNm1Pos;
            }
            set
            {
                if (value != private_iDcNm1Pos)
                {
                    private_iDcNm1Pos = value;
                    base.AjouteHistoriqueModification("private_iDcNm1Pos");
                }
            }
        }
        /// <summary>
        /// longueur du signe du solde de N-1 (D/C) dans les données à traiter
        /// </summary>
        public Int32 iDcNm1Lg
        {
            get
            {
                return private_iDcNm1Lg;
            }
            set
            {
                if (value != private_iDcNm1Lg)
                {
                    private_iDcNm1Lg = value;
                    base.AjouteHistoriqueModification("private_iDcNm1Lg");
                }
            }
        }
        /// <summary>
        /// valeur attendue en D pour le solde de N-1 (exemple D ou DEB)
        /// </summary>
        public String sDcNm1Val
        {
            get
            {
                return private_sDcNm1Val;
            }
            set
            {
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != private_sDcNm1Val)
                {
                    if (!String.IsNullOrEmpty(value) && value.Length > 8)
                        value = value.Substring(0, 8);
                    private_sDcNm1Val = value;
                    base.AjouteHistoriqueModification("private_sDcNm1Val");
                }
            }
        }
        /// <summary>
        /// position du montant du solde débiteur de N-2 dans les données à traiter
        /// </summary>
        public Int32 iDebNm2Pos
        {
            get
            {
                return private_iDebNm2Pos;
            }
            set
            {
                if (value != private_iDebNm2Pos)
                {
                    private_iDebNm2Pos = value;
                    base.AjouteHistoriqueModification("private_iDebNm2Pos");
                }
            }
        }
        /// <summary>
        /// longueur du montant du solde débiteur de N-2 dans les données à traiter
        /// </summary>
        public Int32 iDebNm2Lg
        {
            get
            {
                return private_iDebNm2Lg;
            }
            set
            {
                if (value != private_iDebNm2Lg)
                {
                    private_iDebNm2Lg = value;
                    base.AjouteHistoriqueModification("private_iDebNm2Lg");
                }
            }
        }
        /// <summary>
        /// position du montant du solde créditeur de N-2 dans les données à traiter
        /// </summary>
        public Int32 iCreNm2Pos
        {
            get
            {
                return private_iCreNm2Pos;
            }
            set
            {
                if (value != private_iCreNm2Pos)
                {
                    private_iCreNm2Pos = value;
                    base.AjouteHistoriqueModification("private_iCreNm2Pos");
                }
            }
        }
        /// <summary>
        /// longueur du montant du solde créditeur de N-2 dans les données à traiter
        /// </summary>
        public Int32 iCreNm2Lg
        {
            get
            {
                return private_iCreNm2Lg;
            }
            set
            {
                if (value != private_iCreNm2Lg)
                {
                    private_iCreNm2Lg = value;
                    base.AjouteHistoriqueModification("private_iCreNm2Lg");
                }
            }
        }
        /// <summary>
        /// position du signe du solde de N-2 (D/C) dans les données à traiter
        /// </summary>
        public Int32 iDcNm2Pos
        {
            get
            {
                return private_iDcNm2Pos;
            }
            set
            {
                if (value != private_iDcNm2Pos)
                {
                    private_iDcNm2Pos = value;
                    base.AjouteHistoriqueModification("private_iDcNm2Pos");
                }
            }
        }
        /// <summary>
        /// longueur du signe du solde de N-2 (D/C) dans les données à traiter
        /// </summary>
        public Int32 iDcNm2Lg
        {
            get
            {
                return private_iDcNm2Lg;
            }
            set
            {
                if (value != private_iDcNm2Lg)
                {
                    private_iDcNm2Lg = value;
                    base.AjouteHistoriqueModification("private_iDcNm2Lg");
                }
            }
        }
        /// <summary>
        /// valeur attendue en D pour le solde de N-2 (exemple D ou DEB)
        /// </summary>
        public String sDcNm2Val
        {
            get
            {
                return private_sDcNm2Val;
            }
            set
            {
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != private_sDcNm2Val)
                {
                    if (!String.IsNullOrEmpty(value) && value.Length > 8)
                        value = value.Substring(0, 8);
                    private_sDcNm2Val = value;
                    base.AjouteHistoriqueModification("private_sDcNm2Val");
                }
            }
        }
        /// <summary>
        /// position du montant du solde débiteur de N+1 dans les données à traiter
        /// </summary>
        public Int32 iDebNp1Pos
        {
            get
            {
                return private_iDebNp1Pos;
            }
            set
            {
                if (value != private_iDebNp1Pos)
                {
                    private_iDebNp1Pos = value;
                    base.AjouteHistoriqueModification("private_iDebNp1Pos");
                }
            }
        }
        /// <summary>
        /// longueur du montant du solde débiteur de N+1 dans les données à traiter
        /// </summary>
        public Int32 iDebNp1Lg
        {
            get
            {
                return private_iDebNp1Lg;
            }
            set
            {
                if (value != private_iDebNp1Lg)
                {
                    private_iDebNp1Lg = value;
                    base.AjouteHistoriqueModification("private_iDebNp1Lg");
                }
            }
        }
        /// <summary>
        /// position du montant du solde créditeur de N+1 dans les données à traiter
        /// </summary>
        public Int32 iCreNp1Pos
        {
            get
            {
                return private_iCreNp1Pos;
            }
            set
            {
                if (value != private_iCreNp1Pos)
                {
                    private_iCreNp1Pos = value;
                    base.AjouteHistoriqueModification("private_iCreNp1Pos");
                }
            }
        }
        /// <summary>
        /// longueur du montant du solde créditeur de N+1 dans les données à traiter
        /// </summary>
        public Int32 iCreNp1Lg
        {
            get
            {
                return private_iCreNp1Lg;
            }
            set
            {
                if (value != private_iCreNp1Lg)
                {
                    private_iCreNp1Lg = value;
                    base.AjouteHistoriqueModification("private_iCreNp1Lg");
                }
            }
        }
        /// <summary>
        /// position du signe du solde de N+1 (D/C) dans les données à traiter
        /// </summary>
        public Int32 iDcNp1Pos
        {
            get
            {
                return private_iDcNp1Pos;
            }
            set
            {
                if (value != private_iDcNp1Pos)
                {
                    private_iDcNp1Pos = value;
                    base.AjouteHistoriqueModification("private_iDcNp1Pos");
                }
            }
        }
        /// <summary>
        /// longueur du signe du solde de N+1 (D/C) dans les données à traiter
        /// </summary>
        public Int32 iDcNp1Lg
        {
            get
            {
                return private_iDcNp1Lg;
            }
            set
            {
                if (value != private_iDcNp1Lg)
                {
                    private_iDcNp1Lg = value;
                    base.AjouteHistoriqueModification("private_iDcNp1Lg");
                }
            }
        }
        /// <summary>
        /// valeur attendue en D pour le solde de N+1 (exemple D ou DEB)
        /// </summary>
        public String sDcNp1Val
        {
            get
            {
                return private_sDcNp1Val;
            }
            set
            {
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != private_sDcNp1Val)
                {
                    if (!String.IsNullOrEmpty(value) && value.Length > 8)
                        value = value.Substring(0, 8);
                    private_sDcNp1Val = value;
                    base.AjouteHistoriqueModification("private_sDcNp1Val");
                }
            }
        }
        /// <summary>
        /// numéro (0 à ...) de la ligne d'entête dans le fichier de balance générale
        /// </summary>
        public Int32 iEntete
        {
            get
            {
                return private_iEntete;
            }
            set
            {
                if (value != private_iEntete)
                {
                    private_iEntete = value;
                    base.AjouteHistoriqueModification("private_iEntete");
                }
            }
        }


        /// <summary>
        /// date d'import
        /// </summary>
        public DateTime dDateImport
        {
            get
            {
                return this.private_dDateImport;
            }
            set
            {
                if (value != private_dDateImport)
                {
                    private_dDateImport = value;
                    base.AjouteHistoriqueModification("private_dDateImport");
                }
            }
        }

        /// <summary>
        /// caracteres ignoré dans le montant
        /// </summary>
        public String sCarIgnore
        {
            get
            {
                return private_sCarIgnore;
            }
            set
            {
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != private_sCarIgnore)
                {
                    // Example: " .,€$X" (6 characters) becomes " .,€$". Only the first 5
                    // characters are kept as ignored characters.
                    if (!String.IsNullOrEmpty(value) && value.Length > 5)
                        value = value.Substring(0, 5);
                    private_sCarIgnore = value;
                    base.AjouteHistoriqueModification("private_sCarIgnore");
                }
            }
        }
        /// <summary>
        /// separateur de texte (un seul car)
        /// </summary>
        public String sSepTxt
        {
            get
            {
                return private_sSepTxt;
            }
            set
            {
                if (String.IsNullOrEmpty(value)) value = "";
                if (value != private_sSepTxt)
                {
                    // Only the first character is kept. For example, "\"'" is stored as "\"".
                    if (!String.IsNullOrEmpty(value) && value.Length > 1)
                        value = value.Substring(0, 1);
                    private_sSepTxt = value;
                    base.AjouteHistoriqueModification("private_sSepTxt");
                }
            }
        }

        #endregion

    }
}
